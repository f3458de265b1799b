/*
 * Sets up a zombie on Start: it picks a random animation index, using a wider range past ScoreL4,
 * and an Animator speed from the score, then pushes the index to the Animator. BlinkerEvent spawns
 * a blinker prefab above the zombie.
 */
using UnityEngine;

public class DoublePointZombieControl : MonoBehaviour {
	
	private Animator _anim;
	private int zombieAnimationSequence;
	public GameObject blinker;
	private GameController _gamecontroller;
	public bool timeCheck;

	
	void Awake () {
		_anim = GetComponent<Animator>();
		_gamecontroller = GameObject.Find("GameController").GetComponent<GameController>();
		
	}
	
	void Start () {
		
		CheckZombieAnim();
		CheckAnimSpeed();
		LoadAnimation();
		
			
	}
	
	void EventObjectDestroy () {
		Destroy(gameObject);
	}
	
	void CheckAnimSpeed () {
		
		// Comparisons are strict, so a score exactly equal to ScoreL3 or ScoreL5 gets the 1.55
		// default.
		if (_gamecontroller.GameScore > _gamecontroller.ScoreL5) {
			_anim.speed = 2.4f;
		} else if (_gamecontroller.GameScore > _gamecontroller.ScoreL3 && 
					_gamecontroller.GameScore < _gamecontroller.ScoreL5 ) {
						_anim.speed = 2.15f;
		} else {
			_anim.speed = 1.55f;
		}
	}
	
	void LoadAnimation () {
		_anim.SetInteger("Ani_Loader", zombieAnimationSequence);
	}
	
	void CheckZombieAnim () {
		if (_gamecontroller.GameScore > _gamecontroller.ScoreL4) {
			// The index is 1 to 16, and 9 removes the zombie. Start still runs the remaining steps
			// this frame because Destroy is deferred.
			zombieAnimationSequence = Random.Range(1, 17);
			if (zombieAnimationSequence == 9) {
			Destroy(gameObject);
		}
			
		} else {
			zombieAnimationSequence = Random.Range(1, 8);
		}
		
	}
	
	void EventCheckHitPointBLT () {
		
	}
	
	void EventStopHitCheckBLT () {
		
	}
	
	void EventHitCheckMLT () {
	}
	
	void EventStopHitCheckMLT () {
		
	}
	
	void EventHitCheckTLT () {
		
	}
	
	void EventStopHitCheckTLT () {
		
	}
	
	void EventHitCheckBMT () {
		
	}
	
	void EventStopHitCheckBMT () {
	}
	
	void BlinkerEvent () {
		// Only the y coordinate follows the zombie, offset 20 upward; x and z are fixed scene
		// coordinates.
		Vector3 trans = new Vector3(45.0f, transform.position.y + 20, 185.0f);
		Instantiate(blinker, trans, Quaternion.identity);
	}
	
}
