/*
 * Runs the scripted shooting tutorial, in which spawned zombies walk in, freeze, and wait for a
 * single touch that is raycast from the camera. Awake applies the stored screen resolution and
 * caches prefabs and UI, then Start launches a chain of coroutines: bad zombies through
 * ZombieInstantiate, one good zombie through GoodZombieInstantiate, and a final bad zombie through
 * ZombieInstantiateBullets with the gun emptied so the player must reload. Update passes taps to
 * ScreenTouch while b_hitEnable is set, and NextStepAfterHit picks GeneralEffect or
 * GoodZombieHitEffect. The fields hit, b_goodZombieHit, shots and z_chances carry state from one
 * step to the next.
 */
using UnityEngine;
using System.Collections; 
using UnityEngine.UI;
using UnityEngine.SceneManagement;
 
public class GameController_tut : MonoBehaviour {

	private Camera _cam;

	/// <summary>
	/// Result of the latest raycast. CrossHairInstantiate, GeneralEffect and GoodZombieHitEffect
	/// read it after NextStepAfterHit, and the delayed crosshair reads it 0.15s later, so a newer
	/// hit in between moves that crosshair.
	/// </summary>
	private RaycastHit hit = new RaycastHit();

	private GameObject _badZombieInstance;

	private GameObject _zombieParticle;

	private GameObject _crossHair;

	private GameObject _goodZombieInstance;

	private Vector3 pointHit = new Vector3();
	
	private float hitPoint;

	private int gameScore;

	private bool b_tapMouse;

	private bool b_rayHit;

	/// <summary>
	/// This is a phase flag rather than a test of the collider. It is raised when the good zombie
	/// spawns, so any hit in that window takes the wrong-shot path.
	/// </summary>
	public bool b_goodZombieHit;

	private bool b_doubleHit;

	private bool b_normalZombieHit;

	private bool b_return;

	public Image bullet01;
	
	public Image bullet02;

	private GameObject _theFinger;

	private GameObject _correctIcon;

	private GameObject _wrongIcon;

	public AudioSource _miscSoundEffect;

	public AudioSource _shootSFX;

	public AudioSource _windSound;

	public AudioSource _bgSounds;

	public AudioClip _one;

	public AudioClip _two;

	public AudioClip _ten;

	public AudioClip _twenty;

	public AudioClip _thirty;

	private AudioClip _random;

	public AudioClip _vombieComing;

	public AudioClip _dryGun;

	public AudioClip _reload;

	public AudioClip _shot;

	public AudioClip _vombieMiss;

	public AudioClip _shimmer;

	public AudioClip _goodVombieHit;

	public AudioClip _blackVombieHit;

	public AudioClip _poofSound;

	public AudioClip _specialVombieHit;

	public AudioClip _livesSound;

	public AudioClip _ninVombieJump;

	public AudioClip _superTimeSound;

	public AudioClip _mysteryHit;

	public AudioClip _bestScoreSound;

	public AudioClip _rainSfx;

	public AudioClip _click;

	public bool b_hitEnable;

	public bool b_pauseButtonPress;

    private bool b_endTutorial;
	
	private GameObject _reloadShotText;

	/// <summary>
	/// Counts zombies spawned by ZombieInstantiate. GeneralEffect keeps spawning bad zombies while
	/// it is below 2.
	/// </summary>
	private int z_chances;

	private GameObject[] _duplicateHit = new GameObject[0];

	private float zPosition = 100f;

	/// <summary>
	/// The shown code changes this only in ZombieInstantiateBullets, which sets 0, and in the
	/// reload methods, which set 2. The dry-gun branch is therefore reached only after that step.
	/// </summary>
	private int shots = 2;

	public float Zposition 
	{
		get{
			return zPosition;
		}
		set{
			zPosition = value;
		}
	}

	private int lives = 2;

	private int scoreL1 = 70;

	private Animator _anim = new Animator();

	private Animator _zombieControl;

	private GameObject _sliderHandle;

	private GameObject _playGameScreen;
	
	private GameObject _livesUI;

	private GameObject _scoreUI;

	private GameObject _zingsUI;

	/// <summary>
	/// Starts true, so the first frame with a single touch fires even if it is not in its Began
	/// phase.
	/// </summary>
	private bool b_tapScreen = true;
	
