/*
 * Runs a bonus event while its object exists. Awake turns on the camera glow and a background
 * change, and Start awards the mystery score, logs an analytics event and spawns the hit text.
 * Each frame, mouse or single-touch input is raycast from the perspective camera; any object hit
 * gets its Animator's normal flag set and a sound played, and the hit point is kept for
 * FiveZombieScore. ObjectDestroyEvent undoes the visual flags, clears b_five and restarts zombie
 * spawning before destroying this object.
 */
using UnityEngine;

public class FiveZombieControl : MonoBehaviour {
	
	private Camera _cam;
	private bool b_rayHit;
	
	RaycastHit hit = new RaycastHit();
	
	private GameObject _mysteryHitText;
	private GameController _gameController;
	private Animator _anim;
	private Animator _bgAnim;
	private Animator _camGlowAnim;
	private Vector3 hitPoint;
	private bool b_tapScreen;
	
	public AudioClip _poofSound;
	private AudioSource _sfx;
	
	public Vector3 HitPoint {
		get { return hitPoint; }
		set { hitPoint = value;}
	}
	
	void Awake () {
		_camGlowAnim = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Animator>();
		_cam = GameObject.FindGameObjectWithTag("Perspective_Cam").GetComponent<Camera>();
		_gameController = GameObject.Find("GameController").GetComponent<GameController>();
		_mysteryHitText = Resources.Load("Prefabs/MysteryHit", typeof(GameObject)) as GameObject;
		_bgAnim = GameObject.Find("BG").GetComponent<Animator>();
		_camGlowAnim.SetBool("MysteriousGlow", true);
		_bgAnim.SetBool("NewBg", true);
		_sfx = GetComponent<AudioSource>();
		
		
	}
	
	void Start () {
		Score.MysteryScoring();
		Analytics.FlurryAndroid.LogEvent("Mystery Hit!");
		Instantiate(_mysteryHitText, _mysteryHitText.transform.position, Quaternion.identity);
	}
	
	void ObjectDestroyEvent () {
	
		_bgAnim.SetBool("NewBg", false);
		_camGlowAnim.SetBool("MysteriousGlow", false);
		_gameController.b_five = false;
		// The coroutine runs on the GameController, so it keeps running after this object is
		// destroyed on the next line.
		_gameController.StartCoroutine("ZombieInstantiate");
		Destroy(gameObject);
		
		
	}
	
	
	
	void Update () {
		
		// GetButton is true on every frame the button is held, so a held click raycasts and
		// replays the sound repeatedly.
		if (Input.GetButton("Fire1")) {
			MouseHit ();
		}
		
		if (Input.touchCount == 1) {
			ScreenTouch();
		}
	}
	
	void MouseHit () {
		
		Ray ray = _cam.ScreenPointToRay(Input.mousePosition);
		b_rayHit = Physics.Raycast(ray, out hit);
		// Updated even when nothing is hit; FiveZombieScore reads it through HitPoint.
		hitPoint = hit.point;
		if (b_rayHit) {
			_sfx.Play();
		_anim = hit.collider.gameObject.GetComponent<Animator>();
		_anim.SetBool("normal", true);
		}
		
		
	}
	
	void ScreenTouch () {
		
	Touch touch = Input.GetTouch(0);
	if (touch.phase == TouchPhase.Began) {
		// This flag is never reset, so after the first touch begins, every later frame with
		// exactly one touch raycasts.
		b_tapScreen = true;
	}
	if (b_tapScreen) {
		Ray ray = _cam.ScreenPointToRay(touch.position);
		b_rayHit = Physics.Raycast(ray, out hit);
		hitPoint = hit.point;
		if (b_rayHit) {
			_sfx.Play();
		_anim = hit.collider.gameObject.GetComponent<Animator>();
		_anim.SetBool("normal", true);
		}
		
		
	}
	}
}
