/*
 * Doubles its animation speed when GameController reports a new best score, and destroys its
 * object on request.
 */
using UnityEngine;

public class RewardsSelfDestroy : MonoBehaviour {

	private GameController _gameController;


	void Awake()
	{
		_gameController = GameObject.Find ("GameController").GetComponent<GameController> ();
	}
	public void Check()
	{
		if (_gameController.B_BestScoreSwitch) {
			Animator anim = GetComponent<Animator> ();
			anim.speed = 2.0f;
		}
	}

	public void Destroy()
	{
		Destroy (this.gameObject);
	}

}
