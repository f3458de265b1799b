/*
 * Picks a random animation index for a zombie when it spawns, using a wider range once the game
 * score passes the GameController's ScoreL4 threshold. It then either removes the zombie or starts
 * that animation with a jump sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoodZombieNinControl : MonoBehaviour {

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
		// Random.Range with ints excludes its upper bound. Past ScoreL4 the draw is 1 to 11, so 9,
		// 10 and 11 destroy the zombie. Below ScoreL4 the draw is 1 to 3, which never does.
		if (ninZombieAnimationSequence > 8 && ninZombieAnimationSequence <= 12) {
			Destroy (this.gameObject);
		} else {
			_anim2.SetInteger("Z_Nin",ninZombieAnimationSequence);
			_gamecontroller._miscSoundEffect.PlayOneShot (_gamecontroller._ninVombieJump, 0.5f);
		}
	}


	void CheckZombieAnim ()
	{
		if (_gamecontroller.GameScore > _gamecontroller.ScoreL4) {

			ninZombieAnimationSequence = Random.Range (1, 12);

		} else {
			ninZombieAnimationSequence = Random.Range (1, 4);
		}
	}

	void EventObjectDestroy ()
	{
		Destroy (this.gameObject);
	}

}
