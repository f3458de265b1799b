/*
 * Runs the Tutorial scene on fresh prefs and steps through its timed, scripted round with waits,
 * taps and destroy messages, checking which hints, icons and UI pieces appear.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TutorialTests : Play
{
	public TutorialTests()
	{
		Start("Tutorial");
	}

	static bool Shown(string name)
	{
		return GameObject.Find(name) != null;
	}

	[Fact]
	public void FirstRunScalesTheScreenOnceAndEveryRunAppliesIt()
	{
		// The first run shrinks the 1080x1920 screen to 831x1477 and saves that size in sW and sH.
		// Later loads apply the saved size again, even after the resolution is put back.
		Assert.Equal(831, Screen.width);
		Assert.Equal(1477, Screen.height);
		Screen.SetResolution(1080, 1920, true);
		Engine.Load("Tutorial");
		Assert.Equal(1477, Screen.height);
		Engine.Load("Tutorial");
		Assert.Equal(1477, PlayerPrefs.GetInt("sH"));
		Assert.Equal(831, PlayerPrefs.GetInt("sW"));
	}

	[Fact]
	public void GuidedRoundFromTheFirstZombieToTheHelpScreen()
	{
		Run("wait 1.6");
		Assert.False(Shown("Finger"));
		Run("wait 2.5");
		// About 4 s in, the first bad zombie stops at speed 0 with the finger hint shown.
		Assert.Equal(0f, Get<Animator>("BadZombie_tut(Clone)").speed);
		Assert.True(Shown("Finger"));
		Assert.Contains("sound: two", Run("tap", "wait 0.3"));
		Assert.True(Shown("CorrectIcon"));
		Run("send BadZombie_tut(Clone) DestroyEvent", "wait 4.1", "tap", "send BadZombie_tut(Clone) DestroyEvent", "wait 4.1");
		// Two more bad zombies come 4.1 s apart, then the good zombie. Its hit shows the wrong
		// icon, and afterwards it walks on at 0.75.
		Assert.True(Shown("Finger") && Shown("GoodZombie_tut(Clone)"));
		Assert.Contains("sound: goodVombieHit", Run("tap", "wait 0.2"));
		Assert.True(Shown("WrongIcon") && Get<Animator>("GoodZombie_tut(Clone)").GetBool("GoodZombieHit"));
		Run("wait 2.2");
		Assert.Equal(0.75f, Get<Animator>("GoodZombie_tut(Clone)").speed);
		Run("send GoodZombie_tut(Clone) EventObjectDestroy", "wait 5.6");
		Assert.False(Get<Image>("bullet01").enabled || Get<Image>("bullet02").enabled);
		Assert.Equal("sound: dryGun\n", Run("tap"));
		Assert.True(Shown("SliderHandles") && Shown("Reload"));
		Assert.Contains("sound: reload", Run("send GameController SliderReloadShots", "send GameController SliderfadeOut", "wait 0.3"));
		Assert.False(Shown("SliderHandles") || Shown("Reload"));
		Assert.True(Get<Image>("bullet01").enabled && Get<Image>("bullet02").enabled);
		Run("tap", "wait 2.6");
		Assert.True(Shown("LivesUI") && !Shown("ScoreText"));
		Run("wait 4");
		Assert.True(Shown("ScoreText") && Shown("HitsText") && !Shown("HelpGUI"));
		Run("wait 2");
		Assert.True(Shown("HelpGUI"));
	}

	[Fact]
	public void ShotAfterSparingTheGoodZombieDoesNotStartItsStageAgain()
	{
		Run("wait 4.1", "tap", "send BadZombie_tut(Clone) DestroyEvent", "wait 4.1", "tap", "send BadZombie_tut(Clone) DestroyEvent", "wait 8.2");
		// Once the good zombie has been spared, a tap prints nothing, and the next zombie still
		// comes 4.1 s later.
		Assert.Equal("", Run("tap"));
		Assert.Equal("sound: vombieComing\n", Run("wait 4.1"));
	}

	[Fact]
	public void MissChangesNothingAndPauseStopsTheShots()
	{
		Run("wait 4.1", "tap 0 0");
		// A tap at the corner misses and shows no icon; while paused, a tap prints nothing until
		// ShootEnable.
		Assert.False(Shown("CorrectIcon"));
		Assert.Equal("", Run("send GameController PauseButtonPress", "tap"));
		Run("send GameController ShootEnable", "tap");
		Assert.True(Shown("CorrectIcon"));
	}

	[Fact]
	public void RestartTutorialLoadsItAgainAndStartGameThePlayScene()
	{
		Assert.Equal("scene: Tutorial\n", Run("send GameController RestartTutorial"));
		Assert.Equal("scene: PlayGame\n", Run("send GameController StartGame"));
	}
}
