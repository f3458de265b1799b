/*
 * Drives the main menu. On wake it caches the menu's images, buttons, animators and two audio
 * sources, and reads the stored mute flags. Update re-applies those flags every frame. Click
 * handlers mostly flip paired animator bools to move between the menu, the items panel and the
 * sound/music/help popup. The mute buttons write the flags to PlayerPrefs and leave the actual
 * muting to the next Update. b_prefButton records whether the popup is open.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class MainMenu : MonoBehaviour {
	Animator _itemsAnim;
	Animator _mainMenuAnim;


	private Image[] itemsImages;
	private Button[] itemsButton;

	private Image prefsSoundImage;
	private Image prefMusicImage;
	private Button prefSoundButton;
	private Button prefMusicButton;

	private Image helpImage;
	private Button helpButton;

	private bool b_prefButton;

	int musicMute;
	int soundMute;

	AudioSource _menuSounds;
	AudioSource _bgMusic;

	void Awake()
	{
		// Resetting timeScale to 1 keeps animations and timed coroutines running even if the
		// previous scene left time paused.
		Resources.UnloadUnusedAssets ();
		Time.timeScale = 1.0f;
		_mainMenuAnim = GameObject.Find ("MainMenu").GetComponent<Animator> ();

		prefsSoundImage = GameObject.Find("Sound").GetComponent<Image>();
		prefMusicImage = GameObject.Find ("Music").GetComponent<Image> ();
		prefSoundButton = GameObject.Find("Sound").GetComponent<Button>();
		prefMusicButton = GameObject.Find ("Music").GetComponent<Button> ();

		helpImage = GameObject.Find ("Help").GetComponent<Image> ();
		helpButton = GameObject.Find ("Help").GetComponent<Button> ();

		// GetComponentsInChildren includes the ItemsMenu object's own component, and by default
		// skips inactive children.
		itemsButton = GameObject.Find ("ItemsMenu").GetComponentsInChildren<Button> ();
		itemsImages = GameObject.Find ("ItemsMenu").GetComponentsInChildren<Image>();

		// The fields start at 0, so a missing key means unmuted; 1 means muted.
		musicMute = PlayerPrefs.GetInt ("MusicMute", musicMute);
		soundMute = PlayerPrefs.GetInt ("SoundMute", soundMute);

		_menuSounds = GameObject.Find ("MainMenuBG").GetComponent<AudioSource> ();
		_bgMusic = GameObject.Find ("BgMovingStars").GetComponent<AudioSource> ();
	}

	void Update()
	{
		// This polling is what actually mutes or unmutes the two AudioSources after a mute button
		// changes musicMute or soundMute.
		SoundCheck ();
		MusicCheck ();
	}


	public void OnPlayClick()
	{
		_mainMenuAnim.SetBool ("SceneFadeout", true);
	}


	/// <summary>
	/// Besides swapping the main menu for the items panel, this fades out the sound/music popup and
	/// resets b_prefButton, so the next Prefs click reopens it.
	/// </summary>
	public void ItemsFadeIn()
	{

		foreach (Image i in itemsImages) {
			i.enabled = true;
		}

		foreach (Button b in itemsButton) {
			b.enabled = true;
		}

		// _itemsAnim is not cached in Awake, so it is looked up here and in MainMenuReturn before
		// use.
		_itemsAnim = GameObject.Find ("ItemsMenu").GetComponent <Animator> ();
		_mainMenuAnim = GameObject.Find ("MainMenu").GetComponent <Animator> ();

		_itemsAnim.SetBool ("Fadein", true);
		_mainMenuAnim.SetBool ("FadeOut", true);

		// Each panel has a Fadein and a FadeOut bool. Setting one true and the other false keeps
		// the animator from seeing both requests at once.
		_itemsAnim.SetBool ("FadeOut", false);
		_mainMenuAnim.SetBool ("Fadein", false);

		_mainMenuAnim.SetBool ("MuSoFadein", false);
		_mainMenuAnim.SetBool ("MuSoFadeOut", true);

		b_prefButton = false;


	}

	public void MainMenuReturn()
	{
		_itemsAnim = GameObject.Find ("ItemsMenu").GetComponent <Animator> ();
		_mainMenuAnim = GameObject.Find ("MainMenu").GetComponent <Animator> ();

		_itemsAnim.SetBool ("FadeOut", true);
		_mainMenuAnim.SetBool ("Fadein", true);

		_itemsAnim.SetBool ("Fadein", false);
		_mainMenuAnim.SetBool ("FadeOut", false);

	}


	public void PrefsButtonClick()
	{
		// If the popup is open, its icons and buttons are disabled before fading out, so hidden
		// buttons can't be tapped.
		if (b_prefButton == true) {
			prefsSoundImage.enabled = false;
			prefMusicImage.enabled = false;
			prefSoundButton.enabled = false;
			prefMusicButton.enabled = false;

			helpImage.enabled = false;
			helpButton.enabled = false;

			_mainMenuAnim.SetBool ("MuSoFadein", false);
			_mainMenuAnim.SetBool ("MuSoFadeOut", true);

			b_prefButton = false;
		} else {
			// Refresh the icon bools from the current flags before the popup becomes visible.
			SoundCheck ();
			MusicCheck ();

			prefsSoundImage.enabled = true;
			prefMusicImage.enabled = true;
			prefSoundButton.enabled = true;
			prefMusicButton.enabled = true;

			helpImage.enabled = true;
			helpButton.enabled = true;
			

			_mainMenuAnim.SetBool ("MuSoFadein", true);
			_mainMenuAnim.SetBool ("MuSoFadeOut", false);

			b_prefButton = true;
		}
	}

	void MusicCheck()
	{
		if (musicMute == 0) {
			_mainMenuAnim.SetBool ("MuIconNorm", true);
			_mainMenuAnim.SetBool ("MuIconMute", false);
			_bgMusic.mute = false;

		} else {
			_mainMenuAnim.SetBool ("MuIconMute", true);
			_mainMenuAnim.SetBool ("MuIconNorm", false);
			_bgMusic.mute = true;
		}
	}

	void SoundCheck()
	{
		if (soundMute == 0) {
			_mainMenuAnim.SetBool ("SoIconNorm", true);
			_mainMenuAnim.SetBool ("SoIconMute", false);
			_menuSounds.mute = false;

		} else {
			_mainMenuAnim.SetBool ("SoIconNorm", false);
			_mainMenuAnim.SetBool ("SoIconMute", true);
			_menuSounds.mute = true;
		}
	}

	public void MusicButtonClick()
	{
		// 1 becomes 0, and any other value becomes 1. The icon bools change now, but _bgMusic.mute
		// only follows on the next Update through MusicCheck.
		if (musicMute == 1) {

			_mainMenuAnim.SetBool ("MuIconNorm", true);
			_mainMenuAnim.SetBool ("MuIconMute", false);
			musicMute = 0;
			PlayerPrefs.SetInt ("MusicMute", musicMute);
		}else {
			
			_mainMenuAnim.SetBool ("MuIconMute", true);
			_mainMenuAnim.SetBool ("MuIconNorm", false);
			musicMute = 1;
			PlayerPrefs.SetInt ("MusicMute", musicMute);
		}
		// Save writes PlayerPrefs to disk at once, so the choice persists even if the app is
		// closed abruptly.
		PlayerPrefs.Save ();
	}

	public void SoundButtonClick()
	{
		if (soundMute == 1) {

			_mainMenuAnim.SetBool ("SoIconNorm", true);
			_mainMenuAnim.SetBool ("SoIconMute", false);
			soundMute = 0;
			PlayerPrefs.SetInt ("SoundMute", soundMute);
		}else {
			
			_mainMenuAnim.SetBool ("SoIconNorm", false);
			_mainMenuAnim.SetBool ("SoIconMute", true);
			soundMute = 1;
			PlayerPrefs.SetInt ("SoundMute", soundMute);
		}
		PlayerPrefs.Save ();
	}

	public void Tutorial()
	{
		SceneManager.LoadScene ("Tutorial");
	}
}
