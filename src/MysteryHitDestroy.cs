/*
 * Destroys its own game object when the private DestroyEvent is invoked by name.
 */
using UnityEngine;

public class MysteryHitDestroy : MonoBehaviour {

	void DestroyEvent()
	{
		Destroy (this.gameObject);
	}
}
