/*
 * Sets up a spawned zombie: on Start it picks a random animation index, sets the Animator speed
 * from the current score band in the shared GameController, pushes the index to the Animator, and
 * schedules its own destruction. CheckAnimSpeed reads and writes GameController.AnimationSpeed.
 * The last speed chosen by any zombie therefore becomes the fallback for the next one when the
 * score lies outside every enabled band. LoadAnimation must run after CheckZombieAnim so the
 * Animator receives the freshly picked index rather than zero.
 */
using UnityEngine;
using System.Collections;

public class BlackZombieControl : MonoBehaviour {
	
	private Animator _anim;
	/// <summary>
	/// Animation index sent to the Animator's Ani_Loader parameter; it stays zero until
	/// CheckZombieAnim runs.
	/// </summary>
	private int animationLoader;
	private GameController _gamecontroller;
	/// <summary>
	/// Lifetime in seconds before ObjectDestroy removes the zombie, whether or not its animation
	/// has finished.
	/// </summary>
	private float waitSeconds = 4f;
	
	void Awake () {
		_anim = GetComponent<Animator>();
		// The scene must contain an object named exactly GameController that carries a
		// GameController component, because every speed and score check goes through this
		// reference.
		_gamecontroller = GameObject.Find("GameController").GetComponent<GameController>();	
	}
	
	void Start () {
		
		CheckZombieAnim();
		CheckAnimSpeed();
		LoadAnimation();
		// The coroutine is started by its string name, so renaming ObjectDestroy means changing
		// this string too.
		StartCoroutine("ObjectDestroy");
	
	}
	
