/*
 * Runs the PlayGame scene on fresh prefs and checks spawning, level speeds, scoring by distance
 * and kind, lives, pause, the mystery bonus and sound settings. Most tests call Begin and place
 * zombies themselves. Watch instead lets the spawner run, and SpeedAt sets the score and runs a
 * frame so the controller can switch level before a zombie is spawned and its speed read.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PlayGameTests : Play
{
	static readonly string[] kinds = { "BlackZombie", "GoodZombie", "DoublePointZombie", "BlackZombieNin", "GoodZombieNin", "DoublePointsNin", "NinSpecial", "SlowMoNin", "FiveZombie" };

	public PlayGameTests()
	{
		Start("PlayGame");
	}

	float SpeedAt(int score, string kind)
	{
		Score.score = score;
		Engine.Frame();
		GameObject zombie = Spawn(kind, 200);
		Object.Destroy(zombie);
		return zombie.GetComponent<Animator>().speed;
	}

	[Fact]
	public void FirstGameShowsTheShootTipThenEnablesPauseAndTheController()
	{
		Run("wait 0.02");
		Assert.Equal("Shoot", Get<SpriteRenderer>("Tip").sprite.name);
		Assert.False(Get<GameController>("GameController").enabled || Get<Button>("Pause").enabled);
		Run("send Tip EventGameEnable");
		Assert.True(Get<GameController>("GameController").enabled && Get<Image>("Pause").enabled && Get<Button>("Pause").enabled);
		Assert.Null(GameObject.Find("Tip"));
	}

	/// <summary>
	/// Waits half a second at a time, up to 1200 times, until every kind has been seen, removing
	/// each zombie it finds with that kind's destroy message. With untilFive it returns as soon as
	/// a FiveZombie appears and leaves it in place.
	/// </summary>
	HashSet<string> Watch(bool untilFive)
	{
		HashSet<string> seen = new HashSet<string>();
		Run("send Tip EventGameEnable");
		for (int i = 0; i < 1200 && seen.Count < kinds.Length; i++)
		{
			Run("wait 0.5");
			foreach (string kind in kinds)
			{
				GameObject zombie = GameObject.Find(kind + "(Clone)");
				if (zombie == null) continue;
				if (kind == "FiveZombie" && untilFive) return seen;
				if (kind == "FiveZombie" || zombie.GetComponent<Animator>().parameters.Count > 0) seen.Add(kind);
				Run("send " + kind + "(Clone) " + (kind == "FiveZombie" ? "ObjectDestroyEvent" : "EventObjectDestroy"));
			}
		}
		return seen;
	}

	[Fact]
	public void EveryKindOfZombieAppearsAndRunsItsScript()
	{
		Assert.Equal(kinds.Length, Watch(false).Count);
	}

	[Fact]
	public void LevelSwitchesFollowTheScoreAndSetTheSpeeds()
	{
		GameController controller = Begin();
		// Speed rises with the score's level: 1.25 at 0, 1.32 at 100 with the level-2 switch on,
		// and up to 2.35 at 3600. At 2400 the kind matters: 1.88 for GoodZombie against 2.4 for
		// DoublePointZombie and 1.4 for SlowMoNin. Setting the score back to 50 keeps 2.35, so
		// levels don't step down.
		Assert.Equal(1.25f, SpeedAt(0, "BlackZombie"));
		Assert.Equal(1.32f, SpeedAt(100, "GoodZombie"));
		Assert.True(controller.B_L2Switch && !controller.B_L0Switch);
		Assert.Equal(1.48f, SpeedAt(330, "BlackZombie"));
		Assert.Equal(1.65f, SpeedAt(800, "BlackZombie"));
		Assert.Equal(1.88f, SpeedAt(2400, "GoodZombie"));
		Assert.True(controller.B_L6Switch && !controller.B_L4Switch);
		Assert.Equal(2.4f, SpeedAt(2400, "DoublePointZombie"));
		Assert.Equal(1.4f, SpeedAt(2400, "SlowMoNin"));
		Assert.Equal(2.22f, SpeedAt(3200, "BlackZombie"));
		Assert.Equal(2.35f, SpeedAt(3600, "BlackZombie"));
		Assert.False(controller.B_L7Switch);
		Assert.Equal(2.35f, SpeedAt(50, "GoodZombie"));
	}

	[Fact]
	public void ShotsScoreByDistanceAndKind()
	{
		Begin();
		GameObject zombie = Spawn("BlackZombie", 160);
		// Distance sets the points: a BlackZombie at 160 gives 30 here, and one at 100 gives 10 in
		// the pause test.
		Assert.Contains("sound: thirty", Run("tap", "wait 0.3"));
		Assert.True(zombie.GetComponent<Animator>().GetBool("FadeIn"));
		Assert.Equal("30 1 2", ScoreHitsLives());
		Object.Destroy(zombie);
		// A DoublePointsNin at 40 plays the 'one' sound yet adds 2 points, taking the score from
		// 30 to 32.
		Spawn("DoublePointsNin", 40);
		Assert.Contains("sound: one", Run("tap", "wait 0.3"));
		Assert.Equal("32 2 2", ScoreHitsLives());
		Assert.False(Get<Image>("bullet01").enabled || Get<Image>("bullet02").enabled);
		// Two shots empty both bullets, so the third tap only clicks dry and brings up the reload
		// slider.
		Assert.Equal("sound: dryGun\n", Run("tap"));
		Assert.True(GameObject.Find("SliderHandles") != null && GameObject.Find("Reload") != null);
		Run("send GameController SliderReloadShots", "send GameController SliderfadeOut", "wait 0.3");
		Assert.True(Get<Image>("bullet01").enabled && GameObject.Find("Reload") == null);
		Run("tap 0 0", "wait 0.1");
		Assert.Equal("32 2 2", ScoreHitsLives());
	}

	[Fact]
	public void GoodZombieCostsALifeNinSpecialGivesOneAndSlowMoGivesSuperTime()
	{
		Begin();
		Score.score = 40;
		// A GoodZombieNin hit takes 25 points and a life (40 to 15, 2 lives to 1), and a
		// NinSpecial gives the life back. SlowMoNin halves timeScale, and a DoublePointZombie then
		// adds 50 (15 to 65) before time returns to 1.
		Object.Destroy(Spawn("GoodZombieNin", 100));
		Assert.Contains("sound: goodVombieHit", Run("tap", "wait 0.2"));
		Assert.Equal("15 1 1", ScoreHitsLives());
		Object.Destroy(Spawn("NinSpecial", 100));
		Run("tap", "send GameController ReloadShots", "wait 0.4");
		Assert.Equal("15 2 2", ScoreHitsLives());
		Object.Destroy(Spawn("SlowMoNin", 100));
		Assert.Contains("sound: superTimeSound", Run("tap", "send GameController ReloadShots", "wait 0.4"));
		Assert.Equal(0.5f, Time.timeScale);
		Object.Destroy(Spawn("DoublePointZombie", 100));
		Run("tap", "wait 2.5");
		Assert.Equal("65 4 2", ScoreHitsLives());
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("ZombieParticleEmmiter(Clone)") ?? GameObject.Find("Crosshair(Clone)"));
	}

	[Fact]
	public void PauseStopsShotsAndTimeUntilResumed()
	{
		Begin();
		Spawn("BlackZombie", 100);
		// Pausing sets timeScale to 0 and blocks taps; ShootEnable and a second PauseTap restore
		// both.
		Run("send GameController PauseButtonPress", "send PauseBG PauseTap");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("", Run("tap"));
		Assert.NotNull(GameObject.Find("PauseBG"));
		Run("send GameController ShootEnable", "send PauseBG PauseTap", "tap", "wait 0.02");
		Assert.Null(GameObject.Find("PauseBG"));
		Assert.Equal("10 1 2", ScoreHitsLives());
	}

	[Fact]
	public void LosingTheLastLifeStopsSpawningAndShooting()
	{
		GameController controller = Begin();
		Object.Destroy(Spawn("GoodZombie", 100));
		Run("tap", "send GameController ReloadShots", "wait 0.4");
		Object.Destroy(Spawn("GoodZombie", 100));
		Run("tap", "send GameController ReloadShots", "wait 0.4");
		// With no lives left, a tap prints nothing and three seconds pass without a new
		// GoodZombie.
		Assert.Equal("0", Get<Text>("LivesUI").text);
		Spawn("BlackZombie", 100);
		Assert.Equal("", Run("tap", "wait 3"));
		Assert.Null(GameObject.Find("GoodZombie(Clone)"));
	}

	[Fact]
	public void MysteryBonusScoresItsPartsAndSpawningGoesOn()
	{
		Watch(true);
		Run("wait 0.02");
		Assert.Equal(100, Score.score);
		Assert.NotNull(GameObject.Find("MysteryHit(Clone)"));
		// Hitting the FiveZombie at screen centre scores nothing by itself. The part's score event
		// adds 2 (100 to 102) and shows the +2 label.
		Assert.Contains("sound: FiveZombieHit", Run("tap 540 960"));
		Assert.Equal(100, Score.score);
		Assert.True(Get<Animator>("FiveZombie3").GetBool("normal"));
		Run("send FiveZombie3 FiveZombieScoreEvent", "send MysteryHit(Clone) DestroyEvent");
		Assert.Equal(102, Score.score);
		Assert.NotNull(GameObject.Find("FiveZombieScore+2(Clone)"));
		Assert.Null(GameObject.Find("MysteryHit(Clone)"));
		Run("send FiveZombie(Clone) ObjectDestroyEvent");
		// Removing the FiveZombie clears b_five, and the spawner goes on.
		Assert.False(Get<GameController>("GameController").b_five);
		Assert.Contains("sound: vombieComing", Run("wait 1.6"));
	}

	[Fact]
	public void SoundAndMusicTogglesMuteTheGameAndAreSaved()
	{
		PlayerPrefs.SetInt("SoundMute", 1);
		Engine.Load("PlayGame");
		Run("wait 0.02");
		// A stored SoundMute of 1 mutes the controller and BG sources on load; the presses are
		// saved to prefs at once.
		Assert.True(Get<AudioSource>("GameController").mute && Get<AudioSource>("BG").mute);
		Run("send Prefs SoundPress", "send Prefs MusicPress", "send Prefs PrefsButtonPress");
		Assert.False(Get<AudioSource>("GameController").mute || Get<AudioSource>("BG").mute);
		Assert.True(Get<Button>("Sound").enabled && Get<Animator>("Prefs").GetBool("MusicMute"));
		Assert.Equal(0, PlayerPrefs.GetInt("SoundMute"));
		Assert.Equal(1, PlayerPrefs.GetInt("MusicMute"));
	}
}
