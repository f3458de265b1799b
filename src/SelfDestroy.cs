/*
 * Destroys its own game object two seconds after Start, using a coroutine started by its name.
 */
using UnityEngine;
using System.Collections;

public class SelfDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine ("Destroy");

		
	}

	IEnumerator Destroy()
	{
		yield return new WaitForSeconds (2);
		Destroy (this.gameObject);
	}
}
