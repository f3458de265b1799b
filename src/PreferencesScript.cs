/*
 * Runs the in-game sound and music popup. It reads the stored mute flags on wake and applies them
 * once in Start. Its toggle shows or hides the popup's buttons and images and sets fade bools on
 * the Prefs animator. Sound muting covers every AudioSource on GameController plus the BG tap
 * sound, while music only changes animator icons here. The press handlers flip and save a flag,
 * but muting is re-applied only when SoundCheck runs again.
 */
using UnityEngine;
using UnityEngine.UI;

public class PreferencesScript : MonoBehaviour {

	bool b_prefSwitch;
	int soundSwitch;
	int musicSwitch;

	Button[] soundMusicButton;
	Image[] soundMusicImage;

	Animator anim;

	AudioSource[] _sfxAudio;
	AudioSource _tapSound;
	void Awake()
	{
		// A missing key falls back to the field's default of 0, meaning unmuted.
		musicSwitch = PlayerPrefs.GetInt ("MusicMute", musicSwitch);
		soundSwitch = PlayerPrefs.GetInt ("SoundMute", soundSwitch);

		soundMusicButton = GameObject.Find ("SoundsMenu").GetComponentsInChildren<Button> ();
		soundMusicImage = GameObject.Find ("SoundsMenu").GetComponentsInChildren<Image> ();

		anim = GameObject.FindGameObjectWithTag ("Prefs").GetComponent<Animator> ();

		// GetComponents returns every AudioSource on GameController, so all of them are muted or
		// unmuted together.
		_sfxAudio = GameObject.Find ("GameController").GetComponents<AudioSource> ();
		_tapSound = GameObject.Find ("BG").GetComponent<AudioSource> ();
	}

	void Start()
	{
		SoundCheck ();
		MusicCheck ();
	}

	/// <summary>
	/// b_prefSwitch true means the popup is open. This closes it by disabling input and images
	/// first; otherwise it reopens the popup after refreshing the icons.
	/// </summary>
	public void PrefsButtonPress()
	{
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

	public void MusicCheck()
	{
		if (musicSwitch == 0) {
			anim.SetBool ("MusicUnmute", true);
			anim.SetBool ("MusicMute", false);
		} else {
			anim.SetBool ("MusicMute", true);
			anim.SetBool ("MusicUnmute", false);
		}
	}

	public void SoundCheck()
	{
		if (soundSwitch == 0) {
			anim.SetBool ("SoundUnmute", true);
			anim.SetBool ("SoundMute", false);
			foreach (AudioSource _sfx in _sfxAudio) {
				_sfx.mute = false;
			}
			_tapSound.mute = false;
		} else {
			anim.SetBool ("SoundMute", true);
			anim.SetBool ("SoundUnmute", false);
			foreach (AudioSource _sfx in _sfxAudio) {
				_sfx.mute = true;
			}
			_tapSound.mute = true;
		}
	}

	public void SoundPress()
	{
		// The icons change now, but the AudioSources keep their mute state until SoundCheck next
		// runs, for example when the popup is reopened.
		if (soundSwitch == 1) {
			
			anim.SetBool ("SoundUnmute", true);
			anim.SetBool ("SoundMute", false);
			soundSwitch = 0;
			PlayerPrefs.SetInt ("SoundMute", soundSwitch);
		}else {
			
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
		}else {
			
			anim.SetBool ("MusicMute", true);
			anim.SetBool ("MusicUnmute", false);
			musicSwitch = 1;
			PlayerPrefs.SetInt ("MusicMute", musicSwitch);
		}
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Marks the popup closed without playing any fade, so the next PrefsButtonPress takes the open
	/// branch.
	/// </summary>
	public void MakeThemFalse()
	{
		b_prefSwitch = false;
	}

}
