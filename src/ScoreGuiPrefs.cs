/*
 * Runs the sound and music popup on the score screen. It reads the stored mute flags, toggles the
 * popup's buttons, images and fade bools, and saves presses to PlayerPrefs. Update re-applies both
 * flags every frame, so a press mutes or unmutes the two sound AudioSources on the next frame.
 * Music only drives animator icons here. The screen can also open the store page for rating.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreGuiPrefs : MonoBehaviour {

	bool b_prefSwitch;
	int soundSwitch;
	int musicSwitch;

	Button[] soundMusicButton;
	Image[] soundMusicImage;

	Animator anim;

	AudioSource _sfx;
	AudioSource _sfx2;
	void Awake()
	{
		musicSwitch = PlayerPrefs.GetInt ("MusicMute", musicSwitch);
		soundSwitch = PlayerPrefs.GetInt ("SoundMute", soundSwitch);

		soundMusicButton = GameObject.Find ("SoundsMenu").GetComponentsInChildren<Button> ();
		soundMusicImage = GameObject.Find ("SoundsMenu").GetComponentsInChildren<Image> ();

		// Every popup bool, including the mute icon states, goes to this one Animator.
		anim = GameObject.Find ("ScoreGuiPrefs").GetComponent<Animator> ();

		_sfx = GameObject.Find ("Audio").GetComponent<AudioSource> ();
		// FindGameObjectWithTag only finds active objects, so the ScoreGUI-tagged object must be
		// active when this wakes.
		_sfx2 = GameObject.FindGameObjectWithTag ("ScoreGUI").GetComponent<AudioSource> ();
	}

	void Update()
	{
		// Polling keeps the icons and mute state matched to the flags without the press handlers
		// touching the AudioSources.
		MusicCheck ();
		SoundCheck ();
	}

	public void PrefsButtonPress()
	{
		// True means the popup is open. Input and images are disabled before the fade-out so
		// hidden buttons can't be tapped.
		if (b_prefSwitch == true) {
			foreach (Button button in soundMusicButton) {
				button.enabled = false;
			}
			foreach (Image image in soundMusicImage) {
				image.enabled = false;
			}

			anim.SetBool ("MusicSoundFadeout", true);
			anim.SetBool ("MusicSoundFadein", false);

			b_prefSwitch = false;
		} else {

			SoundCheck ();
			MusicCheck ();
			foreach (Button button in soundMusicButton) {
				button.enabled = true;
			}
			foreach (Image image in soundMusicImage) {
				image.enabled = true;
			}

			anim.SetBool ("MusicSoundFadein", true);
			anim.SetBool ("MusicSoundFadeout", false);

			b_prefSwitch = true;
		}
	}

	void MusicCheck()
	{
		if (musicSwitch == 0) {
			anim.SetBool ("MusicUnmute", true);
			anim.SetBool ("MusicMute", false);
		} else {
			anim.SetBool ("MusicMute", true);
			anim.SetBool ("MusicUnmute", false);
		}
	}

	void SoundCheck()
	{
		if (soundSwitch == 0) {
			anim.SetBool ("SoundUnmute", true);
			anim.SetBool ("SoundMute", false);
			_sfx.mute = false;
			_sfx2.mute = false;
		} else {
			anim.SetBool ("SoundMute", true);
			anim.SetBool ("SoundUnmute", false);
			_sfx.mute = true;
			_sfx2.mute = true;
		}
	}

	public void SoundPress()
	{
		// Any value other than 1 counts as unmuted, so an unexpected stored value flips to 1
		// (muted).
		if (soundSwitch == 1) {

			anim.SetBool ("SoundUnmute", true);
			anim.SetBool ("SoundMute", false);
			soundSwitch = 0;
			PlayerPrefs.SetInt ("SoundMute", soundSwitch);
		} else {

			anim.SetBool ("SoundMute", true);
			anim.SetBool ("SoundUnmute", false);
			soundSwitch = 1;
			PlayerPrefs.SetInt ("SoundMute", soundSwitch);
		}
		PlayerPrefs.Save ();
	}

	public void MusicPress()
	{
		if (musicSwitch == 1) {

			anim.SetBool ("MusicUnmute", true);
			anim.SetBool ("MusicMute", false);
			musicSwitch = 0;
			PlayerPrefs.SetInt ("MusicMute", musicSwitch);
		} else {

			anim.SetBool ("MusicMute", true);
			anim.SetBool ("MusicUnmute", false);
			musicSwitch = 1;
			PlayerPrefs.SetInt ("MusicMute", musicSwitch);
		}
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Marks the popup closed without changing visuals, so the next press takes the open branch.
	/// </summary>
	public void MakeThemFalse()
	{
		b_prefSwitch = false;
	}


	public void ShowReplay()
	{
	}

	public void RateGame()
	{
		Application.OpenURL ("market://details?id=com.example.game");
	}
}
