/*
 * Restarts play by reloading the current scene, then logs a replay analytics event.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PlayScript : MonoBehaviour {

	public void RestartGame()
	{
		Application.LoadLevel(Application.loadedLevel);
		Analytics.FlurryAndroid.LogEvent ("Play Again!");
	}




}