	private void Awake()
	{	
		// On the first launch, when the preference reads 0, CheckRes computes and stores the
		// scaled resolution. Later launches reuse the stored values.
		if(PlayerPrefs.GetInt("firstsScores") == 0)
		{
			CheckRes();
			PlayerPrefs.SetInt("firstsScores", 1);
		}

		int newScreenH = PlayerPrefs.GetInt("sH");
		int newScreenW = PlayerPrefs.GetInt("sW");
		Screen.SetResolution(newScreenW, newScreenH, true);
		
		// GameObject.Find and FindGameObjectWithTag only return active objects, so each object is
		// cached before it is hidden. Later SetActive(true) calls depend on these references.
		_sliderHandle = GameObject.FindGameObjectWithTag("SliderHandles");
		_sliderHandle.SetActive(false);
		
		_cam = GameObject.FindGameObjectWithTag("Perspective_Cam").GetComponent<Camera>();
		
		_badZombieInstance = Resources.Load("Prefabs/BadZombie_tut", typeof(GameObject)) as GameObject;
		
		_zombieParticle = Resources.Load("Prefabs/ZombieParticleEmmiter", typeof(GameObject)) as GameObject;
		_crossHair = Resources.Load ("Prefabs/Crosshair", typeof(GameObject)) as GameObject;
		
		_goodZombieInstance = Resources.Load ("Prefabs/GoodZombie_tut", typeof(GameObject)) as GameObject;
		
		_livesUI = GameObject.Find("LivesUI");

		_scoreUI = GameObject.Find("ScoreText");

		_zingsUI = GameObject.Find("HitsText");

		_playGameScreen = GameObject.Find("HelpGUI");

		_correctIcon = GameObject.Find("CorrectIcon");
		
		_wrongIcon = GameObject.Find("WrongIcon");
		
		_reloadShotText = GameObject.FindGameObjectWithTag("Reload");
		_reloadShotText.SetActive(false);

		_playGameScreen.SetActive(false);

		_livesUI.SetActive(false);

		_scoreUI.SetActive(false);

		_zingsUI.SetActive(false);
	}

	void CheckRes()
	{
		// Scales both screen dimensions by a factor that depends on the height band. For example,
		// 1920 x 1080 divided by 1.3 gives 1477 x 831. A height of exactly 2000, or any height
		// from 1000 to 2000 other than 1920 and 1280, uses 1.2.
		int screenHeight = Screen.height;

		if(screenHeight > 2000)
		{
			int height = Mathf.RoundToInt(Screen.height / 1.15f);
			int width = Mathf.RoundToInt(Screen.width / 1.15f);
			PlayerPrefs.SetInt("sH", height);
			PlayerPrefs.SetInt("sW", width);
		}
		else if(screenHeight == 1920)
		{
			int height = Mathf.RoundToInt(Screen.height / 1.3f);
			int width = Mathf.RoundToInt(Screen.width / 1.3f);
			PlayerPrefs.SetInt("sH", height);
			PlayerPrefs.SetInt("sW", width);
		}
		else if(screenHeight == 1280)
		{
			int height = Mathf.RoundToInt(Screen.height / 1.325f);
			int width = Mathf.RoundToInt(Screen.width / 1.325f);
			PlayerPrefs.SetInt("sH", height);
			PlayerPrefs.SetInt("sW", width);
		}
		else if(screenHeight < 1000)
		{
			int height = Mathf.RoundToInt(Screen.height / 1.15f);
			int width = Mathf.RoundToInt(Screen.width / 1.15f);
			PlayerPrefs.SetInt("sH", height);
			PlayerPrefs.SetInt("sW", width);
		}
		else
		{
			int height = Mathf.RoundToInt(Screen.height / 1.2f);
			int width = Mathf.RoundToInt(Screen.width / 1.2f);
			PlayerPrefs.SetInt("sH", height);
			PlayerPrefs.SetInt("sW", width);
		}

	}

	private void Start () 
	{	
		Resources.UnloadUnusedAssets();

		_correctIcon.SetActive(false);
		_wrongIcon.SetActive(false);
		StartCoroutine("ZombieInstantiate");
	}

