/*
 * Loads MainMenu on fresh prefs and checks its start-up work and its button handlers. Each handler
 * is reached by sending its message to the object that holds it, then the printed lines,
 * components or prefs are read.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : Play
{
	public MainMenuTests()
	{
		Start("MainMenu");
	}

	[Fact]
	public void StartConfiguresAdsAndActivatesFacebook()
	{
		Assert.Contains("facebook: app activated", output.ToString());
		Assert.True(Facebook.Unity.FB.IsInitialized);
		Assert.True(AdColony.IsVideoAvailable("YOUR_ADCOLONY_ZONE_ID"));
		Assert.Equal(60, Application.targetFrameRate);
	}

	[Fact]
	public void PrefsButtonShowsThenHidesSoundMusicAndHelp()
	{
		Run("send MainMenuBG PrefsButtonClick");
		Assert.True(Get<Image>("Sound").enabled && Get<Button>("Music").enabled && Get<Button>("Help").enabled);
		Run("send MainMenuBG PrefsButtonClick");
		Assert.False(Get<Image>("Sound").enabled || Get<Button>("Music").enabled || Get<Button>("Help").enabled);
	}

	[Fact]
	public void SoundAndMusicTogglesMuteAndLastToTheNextStart()
	{
		Run("send MainMenuBG SoundButtonClick", "send MainMenuBG MusicButtonClick");
		Assert.True(Get<AudioSource>("MainMenuBG").mute && Get<AudioSource>("BgMovingStars").mute);
		// The mute flags reach the prefs file at once, so reloading the scene reads them back. The
		// click after the reload is silent, and one Sound press unmutes sound while music stays
		// muted.
		Assert.Contains("MusicMute=1", File.ReadAllText(prefs));
		Engine.Load("MainMenu");
		Assert.Equal("", Run("wait 0.02", "send MainMenuBG ButtonClick"));
		Run("send MainMenuBG SoundButtonClick");
		Assert.False(Get<AudioSource>("MainMenuBG").mute);
		Assert.True(Get<AudioSource>("BgMovingStars").mute);
	}

	[Fact]
	public void ItemsMenuFadesInAndReturns()
	{
		Run("send MainMenuBG ItemsFadeIn");
		// ItemsFadeIn enables the items' image and button and sets the fade flags on both
		// animators; MainMenuReturn swaps the flags back.
		Assert.True(Get<Image>("Items").enabled && Get<Button>("Items").enabled);
		Assert.True(Get<Animator>("ItemsMenu").GetBool("Fadein") && Get<Animator>("MainMenu").GetBool("FadeOut"));
		Run("send MainMenuBG MainMenuReturn");
		Assert.True(Get<Animator>("ItemsMenu").GetBool("FadeOut") && Get<Animator>("MainMenu").GetBool("Fadein"));
		Assert.False(Get<Animator>("ItemsMenu").GetBool("Fadein"));
	}

	[Fact]
	public void LinksOpenTheirAddressesAndButtonsClick()
	{
		string shown = Run("send MainMenuBG FollowMe", "send MainMenuBG SendEmail", "send MainMenuBG FbPage", "send MainMenuBG TwitterPage", "send MainMenuBG ButtonClick");
		Assert.Equal("url: https://twitter.com/exampledeveloper\nurl: mailto:support@gamestudio.example\nurl: https://m.facebook.com/examplegamepage\nurl: https://www.twitter.com/examplegamepage\nsound: Click\n", shown);
	}

	[Fact]
	public void EscapeQuits()
	{
		// Only Escape quits; other keys print nothing.
		Assert.Equal("", Run("key Return"));
		Assert.Equal("quit\n", Run("key Escape"));
		Assert.True(Engine.Quit);
	}

	[Fact]
	public void TutorialButtonAndTheFirstPlayLeadToTheTutorialThenPlayToTheGame()
	{
		Assert.Equal("scene: Tutorial\n", Run("send MainMenuBG Tutorial"));
		Engine.Load("MainMenu");
		Run("send MainMenuBG OnPlayClick");
		// OnPlayClick only starts the fade-outs; the scene is loaded by EventLevelLoader, sent
		// here by hand.
		Assert.True(Get<Animator>("MainMenuBG").GetBool("BGFadeOut") && Get<Animator>("MainMenu").GetBool("SceneFadeout"));
		Assert.Equal("event: Kuhu's Planet welcomes you!\nscene: Tutorial\n", Run("send MainMenuBG EventLevelLoader"));
		// The first Play leads to the Tutorial and stores FirstPlay as 1, after which Play leads
		// to PlayGame.
		Assert.Equal(1, PlayerPrefs.GetInt("FirstPlay"));
		Engine.Load("MainMenu");
		Assert.Equal("event: Welcome Back!\nscene: PlayGame\n", Run("send MainMenuBG OnPlayClick", "send MainMenuBG EventLevelLoader"));
	}
}
