/*
 * Removes its own object on tap, but only while time runs at the normal scale of 1.0.
 */
using UnityEngine;

public class MainMenuPauseBGScript : MonoBehaviour {


	public void PauseTap()
	{
		if (Time.timeScale == 1.0f) {
			Destroy (this.gameObject);
		}
	}
}