	private IEnumerator ZombieInstantiate()
	{
		yield return new WaitForSeconds(1.5f);
		
		_correctIcon.SetActive(false);
		_wrongIcon.SetActive(false);
		// After the first spawn this is 1, so GeneralEffect spawns one more bad zombie. After the
		// second spawn it is 2, and the good zombie follows.
		z_chances++;
		
		Instantiate(_badZombieInstance, transform.position, Quaternion.identity);
		
		_miscSoundEffect.PlayOneShot(_vombieComing, 0.4f);
		
		_theFinger = GameObject.FindGameObjectWithTag("TheFinger");
        _theFinger.SetActive(false);
		
		_zombieControl = GameObject.FindGameObjectWithTag("TheBadZombie").GetComponent<Animator>();
		
		yield return new WaitForSeconds(2.5f);
		
		// Freezing the animator holds the zombie in place until it is shot. GeneralEffect resumes
		// it at speed 1.
		_zombieControl.speed = 0f;

		b_hitEnable = true;
		
		_theFinger.SetActive(true);
		
		yield return new WaitForSeconds(0.02f);
	}

	private IEnumerator ZombieInstantiateBullets()
	{
		b_goodZombieHit = false;
		
		yield return new WaitForSeconds(1.5f);
		
		// Emptying the gun here makes the first shot at this zombie play the dry-gun sound and
		// show the reload slider instead of raycasting.
		shots = 0;
		bullet01.enabled = false;
		bullet02.enabled = false;
		
		_correctIcon.SetActive(false);
		_wrongIcon.SetActive(false);
		
		Instantiate(_badZombieInstance, transform.position, Quaternion.identity);
		
		_miscSoundEffect.PlayOneShot(_vombieComing, 0.4f);
		
		_theFinger = GameObject.FindGameObjectWithTag("TheFinger");
        _theFinger.SetActive(false);
		
		_zombieControl = GameObject.FindGameObjectWithTag("TheBadZombie").GetComponent<Animator>();
		
		yield return new WaitForSeconds(2.5f);
		
		_zombieControl.speed = 0f;

		b_hitEnable = true;
		
		_theFinger.SetActive(true);

        // Once this is set, the next GeneralEffect runs EndingTutorial instead of spawning another
        // zombie.
        b_endTutorial = true;
	}

	private IEnumerator GoodZombieInstantiate()
	{
		yield return new WaitForSeconds(1.5f);
		
		_correctIcon.SetActive(false);
		_wrongIcon.SetActive(false);

		Instantiate(_goodZombieInstance, transform.position, Quaternion.identity);
		
		_miscSoundEffect.PlayOneShot(_vombieComing, 0.4f);
		
		_theFinger = GameObject.FindGameObjectWithTag("TheFinger");
        _theFinger.SetActive(false);
		
		_zombieControl = GameObject.FindGameObjectWithTag("TheGoodZombie").GetComponent<Animator>();

		// Raised before hits are enabled, so every shot in this step counts as hitting the good
		// zombie.
		b_goodZombieHit = true;
		
		yield return new WaitForSeconds(2.5f);
		
		_zombieControl.speed = 0f;

		b_hitEnable = true;
		
		_theFinger.SetActive(true);

		// The player has 2.2s to hold fire. The zombie then walks on at 0.75 speed.
		yield return new WaitForSeconds(2.2f);
		_zombieControl.speed = 0.75f;

		yield return new WaitForSeconds(1.5f);
		
		b_hitEnable = false;
		// The tutorial moves on after the timeout whether or not the player fired.
		StartCoroutine("ZombieInstantiateBullets");
		
		yield return new WaitForSeconds(0.02f);
	}

	private void Update () {

		if(b_hitEnable)
		{
			if(!b_pauseButtonPress)
			{
				CheckHit();
			}
		}
	}

	public void PauseButtonPress()
	{
		b_pauseButtonPress = true;
	}

	public void ShootEnable()
	{
		b_pauseButtonPress = false;
	}

	private void CheckHit()
	{
		// Only exactly one touch is handled; frames with multiple touches are ignored.
		if(Input.touchCount == 1)
		{
			ScreenTouch();
		}
	}

