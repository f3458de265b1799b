/*
 * Sets up each good zombie: it picks a random animation variant, chooses an animator speed from
 * the GameController's score and level thresholds, and removes the object after waitSeconds. Start
 * runs CheckZombieAnim before LoadAnimation because the animator parameter is set from the value
 * CheckZombieAnim picks. CheckAnimSpeed writes each chosen speed back to
 * GameController.AnimationSpeed, so a zombie whose score matches no band reuses the last speed
 * stored there.
 */
using UnityEngine;
using System.Collections;

public class GoodZombieControl : MonoBehaviour 
{
	private Animator _anim;

	private int animationLoader;

	private GameController _gamecontroller;

	private float waitSeconds = 4f;

	private void Awake()
	{
		_anim = GetComponent<Animator>();
		_gamecontroller = GameObject.Find("GameController").GetComponent<GameController>();
	}

	private void Start () {
		CheckZombieAnim();
		CheckAnimSpeed();
		LoadAnimation();
		
		StartCoroutine("ObjectDestroy");
	}

	private IEnumerator ObjectDestroy()
	{
		// Removes the zombie 4s after Start. EventObjectDestroy can remove it sooner.
		yield return new WaitForSeconds(waitSeconds);
		
		Destroy(gameObject);
	}

	void CheckAnimSpeed()
	{
		// Picks the band whose level scores bracket GameScore and whose switch is on, then splits
		// that band by dividing its upper level score by fixed factors. All tests are strict, so a
		// score equal to a level score fails both tests around it.
		if(_gamecontroller.GameScore < _gamecontroller.ScoreL1 && _gamecontroller.B_L0Switch) 
		{
			_anim.speed = 1.25f;
		    _gamecontroller.AnimationSpeed = _anim.speed;
		}
		else if(_gamecontroller.GameScore > _gamecontroller.ScoreL1 && _gamecontroller.GameScore < _gamecontroller.ScoreL2 && _gamecontroller.B_L2Switch)
		{
			// Example: if ScoreL2 were 390, the cut-offs are 100, 229, 305 and 345, so a score of
			// 250 gets 1.35. A score of 100 or less, or one equal to a cut-off, gets the default
			// of 1.3.
			int speedL1Score1 = Mathf.RoundToInt(_gamecontroller.ScoreL2 / 3.9f);
			int speedL1Score2 = Mathf.RoundToInt(_gamecontroller.ScoreL2 / 1.7f);
			int speedL1Score3 = Mathf.RoundToInt(_gamecontroller.ScoreL2 / 1.28f);
			int speedL1Score4 = Mathf.RoundToInt(_gamecontroller.ScoreL2 / 1.13f);
			
			if(_gamecontroller.GameScore > speedL1Score1 && _gamecontroller.GameScore < speedL1Score2)
			{
				_anim.speed = 1.32f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else if(_gamecontroller.GameScore > speedL1Score2 && _gamecontroller.GameScore < speedL1Score3)
			{
				_anim.speed = 1.35f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else if(_gamecontroller.GameScore > speedL1Score3 && _gamecontroller.GameScore < speedL1Score4)
			{
				_anim.speed = 1.4f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else if(_gamecontroller.GameScore > speedL1Score4)
			{
				_anim.speed = 1.42f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else
			{
				_anim.speed = 1.3f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
		}
		else if(_gamecontroller.GameScore > _gamecontroller.ScoreL2 && _gamecontroller.GameScore < _gamecontroller.ScoreL3 && _gamecontroller.B_L3Switch)
		{
			int speedL2Score1 = Mathf.RoundToInt(_gamecontroller.ScoreL3 / 2.32f);
			int speedL2Score2 = Mathf.RoundToInt(_gamecontroller.ScoreL3 / 1.85f);
			int speedL2Score3 = Mathf.RoundToInt(_gamecontroller.ScoreL3 / 1.5f);
			int speedL2Score4 = Mathf.RoundToInt(_gamecontroller.ScoreL3 / 1.32f);
			
			if(_gamecontroller.GameScore > speedL2Score1 && _gamecontroller.GameScore < speedL2Score2)
			{
				_anim.speed = 1.48f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else if(_gamecontroller.GameScore > speedL2Score2 && _gamecontroller.GameScore < speedL2Score3)
			{
				_anim.speed = 1.52f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else if(_gamecontroller.GameScore > speedL2Score3 && _gamecontroller.GameScore < speedL2Score4)
			{
				_anim.speed = 1.57f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else if(_gamecontroller.GameScore > speedL2Score4)
			{
				_anim.speed = 1.6f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else
			{
				_anim.speed = 1.45f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
		}
		else if(_gamecontroller.GameScore > _gamecontroller.ScoreL3 && _gamecontroller.GameScore < _gamecontroller.ScoreL4 && _gamecontroller.B_L4Switch)
		{
			// This band has three cut-offs. If ScoreL4 were 800, they are 500, 593 and 672, so a
			// score of 600 gets 1.72.
			int speedL3Score1 = Mathf.RoundToInt(_gamecontroller.ScoreL4 / 1.6f);
			int speedL3Score2 = Mathf.RoundToInt(_gamecontroller.ScoreL4 / 1.35f);
			int speedL3Score3 = Mathf.RoundToInt(_gamecontroller.ScoreL4 / 1.19f);
			
			if(_gamecontroller.GameScore > speedL3Score1 && _gamecontroller.GameScore < speedL3Score2)
			{
				_anim.speed = 1.68f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else if(_gamecontroller.GameScore > speedL3Score2 && _gamecontroller.GameScore < speedL3Score3)
			{
				_anim.speed = 1.72f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else if(_gamecontroller.GameScore > speedL3Score3)
			{
				_anim.speed = 1.75f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else
			{
				_anim.speed = 1.65f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
		}
		
		else if(_gamecontroller.GameScore > _gamecontroller.ScoreL4 & _gamecontroller.GameScore < _gamecontroller.ScoreL6 && _gamecontroller.B_L6Switch)
		{
			// This band is bounded by ScoreL6 and has seven cut-offs. If ScoreL6 were 1000, they
			// are 476, 562, 625, 690, 746, 833 and 909, so a score of 700 gets 1.85.
			int speedL4Score1 = Mathf.RoundToInt(_gamecontroller.ScoreL6 / 2.1f);
			int speedL4Score2 = Mathf.RoundToInt(_gamecontroller.ScoreL6 / 1.78f);
			int speedL4Score3 = Mathf.RoundToInt(_gamecontroller.ScoreL6 / 1.6f);
			int speedL4Score4 = Mathf.RoundToInt(_gamecontroller.ScoreL6 / 1.45f);
			int speedL4Score5 = Mathf.RoundToInt(_gamecontroller.ScoreL6 / 1.34f);
			int speedL4Score6 = Mathf.RoundToInt(_gamecontroller.ScoreL6 / 1.2f);
			int speedL4Score7 = Mathf.RoundToInt(_gamecontroller.ScoreL6 / 1.1f);	
			
			if(_gamecontroller.GameScore > speedL4Score1 && _gamecontroller.GameScore < speedL4Score2)
			{
				_anim.speed = 1.8f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else if(_gamecontroller.GameScore > speedL4Score2 && _gamecontroller.GameScore < speedL4Score3)
			{
				_anim.speed = 1.82f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else if(_gamecontroller.GameScore > speedL4Score3 && _gamecontroller.GameScore < speedL4Score4)
			{
				_anim.speed = 1.83f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else if(_gamecontroller.GameScore > speedL4Score4 && _gamecontroller.GameScore < speedL4Score5)
			{
				_anim.speed = 1.85f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else if(_gamecontroller.GameScore > speedL4Score5 && _gamecontroller.GameScore < speedL4Score6)
			{
				_anim.speed = 1.88f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else if(_gamecontroller.GameScore > speedL4Score6 && _gamecontroller.GameScore < speedL4Score7)
			{
				_anim.speed = 1.9f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else if(_gamecontroller.GameScore > speedL4Score7)
			{
				_anim.speed = 2f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else
			{
				_anim.speed = 1.78f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
		}
		else if(_gamecontroller.GameScore > _gamecontroller.ScoreL6 && _gamecontroller.GameScore < _gamecontroller.ScoreL7 && _gamecontroller.B_L7Switch)
		{
			// The cut-offs sit close to ScoreL7. If ScoreL7 were 2000, they are 1802 and 1869, and
			// scores between ScoreL6 and 1802 get 2.1.
			int speedL7Score1 = Mathf.RoundToInt(_gamecontroller.ScoreL7 / 1.11f);
			int speedL7Score2 = Mathf.RoundToInt(_gamecontroller.ScoreL7 / 1.07f);
			
			if(_gamecontroller.GameScore > speedL7Score1 && _gamecontroller.GameScore < speedL7Score2)
			{
			    _anim.speed = 2.22f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else if(_gamecontroller.GameScore > speedL7Score2)
			{
				_anim.speed = 2.27f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
			else
			{
				_anim.speed = 2.1f;
			    _gamecontroller.AnimationSpeed = _anim.speed;
			}
		}
		else if(_gamecontroller.GameScore > _gamecontroller.ScoreL7)
		{
			_anim.speed = 2.35f;
			_gamecontroller.AnimationSpeed = _anim.speed;
		}
		else
		{
			// No band matched, for example because its switch is off, so the stored speed is
			// applied unchanged.
			_anim.speed = _gamecontroller.AnimationSpeed;
		}
	}

	private void LoadAnimation()
	{
		_anim.SetInteger("GoodAniLoader", animationLoader);
	}

	private void CheckZombieAnim()
	{
		// The integer overload of Random.Range excludes the maximum, so the variant is 1 to 7.
		animationLoader = Random.Range(1, 8);
	}

	private void EventObjectDestroy()
	{
		// Destroys the zombie at once, without waiting for ObjectDestroy's timer.
		Destroy(gameObject);
	}
}
