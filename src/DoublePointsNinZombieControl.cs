/*
 * Sets up a jump zombie: CheckZombieAnim picks a score-dependent speed and a random index, then
 * LoadAnimation either plays that index with a jump sound or destroys the zombie.
 */
using UnityEngine;

public class DoublePointsNinZombieControl : MonoBehaviour {
	
	private Animator _anim2;
	private int ninZombieAnimationSequence;
	private GameController _gamecontroller;
	
	void Awake () {
		_anim2 = GetComponent<Animator>();
		_gamecontroller = GameObject.Find("GameController").GetComponent<GameController>();
		
	}
	
	void Start () {
		
		CheckZombieAnim();
		LoadAnimation();
		
			
	}
	

	
	void CheckAnimSpeed () {
		
	}
	
	void LoadAnimation () {
		
		// Above ScoreL4 the index is 1 to 11, so 9, 10 and 11 destroy the zombie. Below ScoreL4 it
		// is 1 to 3 and always plays.
		if (ninZombieAnimationSequence > 8 && ninZombieAnimationSequence <= 12) {
			Destroy(gameObject);
		} else {
			_anim2.SetInteger("Z_Nin", ninZombieAnimationSequence);
			_gamecontroller._miscSoundEffect.PlayOneShot(_gamecontroller._ninVombieJump, 0.5f);
		}
	}
	
	void CheckZombieAnim () {
		
		if (_gamecontroller.GameScore > _gamecontroller.ScoreL4) {
			
			if ( _gamecontroller.GameScore > _gamecontroller.ScoreL5) {
				_anim2.speed = 1.4f; } else {
					_anim2.speed = 1.3f;
				}
			
			ninZombieAnimationSequence = Random.Range(1, 12);
		} else {
			ninZombieAnimationSequence = Random.Range(1, 4);
			
		}
	}
	
	void EventObjectDestroy () {
		Destroy(gameObject);
	}
	
	
}
