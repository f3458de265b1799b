/*
 * Gives each tutorial good zombie a random animation variant from 1 to 7 through the GoodAniLoader
 * animator parameter. No timed destroy is scheduled; EventObjectDestroy removes the object.
 */
using UnityEngine;

public class GoodZombieControl_tut : MonoBehaviour 
{
	private Animator _anim;

	private int animationLoader;

	private GameController_tut _gamecontroller;

	private float waitSeconds = 4f;

	private void Awake()
	{
		_anim = GetComponent<Animator>();
		_gamecontroller = GameObject.Find("GameController").GetComponent<GameController_tut>();
	}

	private void Start () {
		CheckZombieAnim();
		LoadAnimation();
	}

	private void LoadAnimation()
	{
		_anim.SetInteger("GoodAniLoader", animationLoader);
	}

	private void CheckZombieAnim()
	{
		animationLoader = Random.Range(1, 8);
	}

	public void EventObjectDestroy()
	{
		Destroy(gameObject);
	}
}
