/*
 * Loads the MainMenu scene from a public button handler.
 */
using UnityEngine;

public class GotoMenu : MonoBehaviour {

	public void GoToMenuButton()
	{
		Application.LoadLevel("MainMenu");
	}
}
