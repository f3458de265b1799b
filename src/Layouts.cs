/*
 * Builds the scenes and prefabs in code for the host. Register maps three scene names to builder
 * methods and stores each prefab under the Resources path that GameController and other scripts
 * load. The scene builders create the named and tagged objects those scripts look up in Awake, and
 * Inspector fills a script's public audio and image fields by reflection. Register has to run
 * before a scene loads.
 */
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Layouts
{
	/// <summary>
	/// Zombies and the controller sit at z 200. A ray from the perspective camera, left at the
	/// origin, meets a zombie box 4 deep at z 198, above the 150 that HitScoring needs for its
	/// farthest tier.
	/// </summary>
	static Vector3 spawnPoint = new Vector3(0, 0, 200);

	public static void Register()
	{
		Engine.Layout("MainMenu", MainMenuScene);
		Engine.Layout("Tutorial", TutorialScene);
		Engine.Layout("PlayGame", PlayGameScene);

		// Tutorial zombies use their own tags, and each gets a Finger child tagged TheFinger.
		GameObject _badZombie = Zombie("BadZombie_tut", "TheBadZombie");
		_badZombie.AddComponent<ObjectDestroy>();
		Finger(_badZombie);
		Engine.Asset("Prefabs/BadZombie_tut", _badZombie);
		GameObject _goodZombie = Zombie("GoodZombie_tut", "TheGoodZombie");
		_goodZombie.AddComponent<GoodZombieControl_tut>();
		Finger(_goodZombie);
		Engine.Asset("Prefabs/GoodZombie_tut", _goodZombie);

		Engine.Asset("Prefabs/Crosshair", Effect<SelfDestroy>("Crosshair"));
		Engine.Asset("Prefabs/CrosshairBad", Effect<SelfDestroy>("CrosshairBad"));
		Engine.Asset("Prefabs/ZombieParticleEmmiter", Effect<ParticleDestroy>("ZombieParticleEmmiter"));
		Engine.Asset("Prefabs/DoubleHitParticle", Effect<ParticleDestroy>("DoubleHitParticle"));

		Engine.Asset("Prefabs/BlackZombie", Zombie<BlackZombieControl>("BlackZombie"));
		Engine.Asset("Prefabs/GoodZombie", Zombie<GoodZombieControl>("GoodZombie"));
		GameObject _doublePointZombie = Zombie<DoublePointZombieControl>("DoublePointZombie");
		// The blinker effect is held by the zombie's field and is also registered on its own as a
		// prefab.
		_doublePointZombie.GetComponent<DoublePointZombieControl>().blinker = Effect<SelfDestroy>("Blinker");
		Engine.Asset("Prefabs/Blinker", _doublePointZombie.GetComponent<DoublePointZombieControl>().blinker);
		Engine.Asset("Prefabs/DoublePointZombie", _doublePointZombie);
		Engine.Asset("Prefabs/BlackZombieNin", Zombie<BlackZombieNinControl>("BlackZombieNin"));
		Engine.Asset("Prefabs/GoodZombieNin", Zombie<GoodZombieNinControl>("GoodZombieNin"));
		Engine.Asset("Prefabs/DoublePointsNin", Zombie<DoublePointsNinZombieControl>("DoublePointsNin"));
		Engine.Asset("Prefabs/NinSpecial", Zombie<NinSpecialZombieControl>("NinSpecial"));
		Engine.Asset("Prefabs/SlowMoNin", Zombie<SlowMoNinControl>("SlowMoNin"));

		GameObject _fiveZombie = Item("FiveZombie");
		_fiveZombie.transform.position = spawnPoint;
		Audio(_fiveZombie, "FiveZombieHit");
		Inspector(_fiveZombie.AddComponent<FiveZombieControl>());
		// The children sit 30 apart along x: i * 30 - 90 gives -60, -30, 0, 30 and 60, all at
		// depth 200, each with its own collider and FiveZombieScore.
		for(int i = 1; i <= 5; i++)
		{
			GameObject _part = Zombie("FiveZombie" + i, "Untagged");
			_part.transform.position = spawnPoint + new Vector3(i * 30 - 90, 0, 0);
			_part.transform.parent = _fiveZombie.transform;
			_part.AddComponent<FiveZombieScore>();
		}
		Engine.Asset("Prefabs/FiveZombie", _fiveZombie);
		GameObject _mysteryHit = Effect<MysteryHitDestroy>("MysteryHit");
		_mysteryHit.transform.position = new Vector3(0, 20, 100);
		Engine.Asset("Prefabs/MysteryHit", _mysteryHit);
		Engine.Asset("Prefabs/FiveZombieScore+2", Effect<SelfDestroy>("FiveZombieScore+2"));

		// The canvas name matters: its clone is named SaveMeCanvas(Clone), the name ContinueGame
		// destroys.
		GameObject _saveMeCanvas = Item("SaveMeCanvas");
		Item("WatchAd", "Untagged", _saveMeCanvas).AddComponent<SaveMeAds>();
		Item("Error", "Error", _saveMeCanvas);
		Item("Skip", "Skip", _saveMeCanvas);
		Engine.Asset("Prefabs/SaveMeCanvas", _saveMeCanvas);

		// FinalScore and BestScore are the Text children that FinalGameOver fills after
		// instantiating this prefab.
		GameObject _scoreGUI = Item("ScoreGUI", "ScoreGUI");
		Audio(_scoreGUI, "ScoreScreen");
		Item("FinalScore", "Untagged", _scoreGUI).AddComponent<Text>();
		Item("BestScore", "Untagged", _scoreGUI).AddComponent<Text>();
		GameObject _scoreGuiPrefs = Item("ScoreGuiPrefs", "Untagged", _scoreGUI);
		_scoreGuiPrefs.AddComponent<Animator>();
		_scoreGuiPrefs.AddComponent<ScoreGuiPrefs>();
		SoundsMenu(_scoreGUI);
		Audio(Item("Audio", "Untagged", _scoreGUI), "Reward");
		Item("Replay", "Untagged", _scoreGUI).AddComponent<PlayScript>();
		Item("Menu", "Untagged", _scoreGUI).AddComponent<GotoMenu>();
		GameObject _rewards = Item("Rewards", "Untagged", _scoreGUI);
		_rewards.AddComponent<Animator>();
		_rewards.AddComponent<RewardsSelfDestroy>();
		Engine.Asset("Prefabs/ScoreGUI", _scoreGUI);

		foreach (string _tip in new string[] { "Shoot", "TryToScoreHigh", "AimAsFar" })
		{
			Engine.Asset("Sprites/Tips/" + _tip, new Sprite(_tip));
		}
	}

	static void MainMenuScene()
	{
		GameObject _mainMenuBG = Item("MainMenuBG");
		Audio(_mainMenuBG, "Click");
		_mainMenuBG.AddComponent<Animator>();
		_mainMenuBG.AddComponent<LevelLoader>();
		_mainMenuBG.AddComponent<MainMenu>();
		Item("MainMenu").AddComponent<Animator>();
		Buttons(Item("Sound"));
		Buttons(Item("Music"));
		Buttons(Item("Help"));
		GameObject _itemsMenu = Item("ItemsMenu");
		_itemsMenu.AddComponent<Animator>();
		Buttons(Item("Items", "Untagged", _itemsMenu));
		Audio(Item("BgMovingStars"), "Music");
	}

	static void TutorialScene()
	{
		Inspector(Controller().AddComponent<GameController_tut>());
		foreach (string _name in new string[] { "LivesUI", "ScoreText", "HitsText", "HelpGUI", "CorrectIcon", "WrongIcon" })
		{
			Item(_name);
		}
	}

	static void PlayGameScene()
	{
		GameObject _controller = Controller();
		GameController _gameController = _controller.AddComponent<GameController>();
		// The game script starts disabled, and a disabled script gets no Start or Update until
		// enabled, so spawning waits.
		_gameController.enabled = false;
		Inspector(_gameController);
		_controller.AddComponent<Score>();
		GameObject _bg = Item("BG");
		_bg.AddComponent<Animator>();
		Audio(_bg, "Tap");
		GameObject _tip = Item("Tip");
		_tip.AddComponent<SpriteRenderer>();
		_tip.AddComponent<GameEnable>();
		Buttons(Item("Pause"));
		GameObject _prefs = Item("Prefs", "Prefs");
		_prefs.AddComponent<Animator>();
		_prefs.AddComponent<PreferencesScript>();
		// A null parent puts the sounds menu at the top level.
		SoundsMenu(null);
		Item("PauseBG").AddComponent<MainMenuPauseBGScript>();
		Item("UnityAdsHelper").AddComponent<adsInitialize>();
		// GameController's Awake reads these Text components for lives, score and hits.
		foreach (string _name in new string[] { "LivesUI", "ScoreText", "HitsText" })
		{
			Item(_name).AddComponent<Text>();
		}
	}

	static void SoundsMenu(GameObject _parent)
	{
		GameObject _soundsMenu = Item("SoundsMenu", "Untagged", _parent);
		Buttons(Item("Sound", "Untagged", _soundsMenu));
		Buttons(Item("Music", "Untagged", _soundsMenu));
	}

	/// <summary>
	/// Creates the tagged objects GameController looks up: the perspective camera, the shaking
	/// MainCamera, the slider with its handle and the Reload text. It then creates the controller
	/// object at spawnPoint that the game script is added to.
	/// </summary>
	static GameObject Controller()
	{
		Item("Perspective_Cam", "Perspective_Cam").AddComponent<Camera>();
		Item("MainCamera", "MainCamera").AddComponent<Animator>();
		GameObject _sliderHandles = Item("SliderHandles", "SliderHandles");
		_sliderHandles.AddComponent<Scrollbar>();
		Item("SliderHandle", "SliderHandle", _sliderHandles).AddComponent<Animator>();
		Item("Reload", "Reload").AddComponent<Text>().text = "Reload";
		GameObject _controller = Item("GameController");
		_controller.transform.position = spawnPoint;
		return _controller;
	}

	static void Inspector(MonoBehaviour _script)
	{
		// Walks the script's public fields and fills each by type, using the field name without
		// leading underscores. For example, _shootSFX gets an AudioSource with clip shootSFX on
		// the script's object, and bullet01 gets an Image on a new object named bullet01. Fields
		// of other types stay as they are.
		foreach (FieldInfo _field in _script.GetType().GetFields())
		{
			string _name = _field.Name.TrimStart('_');
			if (_field.FieldType == typeof(AudioClip))
			{
				_field.SetValue(_script, new AudioClip(_name));
			}
			else if (_field.FieldType == typeof(AudioSource))
			{
				_field.SetValue(_script, Audio(_script.gameObject, _name));
			}
			else if (_field.FieldType == typeof(Image))
			{
				_field.SetValue(_script, Item(_name).AddComponent<Image>());
			}
		}
	}

	static GameObject Item(string _name, string _tag = "Untagged", GameObject _parent = null)
	{
		// New objects are tagged Untagged unless a tag is given, and sit at the top level unless a
		// parent is given.
		GameObject _item = new GameObject(_name);
		_item.tag = _tag;
		_item.transform.parent = _parent == null ? null : _parent.transform;
		return _item;
	}

	static AudioSource Audio(GameObject _item, string _clip)
	{
		AudioSource _audio = _item.AddComponent<AudioSource>();
		_audio.clip = new AudioClip(_clip);
		return _audio;
	}

	static void Buttons(GameObject _item)
	{
		_item.AddComponent<Image>().enabled = false;
		_item.AddComponent<Button>().enabled = false;
	}

	static GameObject Zombie(string _name, string _tag)
	{
		GameObject _zombie = Item(_name, _tag);
		_zombie.transform.position = spawnPoint;
		// Physics.Raycast hits this 20 by 40 by 4 box, and the tag decides how NextStepAfterHit
		// scores it.
		_zombie.AddComponent<BoxCollider>().size = new Vector3(20, 40, 4);
		_zombie.AddComponent<Animator>();
		return _zombie;
	}

	static GameObject Zombie<T>(string _name) where T : MonoBehaviour, new()
	{
		// The name doubles as the tag, which is how NextStepAfterHit tells GoodZombie, NinSpecial,
		// SlowMoNin and the rest apart.
		GameObject _zombie = Zombie(_name, _name);
		_zombie.AddComponent<T>();
		return _zombie;
	}

	static void Finger(GameObject _zombie)
	{
		Item("Finger", "TheFinger", _zombie).transform.position = spawnPoint;
	}

	static GameObject Effect<T>(string _name) where T : MonoBehaviour, new()
	{
		GameObject _effect = Item(_name);
		_effect.AddComponent<T>();
		return _effect;
	}
}
