/*
 * Public hook that destroys the game object it is attached to.
 */
using UnityEngine;

public class ObjectDestroy : MonoBehaviour {

	public void DestroyEvent()
	{
		Destroy (this.gameObject);
	}
}
