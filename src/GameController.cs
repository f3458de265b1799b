/*
 * Runs the shooting game. A coroutine spawns a random zombie prefab every 1.5 seconds, and each
 * touch or mouse call fires one of two shots through the perspective camera. A raycast hit is
 * scored by the hit object's tag and depth, while hitting a good zombie costs a life. Losing the
 * last life first offers one save-me continue, then ends the game and stores the best score.
 * Several steps share state through fields, such as the last hit, its Animator and the clip queued
 * to play.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class GameController : MonoBehaviour {

	private Camera _cam;

	/// <summary>
	/// Physics.Raycast in Shoot fills this, and NextStepAfterHit and GoodZombieHitEffect read it
	/// afterwards, so those two only work right after a hit.
	/// </summary>
	private RaycastHit hit = new RaycastHit();

	private GameObject[] _zombieInstances;

	private GameObject _fiveZombieInstance;

	private GameObject _zombieParticle;

	private GameObject _crossHair;

	private GameObject _saveMeCanvas;

	private GameObject _scoreGUI;

	private int zings;

	private bool b_superTime;

	private bool b_saveMe;

	public bool b_five;

	public Image bullet01;

	public Image bullet02;

	public AudioSource _miscSoundEffect;

	public AudioSource _shootSFX;

	public AudioClip _one;

	public AudioClip _two;

	public AudioClip _ten;

	public AudioClip _twenty;

	public AudioClip _thirty;

	private AudioClip _random;

	public AudioClip _vombieComing;

	public AudioClip _dryGun;

	public AudioClip _reload;

	public AudioClip _goodVombieHit;

	public AudioClip _poofSound;

	public AudioClip _livesSound;

	public AudioClip _ninVombieJump;

	public AudioClip _superTimeSound;

	public AudioClip _bestScoreSound;

	public bool b_hitEnable = true;

	public bool b_pauseButtonPress;

	private GameObject _reloadShotText;

	private float zPosition = 100f;

	/// <summary>
	/// Shots left in the clip, from 0 to 2; bullet01 and bullet02 show them.
	/// </summary>
	private int shots = 2;

	private int lives = 2;

	private int scoreL1 = 70;

	private int scoreL2 = 300;

	private int scoreL3 = 750;

	private int scoreL4 = 1300;

	private int scoreL5 = 2000;

	private int scoreL6 = 3000;

	private int scoreL7 = 3500;

	private float animationSpeed = 1.25f;

	private bool b_L0Switch = true;

	private bool b_L2Switch;

	private bool b_L3Switch;

	private bool b_L4Switch;

	private bool b_L6Switch;

	private bool b_L7Switch;

	private bool b_bestScoreSwitch;

	public int GameScore { get{ return Score.score; } }

	public int ScoreL1 { get{ return scoreL1; } }

	public int ScoreL2 { get{ return scoreL2; } }

	public int ScoreL3 { get{ return scoreL3; } }

	public int ScoreL4 { get{ return scoreL4; } }

	public int ScoreL5 { get{ return scoreL5; } }

	public int ScoreL6 { get{ return scoreL6; } }

	public int ScoreL7 { get{ return scoreL7; } }

	public float AnimationSpeed { get{ return animationSpeed; } set{ animationSpeed = value; } }

	public bool B_L0Switch { get{ return b_L0Switch; } }

	public bool B_L2Switch { get{ return b_L2Switch; } }

	public bool B_L3Switch { get{ return b_L3Switch; } }

	public bool B_L4Switch { get{ return b_L4Switch; } }

	public bool B_L6Switch { get{ return b_L6Switch; } }

	public bool B_L7Switch { get{ return b_L7Switch; } }

	public bool B_BestScoreSwitch { get{ return b_bestScoreSwitch; } }

	private Animator _anim;

	private GameObject _sliderHandle;

	private Text _livesUI;

	private Text _scoreUI;

	private Text _zingsUI;

	private void Awake()
	{
		// Cached before being hidden, because FindGameObjectWithTag finds active objects only;
		// Sliderfadein shows it again through this reference.
		_sliderHandle = GameObject.FindGameObjectWithTag("SliderHandles");
		_sliderHandle.SetActive(false);

		_cam = GameObject.FindGameObjectWithTag("Perspective_Cam").GetComponent<Camera>();

		string[] _zombieNames = { "BlackZombie", "GoodZombie", "DoublePointZombie", "BlackZombieNin", "GoodZombieNin", "DoublePointsNin", "NinSpecial", "SlowMoNin" };
		_zombieInstances = new GameObject[_zombieNames.Length];
		for(int i = 0; i < _zombieNames.Length; i++)
		{
			_zombieInstances[i] = Resources.Load("Prefabs/" + _zombieNames[i], typeof(GameObject)) as GameObject;
		}
		_fiveZombieInstance = Resources.Load("Prefabs/FiveZombie", typeof(GameObject)) as GameObject;

		_zombieParticle = Resources.Load("Prefabs/ZombieParticleEmmiter", typeof(GameObject)) as GameObject;
		_crossHair = Resources.Load ("Prefabs/Crosshair", typeof(GameObject)) as GameObject;

		_saveMeCanvas = Resources.Load("Prefabs/SaveMeCanvas", typeof(GameObject)) as GameObject;
		_scoreGUI = Resources.Load("Prefabs/ScoreGUI", typeof(GameObject)) as GameObject;

		_livesUI = GameObject.Find("LivesUI").GetComponent<Text>();

		_scoreUI = GameObject.Find("ScoreText").GetComponent<Text>();

		_zingsUI = GameObject.Find("HitsText").GetComponent<Text>();

		// Like the slider, this is found while still active and then hidden; Shoot shows it when
		// the clip is empty.
		_reloadShotText = GameObject.FindGameObjectWithTag("Reload");
		_reloadShotText.SetActive(false);
	}

	private void Start () 
	{	
		Resources.UnloadUnusedAssets();

		StartCoroutine("ZombieInstantiate");
	}

	/// <summary>
	/// Spawns one zombie at this object's position every 1.5 seconds of scaled time.
	/// Random.Range(0, 20) gives 0 to 19, so one wave in twenty spawns the five-zombie group
	/// instead and sets b_five. That ends this loop and makes Shoot ignore input, and spawning only
	/// resumes through another StartCoroutine call.
	/// </summary>
	private IEnumerator ZombieInstantiate()
	{
		while(!b_five)
		{
			yield return new WaitForSeconds(1.5f);

			if(Random.Range(0, 20) == 0)
			{
				b_five = true;
				Instantiate(_fiveZombieInstance, transform.position, Quaternion.identity);
			}
			else
			{
				Instantiate(_zombieInstances[Random.Range(0, _zombieInstances.Length)], transform.position, Quaternion.identity);
			}

			_miscSoundEffect.PlayOneShot(_vombieComing, 0.4f);
		}
	}

	private void Update () {

		LevelSwitch();

		_scoreUI.text = GameScore.ToString();
		_zingsUI.text = zings.ToString();
		_livesUI.text = lives.ToString();

		if(Input.touchCount == 1)
		{
			ScreenTouch();
		}
	}

	/// <summary>
	/// Moves a single flag one way along L0, L2, L3, L4, L6 and L7 as the score strictly passes
	/// each threshold. The checks run in order, so one jump can cross several: a score of 400 in
	/// one frame turns L0 off and L2 on then off, and leaves L3 on because 400 is not above 750.
	/// </summary>
	private void LevelSwitch()
	{
		if(b_L0Switch && GameScore > scoreL1)
		{
			b_L0Switch = false;
			b_L2Switch = true;
		}
		if(b_L2Switch && GameScore > scoreL2)
		{
			b_L2Switch = false;
			b_L3Switch = true;
		}
		if(b_L3Switch && GameScore > scoreL3)
		{
			b_L3Switch = false;
			b_L4Switch = true;
		}
		if(b_L4Switch && GameScore > scoreL4)
		{
			b_L4Switch = false;
			b_L6Switch = true;
		}
		if(b_L6Switch && GameScore > scoreL6)
		{
			b_L6Switch = false;
			b_L7Switch = true;
		}
		if(b_L7Switch && GameScore > scoreL7)
		{
			b_L7Switch = false;
		}
	}

	public void PauseButtonPress()
	{
		b_pauseButtonPress = true;
		// A time scale of 0 also freezes WaitForSeconds, so spawning and delayed sounds halt until
		// ShootEnable restores 1.
		Time.timeScale = 0f;
	}

	public void ShootEnable()
	{
		b_pauseButtonPress = false;
		Time.timeScale = 1.0f;
	}

	public void MouseHit()
	{
		Shoot(Input.mousePosition);
	}

	private void ScreenTouch()
	{
		Touch _touch = Input.GetTouch(0);

		if(_touch.phase == TouchPhase.Began)
		{
			Shoot(_touch.position);
		}
	}

	private void Shoot(Vector3 _screenPoint)
	{
		// No shot is spent while hits are disabled, the game is paused or the five-zombie group is
		// out.
		if(!b_hitEnable || b_pauseButtonPress || b_five)
		{
			return;
		}

		if(shots > 0)
		{
			// A shot is spent even on a miss: going from 2 to 1 hides bullet01, and from 1 to 0
			// hides bullet02.
			shots--;
			if(shots == 1)
			{
				bullet01.enabled = false;
			}
			else
			{
				bullet02.enabled = false;
			}

			Animator animCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>();

			_shootSFX.Play();
			animCamera.SetTrigger("CameraShake");

			Ray _ray = _cam.ScreenPointToRay(_screenPoint);
			if(Physics.Raycast(_ray, out hit))
			{
				NextStepAfterHit();
			}
		}
		else
		{
			// With an empty clip no ray is cast; only the dry sound plays and the reload slider
			// and text appear.
			_miscSoundEffect.PlayOneShot(_dryGun, 2.2f);
			Sliderfadein();

			_reloadShotText.SetActive(true);
		}
	}

	private void NextStepAfterHit()
	{
		zPosition = hit.point.z;
		zings++;

		string _zombieTag = hit.collider.gameObject.tag;
		// Stored in a field because GoodZombieHitEffect uses it after this method branches.
		_anim = hit.collider.gameObject.GetComponent<Animator>();

		// Good zombies take the penalty path and return early, so they get no score, particle or
		// fade animation.
		if(_zombieTag == "GoodZombie" || _zombieTag == "GoodZombieNin")
		{
			GameObject _badCrossHair = Resources.Load("Prefabs/CrosshairBad", typeof(GameObject)) as GameObject;
			Instantiate(_badCrossHair, hit.point, Quaternion.identity);
			GoodZombieHitEffect();
			return;
		}

		Instantiate(_crossHair, hit.point, Quaternion.identity);
		Instantiate(_zombieParticle, hit.transform.position, Quaternion.identity);

		if(_zombieTag == "NinSpecial")
		{
			lives++;
			_miscSoundEffect.PlayOneShot(_livesSound, 0.8f);
		}
		else if(_zombieTag == "SlowMoNin")
		{
			StartCoroutine("SuperTime");
		}
		else
		{
			HitScoring(_zombieTag == "DoublePointZombie" || _zombieTag == "DoublePointsNin");
		}

		_anim.SetBool("FadeIn", true);
		_anim.SetBool("Blink", true);
	}

	private void HitScoring(bool b_doublePoints)
	{
		if(b_superTime)
		{
			if(b_doublePoints) Score.DoubleSuperTiming(); else Score.SuperTiming();
			_random = _thirty;
		}
		else if(zPosition > 150f)
		{
			if(b_doublePoints) Score.DoublePerfectScoring(); else Score.PerfectScoring();
			_random = _thirty;
		}
		else if(zPosition > 120f)
		{
			if(b_doublePoints) Score.DoubleImpressiveScoring(); else Score.ImpressiveScoring();
			_random = _twenty;
		}
		else if(zPosition > 90f)
		{
			if(b_doublePoints) Score.DoubleNiceScoring(); else Score.NiceScoring();
			_random = _ten;
		}
		else if(zPosition > 60f)
		{
			if(b_doublePoints) Score.DoubleNearMedScoring(); else Score.NearMedScoring();
			_random = _two;
		}
		else
		{
			if(b_doublePoints) Score.DoubleNearScoring(); else Score.NearScoring();
			_random = _one;
		}

		// The chosen clip stays in _random, so a second hit within 0.06 seconds replaces it before
		// this coroutine plays it.
		StartCoroutine("PlayNormalHitAudio");
	}

	private IEnumerator PlayNormalHitAudio()
	{
		yield return new WaitForSeconds(0.06f);

		_miscSoundEffect.PlayOneShot(_random, 0.2f);

		yield return new WaitForSeconds(0.2f);

		_miscSoundEffect.PlayOneShot(_poofSound, 0.2f);
	}

	/// <summary>
	/// Halves the time scale. WaitForSeconds counts scaled time, so the 2.5-second wait lasts about
	/// 5 real seconds, and b_superTime covers the same span.
	/// </summary>
	private IEnumerator SuperTime()
	{
		b_superTime = true;
		Time.timeScale = 0.5f;
		_miscSoundEffect.PlayOneShot(_superTimeSound, 0.8f);

		yield return new WaitForSeconds(2.5f);

		Time.timeScale = 1.0f;
		b_superTime = false;
	}

	private IEnumerator PlayTwiceHitAudio()
	{
		yield return new WaitForSeconds(0.12f);

		_miscSoundEffect.PlayOneShot(_goodVombieHit, 0.9f);
	}

	private void GoodZombieHitEffect()
	{
		_anim.speed = 0.5f;

		// The hit clip waits 0.12 seconds, so it plays after the Stop below.
		StartCoroutine("PlayTwiceHitAudio");
		_miscSoundEffect.Stop();

		GameObject _badCrossHitEffect = Resources.Load ("Prefabs/DoubleHitParticle", typeof(GameObject)) as GameObject;
		Instantiate(_badCrossHitEffect, hit.transform.position, Quaternion.identity);

		lives--;
		Score.DeductScore();

		_anim.SetBool("GoodZombieHit", true);

		// Lives starts at 2, so the second good-zombie hit ends the game unless a NinSpecial hit
		// added a life.
		if(lives < 1)
		{
			GameOver();
		}
	}

	private void GameOver()
	{
		b_hitEnable = false;
		StopCoroutine("ZombieInstantiate");

		// Only one continue per game: the first call shows the save-me canvas and sets b_saveMe,
		// and the second goes straight to the final screen.
		if(b_saveMe)
		{
			FinalGameOver();
		}
		else
		{
			b_saveMe = true;
			Instantiate(_saveMeCanvas, _saveMeCanvas.transform.position, Quaternion.identity);
		}
	}

	public void ContinueGame()
	{
		lives = 1;
		Destroy(GameObject.Find("SaveMeCanvas(Clone)"));

		b_hitEnable = true;
		StartCoroutine("ZombieInstantiate");
	}

	public void FinalGameOver()
	{
		b_hitEnable = false;
		StopCoroutine("ZombieInstantiate");

		// GetInt gives 0 when no best score is saved yet, so any positive first score is stored.
		int _bestScore = PlayerPrefs.GetInt("BestScore");
		if(GameScore > _bestScore)
		{
			_bestScore = GameScore;
			PlayerPrefs.SetInt("BestScore", _bestScore);
			b_bestScoreSwitch = true;
			_miscSoundEffect.PlayOneShot(_bestScoreSound, 1f);
		}
		PlayerPrefs.SetInt("firstScore", 1);
		PlayerPrefs.Save();

		Instantiate(_scoreGUI, _scoreGUI.transform.position, Quaternion.identity);
		GameObject.Find("FinalScore").GetComponent<Text>().text = GameScore.ToString();
		GameObject.Find("BestScore").GetComponent<Text>().text = _bestScore.ToString();
	}

	public void ReloadShots()
	{
		// Does nothing when the clip is full. ReloadShotsSound runs before shots is reset because
		// it checks for a non-full clip; reversing the order would silence the sound, which only
		// plays when the clip was empty.
		if(shots != 2)
		{
			if(shots <1)
			{
				ReloadShotsSound();
			}
			
			shots = 2;
			StartCoroutine("BulletEnabler");
		}
	}

	public void ReloadShotsSound()
	{
		if(shots != 2)
		{
			StartCoroutine("ReloadSound");
		}
	}

	public void SliderReloadShots()
	{
		if(shots != 2)
		{
			// Unlike ReloadShots, the slider path plays the sound whenever the clip was not full,
			// with shorter delays (0.1 and 0.15 seconds rather than 0.25 and 0.35).
			shots = 2;
			
			StartCoroutine("ReloadSoundSlider");
			StartCoroutine("BulletEnablerSlider");
		}
	}

	private IEnumerator BulletEnablerSlider()
	{
		yield return new WaitForSeconds(0.15f);
		
		bullet01.enabled = true;
		bullet02.enabled = true;
	}

	private IEnumerator BulletEnabler()
	{
		yield return new WaitForSeconds(0.35f);
		
		bullet01.enabled = true;
		bullet02.enabled = true;
	}

	private IEnumerator ReloadSoundSlider()
	{
		yield return new WaitForSeconds(0.1f);
		
		_miscSoundEffect.PlayOneShot(_reload, 0.75f);
	}

	private IEnumerator ReloadSound()
	{
		yield return new WaitForSeconds(0.25f);
		
		_miscSoundEffect.PlayOneShot(_reload, 0.75f);
	}

	public void Sliderfadein()
	{
		// The handle must be active first, because the SliderHandle lookup below finds active
		// objects only.
		_sliderHandle.SetActive(true);
		Animator _sliderHandleAnim = GameObject.FindGameObjectWithTag("SliderHandle").GetComponent<Animator>();
		_sliderHandleAnim.SetBool("FadeInAndOut", true);
	}

	public void SliderfadeOut()
	{
		StartCoroutine("SliderFadeOutCoroutine");
	}

	private IEnumerator SliderFadeOutCoroutine()
	{
		yield return new WaitForSeconds(0.25f);
		
		// Both lookups run before the handle is hidden, since inactive objects cannot be found by
		// tag. Clearing b_pauseButtonPress lets Shoot accept input again without touching the time
		// scale.
		Scrollbar _sliderScrollBar = GameObject.FindGameObjectWithTag("SliderHandles").GetComponent<Scrollbar>();
		_sliderScrollBar.value = 0f;
		b_pauseButtonPress = false;
		
		Animator _sliderHandleAnim = GameObject.FindGameObjectWithTag("SliderHandle").GetComponent<Animator>();
		_sliderHandleAnim.SetBool("FadeInAndOut", false);
		_sliderHandle.SetActive(false);
		_reloadShotText.SetActive(false);
	}
}