	/// <summary>
	/// Same flow as ScreenTouch but aimed at the mouse position. It does not check b_hitEnable or
	/// the pause flag itself.
	/// </summary>
	public void MouseHit()
	{
		if(shots > 0)
		{
			Animator animCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>();
			
			_shootSFX.Play();
			animCamera.SetTrigger("CameraShake");
			
			Ray _ray = _cam.ScreenPointToRay(Input.mousePosition);
			b_rayHit = Physics.Raycast(_ray, out hit);
		}
		else
		{
			_miscSoundEffect.PlayOneShot(_dryGun, 2.2f);
			Sliderfadein();
			
			b_rayHit = false;
			_reloadShotText.SetActive(true);
		}
		
		if(b_rayHit)
		{
			NextStepAfterHit();
		}
		
		_anim = new Animator();
		
		b_tapMouse = false;
	}
	private void ScreenTouch()
	{
		Touch _touch = Input.GetTouch(0);
		// Cleared every frame, so only a shot fired in this frame can reach NextStepAfterHit.
		b_rayHit = false;
		
		if(_touch.phase == TouchPhase.Began)
		{
			b_tapScreen = true;
		}
		
		if(b_tapScreen)
		{
			// Consuming the flag limits each touch to one shot; a new Began phase is needed to
			// fire again.
			b_tapScreen = false;
			
			if(shots > 0)
			{
				Animator animCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>();
				
				_shootSFX.Play();
				animCamera.SetTrigger("CameraShake");
				
				Ray _ray = _cam.ScreenPointToRay(_touch.position);
				b_rayHit = Physics.Raycast(_ray, out hit);
			}
			else
			{
				_miscSoundEffect.PlayOneShot(_dryGun, 2.2f);
				Sliderfadein();
				
				b_rayHit = false;
				_reloadShotText.SetActive(true);
			}
		}
		
		if(b_rayHit)
		{
			NextStepAfterHit();
		}
		
		_anim = new Animator();
		
		b_tapMouse = false;
	}

	
	private void NextStepAfterHit()
	{
		b_return = false;
		pointHit = hit.point;
		
		hitPoint = hit.point.z;
		zPosition = hit.point.z;
		
		// The branch follows the phase flag, not the tag of the collider that was hit.
		if(b_goodZombieHit)
		{	
			GameObject _badCrossHair = Resources.Load("Prefabs/CrosshairBad", typeof(GameObject)) as GameObject;
			Instantiate(_badCrossHair, hit.point, Quaternion.identity);
		}
		else
		{
			Instantiate(_crossHair, hit.point, Quaternion.identity);
			// A second crosshair is placed at the same point 0.15s later.
			StartCoroutine("CrossHairInstantiate");
		}
		
		if(!b_goodZombieHit && !b_return)
		{
			GeneralEffect();
		}
		else if(b_goodZombieHit)
		{
			GoodZombieHitEffect();
		}
	}

	private IEnumerator CrossHairInstantiate()
	{
		yield return new WaitForSeconds(0.15f);
		
		Instantiate(_crossHair, hit.point, Quaternion.identity);
	}

