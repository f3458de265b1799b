/*
 * Destroys its own game object one second after Start, using a coroutine started by name.
 */
using UnityEngine;
using System.Collections;

public class ParticleDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () {

		StartCoroutine ("ParticleDestroyer");
	
	}

	IEnumerator ParticleDestroyer()
	{
		yield return new WaitForSeconds (1);
		Destroy (this.gameObject);
	}
}
