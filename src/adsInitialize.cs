/*
 * Wires the ad callback so that a finished video calls ContinueGame on the GameController object.
 */
using UnityEngine;

public class adsInitialize : MonoBehaviour {

	void Awake ()
	{
		AdColony.OnVideoFinished = OnVideoFinished;
	}

	public void PlayAVideo()
	{
		AdColony.ShowVideoAd("YOUR_ADCOLONY_ZONE_ID");
	}

	void OnVideoFinished(bool ad_was_shown)
	{
		GameObject.Find("GameController").GetComponent<GameController>().ContinueGame();
	}
}
