/*
 * Runs on the start screen: it sets up the ad and Facebook SDKs, fixes the frame rate and reads
 * the stored play counters. A play click counts a game and starts the background fade.
 * EventLevelLoader then opens the tutorial on the first run and the game scene after that. Other
 * handlers play a click, quit on Escape and open links.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelLoader : MonoBehaviour {

	AudioSource _clickSound;

	int noOfGamePlay; 
	int firstPlay;
	int addingPlays = 1;


	// Use this for initialization
	void Awake ()
	{
		AdColony.Configure("1.2,store:google", "YOUR_ADCOLONY_APP_ID", "YOUR_ADCOLONY_ZONE_ID");

		if(Facebook.Unity.FB.IsInitialized)
		{
			Facebook.Unity.FB.ActivateApp();
		}
		else
		{
			Facebook.Unity.FB.Init(InitCallback);
		}
		// targetFrameRate is ignored while vSync is on, so both settings together hold the rate at
		// 60.
		QualitySettings.vSyncCount = 0;
		Application.targetFrameRate = 60;
		_clickSound = GetComponent<AudioSource> ();
		noOfGamePlay = PlayerPrefs.GetInt ("GamePlays", noOfGamePlay);
		// With no stored key this returns 0 and replaces the field's initial 1. OnPlayClick then
		// counts plays only if AddingPlays was saved as 1.
		addingPlays = PlayerPrefs.GetInt ("AddingPlays");
	}

	void Update()
	{

		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();

		}
	}

	void InitCallback ()
	{
		if (Facebook.Unity.FB.IsInitialized)
		{
			Facebook.Unity.FB.ActivateApp();
			Debug.Log ("Activated");
		}
		else
		{
			Debug.Log ("Failed to Initialize the Facebook SDK");
		}
	}

	public void OnPlayClick()
	{
		if (addingPlays == 1) {
			noOfGamePlay++;
			PlayerPrefs.SetInt ("GamePlays", noOfGamePlay);
		}
		Animator anim = GetComponent<Animator> ();
		anim.SetBool ("BGFadeOut", true);
	}

	public void EventLevelLoader()
	{

		// A missing FirstPlay key reads as 0, so the tutorial loads once. Storing 1 sends every
		// later run to PlayGame.
		if (PlayerPrefs.GetInt ("FirstPlay") == 0) {
			SceneManager.LoadScene ("Tutorial");
			firstPlay =1;
			PlayerPrefs.SetInt ("FirstPlay", firstPlay);
			Analytics.FlurryAndroid.LogEvent ("Kuhu's Planet welcomes you!");
		} else {
			SceneManager.LoadScene ("PlayGame");
			Analytics.FlurryAndroid.LogEvent ("Welcome Back!");
		}
	}

	public void ButtonClick()
	{
		_clickSound.Play ();
	}

	public void FollowMe()
	{
		Application.OpenURL("https://twitter.com/exampledeveloper");
	}

	public void SendEmail()
	{
		Application.OpenURL("mailto:support@gamestudio.example");
	}

	public void FbPage()
	{
		Application.OpenURL("https://m.facebook.com/examplegamepage");
	}

	public void TwitterPage()
	{
		Application.OpenURL("https://www.twitter.com/examplegamepage");
	}
}
