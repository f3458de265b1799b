/*
 * Sets a random animation index on a special zombie at spawn, with a wider range past ScoreL4. One
 * draw destroys the object instead.
 */
using UnityEngine;

public class NinSpecialZombieControl : MonoBehaviour {


	Animator _anim2;
	int ninZombieAnimationSequence;
	GameController _gamecontroller;


	void Awake()
	{
		_anim2 = GetComponent<Animator> ();
		_gamecontroller = GameObject.Find ("GameController").GetComponent<GameController> ();
	}

	void Start () {
		CheckZombieAnim ();
		LoadAnimation ();;
	}

	void CheckAnimSpeed()
	{
	}


	void LoadAnimation()
	{
		_anim2.SetInteger("Z_Nin",ninZombieAnimationSequence);
	}

	void CheckZombieAnim ()
	{
		if (_gamecontroller.GameScore > _gamecontroller.ScoreL4) {

			// The draw is 1 to 9, so only 9 passes the check below. Below ScoreL4 the draw is 1 or
			// 2 and never destroys.
			ninZombieAnimationSequence = Random.Range (1, 10);

		} else {
			ninZombieAnimationSequence = Random.Range (1, 3);
		}
		if (ninZombieAnimationSequence > 8 &&  ninZombieAnimationSequence < 11) {
			// Destroy takes effect at frame end, so LoadAnimation still runs afterwards.
			Destroy (this.gameObject);
		} 

	}

	void EventObjectDestroy ()
	{
		Destroy (this.gameObject);
	}
}