	public void ReloadShots()
	{
		// ReloadShotsSound itself checks shots != 2, so it must run before shots is refilled, or
		// no sound plays. The reload sound only plays when the gun was empty, not on a partial
		// reload.
		if(shots != 2)
		{
			if(shots <1)
			{
				ReloadShotsSound();
			}
			
			shots = 2;
			// The bullet icons reappear after 0.35s. SliderReloadShots uses shorter delays of 0.1s
			// for the sound and 0.15s for the icons.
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
		// The handle is activated before the lookup because FindGameObjectWithTag cannot find
		// inactive objects.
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
		
		// Resets the scrollbar to 0 and clears the pause flag, so Update resumes shooting. The
		// handle animator is found before the handle is deactivated.
		Scrollbar _sliderScrollBar = GameObject.FindGameObjectWithTag("SliderHandles").GetComponent<Scrollbar>();
		_sliderScrollBar.value = 0f;
		b_pauseButtonPress = false;
		
		Animator _sliderHandleAnim = GameObject.FindGameObjectWithTag("SliderHandle").GetComponent<Animator>();
		_sliderHandleAnim.SetBool("FadeInAndOut", false);
		_sliderHandle.SetActive(false);
		_reloadShotText.SetActive(false);
	}
	
	private void GeneralEffect()
	{
		b_normalZombieHit = true;
		// Resumes the frozen zombie and disables shooting until the next spawn coroutine
		// re-enables it.
		_zombieControl.speed = 1f;
		
		b_hitEnable = false;
		
		_anim = hit.collider.gameObject.GetComponent<Animator>();
		Instantiate(_zombieParticle, hit.transform.position, Quaternion.identity);
		_theFinger.SetActive(false);
		
		_correctIcon.SetActive(true);
		
		// Example: the first hit (z_chances 1) spawns a bad zombie, and the second hit (z_chances
		// 2) spawns the good zombie. The hit after ZombieInstantiateBullets has b_endTutorial set
		// and ends the tutorial.
		if(z_chances < 2)
		{
			StartCoroutine("ZombieInstantiate");
		}
		else if(!b_endTutorial)
		{
			StartCoroutine("GoodZombieInstantiate");
		}
		else if(b_endTutorial)
		{
			StartCoroutine("EndingTutorial");
			_correctIcon.SetActive(false);
		}
		
		StartCoroutine("PlayNormalHitAudioNear");
		
		_anim.SetBool("FadeIn", true);
		_anim.SetBool("Blink", true);
	}
	
	private IEnumerator PlayNormalHitAudioNear()
	{
		// The first sound plays 0.06s after the hit and the poof sound at 0.26s.
		yield return new WaitForSeconds(0.06f);
		
		_miscSoundEffect.PlayOneShot(_two, 0.2f);
		
		yield return new WaitForSeconds(0.2f);
		
		_miscSoundEffect.PlayOneShot(_poofSound, 0.2f);
	}

    private IEnumerator EndingTutorial()
    {
        // The lives, score, hits and help UI appear at 2.5s, 4.5s, 6.5s and 8.5s after the final
        // hit.
        yield return new WaitForSeconds(2.5f);
		
		_livesUI.SetActive(true);
		
		yield return new WaitForSeconds(2f);

		_scoreUI.SetActive(true);
		
		yield return new WaitForSeconds(2f);
		
		_zingsUI.SetActive(true);

		yield return new WaitForSeconds(2f);
		
		_playGameScreen.SetActive(true);
    }

	private IEnumerator PlayTwiceHitAudio()
	{
		yield return new WaitForSeconds(0.12f);
		
		_miscSoundEffect.PlayOneShot(_goodVombieHit, 0.9f);
	}

	private void CheckGoodZombieHit()
	{
		// Raises b_goodZombieHit when the collider that was hit is tagged TheGoodZombie.
		if(hit.collider.gameObject.tag == "TheGoodZombie")
		{
			b_goodZombieHit = true;
		}
	}
	
	private void GoodZombieHitEffect()
	{
		_zombieControl.speed = 0.5f;
		
		StartCoroutine("PlayTwiceHitAudio");
		// Stops any sound on the misc source before the good-zombie hit sound plays 0.12s later.
		_miscSoundEffect.Stop();
		
		GameObject _badCrossHitEffect = Resources.Load ("Prefabs/DoubleHitParticle", typeof(GameObject)) as GameObject;
		Instantiate(_badCrossHitEffect, hit.transform.position, Quaternion.identity);
		
		_theFinger.SetActive(false);
		
		_wrongIcon.SetActive(true);
		// lives starts at 2, so a single wrong shot leaves 1.
		lives--;
		
		_anim = hit.collider.gameObject.GetComponent<Animator>();
		_anim.SetBool("GoodZombieHit", true);
		
		// Both flags drop so no further shots register. GoodZombieInstantiate still runs its
		// timeline and starts ZombieInstantiateBullets.
		b_goodZombieHit = false;
		b_hitEnable = false;
	}

    /// <summary>
    /// Loads the main game scene; RestartTutorial below reloads the tutorial scene from the start.
    /// </summary>
    public void StartGame()
    {
        SceneManager.LoadScene("PlayGame");
    }

    public void RestartTutorial()
    {
        SceneManager.LoadScene("Tutorial");
    }
}
