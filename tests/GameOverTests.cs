/*
 * Plays PlayGame to its game over and checks the save-me ad offer, the best-score check and the
 * score screen. The constructor passes through MainMenu first so that the menu's start-up code has
 * configured AdColony with its zone. LoseLives spends lives on GoodZombies, and GameOver then
 * skips the ad to land on the score screen.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameOverTests : Play
{
	public GameOverTests()
	{
		Start("MainMenu");
		Engine.Load("PlayGame");
	}

	/// <summary>
	/// Each pass shoots a GoodZombie at distance 100, which costs a life, then reloads and waits
	/// for the hit to play out. Destroy only queues the zombie, so it is still there for the tap.
	/// Two passes use up both starting lives.
	/// </summary>
	void LoseLives(int count)
	{
		for (int i = 0; i < count; i++)
		{
			Object.Destroy(Spawn("GoodZombie", 100));
			Run("tap", "send GameController ReloadShots", "wait 0.4");
		}
	}

	/// <summary>
	/// Each GoodZombie hit takes 25 points. So GameOver(100, 10) ends on 50, a new best, and
	/// GameOver(60, 1000) ends on 10, under the stored best.
	/// </summary>
	GameController GameOver(int score, int best)
	{
		PlayerPrefs.SetInt("BestScore", best);
		GameController controller = Begin();
		Score.score = score;
		LoseLives(2);
		Run("send WatchAd SkipAd");
		return controller;
	}

	[Fact]
	public void SavedByTheAdTheGameGoesOnWithALifeUntilTheNextGameOver()
	{
		Begin();
		LoseLives(2);
		Assert.Null(GameObject.Find("Error"));
		Assert.NotNull(GameObject.Find("Skip"));
		Assert.Equal("", Run("tap", "wait 2"));
		Assert.Contains("ad: YOUR_ADCOLONY_ZONE_ID", Run("send WatchAd LoadAd"));
		Assert.Null(GameObject.Find("SaveMeCanvas(Clone)"));
		Run("wait 0.02");
		// Starting from 0, two GoodZombie hits leave -50 points and 2 hits, and the ad gives back
		// one life.
		Assert.Equal("-50 2 1", ScoreHitsLives());
		Assert.Contains("sound: vombieComing", Run("wait 1.6"));
		Run("send FiveZombie(Clone) ObjectDestroyEvent");
		Get<GameController>("GameController").StopCoroutine("ZombieInstantiate");
		LoseLives(1);
		// The ad is offered once per game: the next life lost goes straight to the score screen.
		Assert.Null(GameObject.Find("SaveMeCanvas(Clone)"));
		Assert.NotNull(GameObject.FindGameObjectWithTag("ScoreGUI"));
	}

	[Fact]
	public void WithNoVideoTheErrorShowsAndSkipEndsTheGame()
	{
		AdColony.Configure("1.2,store:google", "YOUR_ADCOLONY_APP_ID");
		Begin();
		LoseLives(2);
		Assert.DoesNotContain("ad:", Run("send WatchAd LoadAd"));
		Assert.NotNull(GameObject.Find("Error"));
		Run("send WatchAd SkipAd");
		Assert.Null(GameObject.Find("SaveMeCanvas(Clone)"));
		Assert.NotNull(GameObject.Find("ScoreGUI(Clone)"));
	}

	[Fact]
	public void NewBestScoreIsKeptAndSpeedsTheRewards()
	{
		GameController controller = GameOver(100, 10);
		Assert.True(controller.B_BestScoreSwitch);
		Assert.Contains("sound: bestScoreSound", output.ToString());
		Assert.Equal("50", Get<Text>("FinalScore").text);
		Assert.Equal("50", Get<Text>("BestScore").text);
		Assert.Equal(50, PlayerPrefs.GetInt("BestScore"));
		Run("send Rewards Check");
		// A new best makes Check run the rewards animation at double speed; otherwise it stays at
		// 1.
		Assert.Equal(2f, Get<Animator>("Rewards").speed);
		Run("send Rewards Destroy");
		Assert.Null(GameObject.Find("Rewards"));
		Assert.Equal(1, PlayerPrefs.GetInt("firstScore"));
		bool b_otherTip = false;
		for (int i = 0; i < 40 && !b_otherTip; i++)
		{
			Engine.Load("PlayGame");
			Run("wait 0.02");
			b_otherTip = Get<SpriteRenderer>("Tip").sprite.name != "Shoot";
		}
		Assert.True(b_otherTip);
	}

	[Fact]
	public void ScoreUnderTheBestKeepsTheBest()
	{
		GameController controller = GameOver(60, 1000);
		Assert.False(controller.B_BestScoreSwitch);
		Assert.Equal("10", Get<Text>("FinalScore").text);
		Assert.Equal("1000", Get<Text>("BestScore").text);
		Run("send Rewards Check");
		Assert.Equal(1f, Get<Animator>("Rewards").speed);
	}

	[Fact]
	public void ScoreScreenTogglesRatesRestartsAndGoesToTheMenu()
	{
		GameOver(100, 0);
		Run("send ScoreGuiPrefs SoundPress", "send ScoreGuiPrefs MusicPress");
		Assert.True(Get<AudioSource>("Audio").mute && Get<AudioSource>("ScoreGUI(Clone)").mute);
		Assert.True(Get<Animator>("ScoreGuiPrefs").GetBool("MusicMute"));
		Assert.Equal(1, PlayerPrefs.GetInt("SoundMute"));
		Assert.Equal("url: market://details?id=com.example.game\n", Run("send ScoreGuiPrefs RateGame"));
		Assert.Equal("event: Play Again!\nscene: PlayGame\n", Run("send Replay RestartGame"));
		Run("wait 0.02");
		Assert.Equal(0, Score.score);
		GameOver(100, 0);
		Assert.Contains("scene: MainMenu", Run("send Menu GoToMenuButton"));
	}
}
