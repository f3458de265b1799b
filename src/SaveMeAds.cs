/*
 * Backs the save-me prompt. The ad button plays a video if one is available, or else shows an
 * error panel. The skip button removes the prompt and ends the game.
 */
using UnityEngine;

public class SaveMeAds : MonoBehaviour {


	private adsInitialize _adsinitialize;
	private GameObject _error;
	private GameObject _skip;
	void Awake ()
	{
		_error = GameObject.FindGameObjectWithTag ("Error");
		// FindGameObjectWithTag only finds active objects, so the error panel is found first and
		// hidden afterwards.
		_error.SetActive (false);
		_skip = GameObject.FindGameObjectWithTag ("Skip");

	}
	// Use this for initialization
	void Start ()
	{
		_adsinitialize = GameObject.Find ("UnityAdsHelper").GetComponent<adsInitialize> ();
	}
	
	public void LoadAd()
	{
		Analytics.FlurryAndroid.LogEvent ("Pressed the ad button");
	
		if (!AdColony.IsVideoAvailable("YOUR_ADCOLONY_ZONE_ID")) {
			_error.SetActive(true);
		}else {
			_adsinitialize.PlayAVideo();
			// Destroy is deferred to the end of the frame, so the next line still runs.
			Destroy (this.gameObject);
			_skip.SetActive (false);
		}
	}

	public void SkipAd()
	{
		Analytics.FlurryAndroid.LogEvent ("Pressed the skip ad button");
		GameObject _saveMe = GameObject.Find ("SaveMeCanvas(Clone)");
		GameController _gamecontrollerScript = GameObject.Find ("GameController").GetComponent<GameController> ();
		Destroy (_saveMe);
		_gamecontrollerScript.FinalGameOver ();
	}
}
