using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Layouts
{
	static Vector3 spawnPoint = new Vector3(0, 0, 200);

	public static void Register()
	{
		Engine.Layout("MainMenu", MainMenuScene);
		Engine.Layout("Tutorial", TutorialScene);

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
		_zombie.AddComponent<BoxCollider>().size = new Vector3(20, 40, 4);
		_zombie.AddComponent<Animator>();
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