	IEnumerator ObjectDestroy () {
		yield return new WaitForSeconds(waitSeconds);
		Destroy(gameObject);
	}	
	
	
	/// <summary>
	/// Picks one band by comparing GameScore with the ScoreL thresholds, and each band is also
	/// gated by its switch flag. Comparisons are strict, so a score exactly on a band threshold
	/// matches no band and lands in the final else. The band after ScoreL4 runs up to ScoreL6.
	/// </summary>
	void CheckAnimSpeed () {
		
		if (_gamecontroller.GameScore < _gamecontroller.ScoreL1 && _gamecontroller.B_L0Switch == true) {
			_anim.speed = 1.25f;
			_gamecontroller.AnimationSpeed = _anim.speed;
		}
		else if (_gamecontroller.GameScore > _gamecontroller.ScoreL1 && 
					_gamecontroller.GameScore < _gamecontroller.ScoreL2 &&
					_gamecontroller.B_L2Switch == true) {
						// Sub-thresholds are fractions of the band's upper score. For example,
						// with ScoreL2 = 1000 they are level1 = 256, level2 = 588, level3 = 781
						// and level4 = 885, so a score of 600 gets speed 1.35 and a score of 300
						// gets 1.32.
						int level1 = Mathf.RoundToInt(_gamecontroller.ScoreL2 / 3.9f);
						int level2 = Mathf.RoundToInt(_gamecontroller.ScoreL2 / 1.7f);
						int level3 = Mathf.RoundToInt(_gamecontroller.ScoreL2 / 1.28f);
						int level4 = Mathf.RoundToInt(_gamecontroller.ScoreL2 / 1.13f);
						
						if (_gamecontroller.GameScore > level1 && _gamecontroller.GameScore < level2) { 
								_anim.speed = 1.32f;
								_gamecontroller.AnimationSpeed = _anim.speed;
						} else if (_gamecontroller.GameScore > level2 && 
									_gamecontroller.GameScore < level3) {
										_anim.speed = 1.35f;
										_gamecontroller.AnimationSpeed = _anim.speed;
						} else if (_gamecontroller.GameScore > level3 && 
									_gamecontroller.GameScore < level4) {
										_anim.speed = 1.4f;
										_gamecontroller.AnimationSpeed = _anim.speed;
						} else if (_gamecontroller.GameScore > level4) {
										_anim.speed = 1.42f;
										_gamecontroller.AnimationSpeed = _anim.speed;
						} else {
											// Reached for scores at or below level1, or exactly on
											// one of the sub-thresholds.
											_anim.speed = 1.3f;
											_gamecontroller.AnimationSpeed = _anim.speed;
							  }
		}
		
		else if (_gamecontroller.GameScore > _gamecontroller.ScoreL2 && 
					_gamecontroller.GameScore < _gamecontroller.ScoreL3 &&
					_gamecontroller.B_L3Switch == true) {
						// Same scheme measured against ScoreL3. The divisors shrink toward 1, so
						// the steps bunch toward the top of the band.
						int level1 = Mathf.RoundToInt(_gamecontroller.ScoreL3 / 2.32f);
						int level2 = Mathf.RoundToInt(_gamecontroller.ScoreL3 / 1.85f);
						int level3 = Mathf.RoundToInt(_gamecontroller.ScoreL3 / 1.5f);
						int level4 = Mathf.RoundToInt(_gamecontroller.ScoreL3 / 1.32f);
						
						if (_gamecontroller.GameScore > level1 && _gamecontroller.GameScore < level2) { 
								_anim.speed = 1.48f;
								_gamecontroller.AnimationSpeed = _anim.speed;
						} else if (_gamecontroller.GameScore > level2 && 
									_gamecontroller.GameScore < level3) {
										_anim.speed = 1.52f;
										_gamecontroller.AnimationSpeed = _anim.speed;
						} else if (_gamecontroller.GameScore > level3 && 
									_gamecontroller.GameScore < level4) {
										_anim.speed = 1.57f;
										_gamecontroller.AnimationSpeed = _anim.speed;
						} else if (_gamecontroller.GameScore > level4) {
										_anim.speed = 1.6f;
										_gamecontroller.AnimationSpeed = _anim.speed;
						} else {
											_anim.speed = 1.45f;
											_gamecontroller.AnimationSpeed = _anim.speed;
							  }
		}
		
		else if (_gamecontroller.GameScore > _gamecontroller.ScoreL3 && 
					_gamecontroller.GameScore < _gamecontroller.ScoreL4 &&
					_gamecontroller.B_L4Switch == true) {
						// This band has only three sub-thresholds, so the top step (1.75) starts
						// at about ScoreL4 / 1.19.
						int level1 = Mathf.RoundToInt(_gamecontroller.ScoreL4 / 1.6f);
						int level2 = Mathf.RoundToInt(_gamecontroller.ScoreL4 / 1.35f);
						int level3 = Mathf.RoundToInt(_gamecontroller.ScoreL4 / 1.19f);
						
						if (_gamecontroller.GameScore > level1 && _gamecontroller.GameScore < level2) { 
								_anim.speed = 1.68f;
								_gamecontroller.AnimationSpeed = _anim.speed;
						} else if (_gamecontroller.GameScore > level2 && 
									_gamecontroller.GameScore < level3) {
										_anim.speed = 1.72f;
										_gamecontroller.AnimationSpeed = _anim.speed;
						} else if (_gamecontroller.GameScore > level3) {
										_anim.speed = 1.75f;
										_gamecontroller.AnimationSpeed = _anim.speed;
						} else {
											_anim.speed = 1.65f;
											_gamecontroller.AnimationSpeed = _anim.speed;
							  }
		}
		
		else if (_gamecontroller.GameScore > _gamecontroller.ScoreL4 & 
					_gamecontroller.GameScore < _gamecontroller.ScoreL6 &&
					_gamecontroller.B_L6Switch == true) {
						// Seven sub-thresholds split the band up to ScoreL6 into eight speeds,
						// from 1.78 to 2.
						int level1 = Mathf.RoundToInt(_gamecontroller.ScoreL6 / 2.1f);
						int level2 = Mathf.RoundToInt(_gamecontroller.ScoreL6 / 1.78f);
						int level3 = Mathf.RoundToInt(_gamecontroller.ScoreL6 / 1.6f);
						int level4 = Mathf.RoundToInt(_gamecontroller.ScoreL6 / 1.45f);
						int level5 = Mathf.RoundToInt(_gamecontroller.ScoreL6 / 1.34f);
						int level6 = Mathf.RoundToInt(_gamecontroller.ScoreL6 / 1.2f);
						int level7 = Mathf.RoundToInt(_gamecontroller.ScoreL6 / 1.1f);
						
						if (_gamecontroller.GameScore > level1 && _gamecontroller.GameScore < level2) { 
								_anim.speed = 1.8f;
								_gamecontroller.AnimationSpeed = _anim.speed;
						} else if (_gamecontroller.GameScore > level2 && 
									_gamecontroller.GameScore < level3) {
										_anim.speed = 1.82f;
										_gamecontroller.AnimationSpeed = _anim.speed;
						} else if (_gamecontroller.GameScore > level3 && 
									_gamecontroller.GameScore < level4) {
										_anim.speed = 1.83f;
										_gamecontroller.AnimationSpeed = _anim.speed;	
						} else if (_gamecontroller.GameScore > level4 && 
									_gamecontroller.GameScore < level5) {
										_anim.speed = 1.85f;
										_gamecontroller.AnimationSpeed = _anim.speed;		
						} else if (_gamecontroller.GameScore > level5 && 
									_gamecontroller.GameScore < level6) {
										_anim.speed = 1.88f;
										_gamecontroller.AnimationSpeed = _anim.speed;		
						} else if (_gamecontroller.GameScore > level6 && 
									_gamecontroller.GameScore < level7) {
										_anim.speed = 1.9f;
										_gamecontroller.AnimationSpeed = _anim.speed;
						} else if (_gamecontroller.GameScore > level7) {
										_anim.speed = 2f;
										_gamecontroller.AnimationSpeed = _anim.speed;
						} else {
											_anim.speed = 1.78f;
											_gamecontroller.AnimationSpeed = _anim.speed;
							  }
		}
		
		else if (_gamecontroller.GameScore > _gamecontroller.ScoreL6 && 
					_gamecontroller.GameScore < _gamecontroller.ScoreL7 &&
					_gamecontroller.B_L7Switch == true) {
						// Only the top of this band is split: below about ScoreL7 / 1.11 the speed
						// stays at 2.1.
						int level1 = Mathf.RoundToInt(_gamecontroller.ScoreL7 / 1.11f);
						int level2 = Mathf.RoundToInt(_gamecontroller.ScoreL7 / 1.07f);
						
						if (_gamecontroller.GameScore > level1 && _gamecontroller.GameScore < level2) { 
								_anim.speed = 2.22f;
								_gamecontroller.AnimationSpeed = _anim.speed;
						} else if (_gamecontroller.GameScore > level2) {
										_anim.speed = 2.27f;
										_gamecontroller.AnimationSpeed = _anim.speed;
						} else {
											_anim.speed = 2.1f;
											_gamecontroller.AnimationSpeed = _anim.speed;
							  }
		}
		
		else if (_gamecontroller.GameScore > _gamecontroller.ScoreL7) {
			// Above ScoreL7 the speed is fixed at 2.35, and no switch flag is checked.
			_anim.speed = 2.35f;
			_gamecontroller.AnimationSpeed = _anim.speed;
		}
		 
		else {
			// No band matched, either because its switch flag is false or because the score sits
			// exactly on a threshold. The speed last stored by any zombie is reused.
			_anim.speed = _gamecontroller.AnimationSpeed;
		}
	
	}
	
	void LoadAnimation () {
		// Ani_Loader must exist as an int parameter on this object's Animator controller.
		_anim.SetInteger("Ani_Loader", animationLoader);
	}
	
	void CheckZombieAnim () {
		// Integer Random.Range excludes the upper bound, so the index is 1 to 7.
		animationLoader = Random.Range(1, 8);
	}
	
	/// <summary>
	/// Not called within this class. When invoked, it destroys the zombie immediately, ahead of the
	/// four-second timer.
	/// </summary>
	void EventObjectDestroy () {
		Destroy(gameObject);
	}
	
	
	
}
