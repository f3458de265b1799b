/*
 * Shows a tip sprite on this object and, through EventGameEnable, hands control to the game. Start
 * shows the Shoot tip when the "firstScore" preference is 0. Otherwise Random.Range(1, 6) yields 1
 * to 5, giving Shoot for 1 or 2, TryToScoreHigh for 3 and AimAsFar for 4 or 5.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameEnable : MonoBehaviour
{
	private void Start () 
	{
		SpriteRenderer _spriteRenderer = GetComponent<SpriteRenderer>();
		
		if(PlayerPrefs.GetInt("firstScore") == 0)
		{
			_spriteRenderer.sprite = Resources.Load("Sprites/Tips/Shoot", typeof(Sprite)) as Sprite;
		}
		else
		{
			int _spriteLoader = Random.Range(1, 6);
			
			if(_spriteLoader == 1)
			{
				_spriteRenderer.sprite = Resources.Load("Sprites/Tips/Shoot", typeof(Sprite)) as Sprite;
			}
			else if(_spriteLoader == 2)
			{
				_spriteRenderer.sprite = Resources.Load("Sprites/Tips/Shoot", typeof(Sprite)) as Sprite;
			}
			else if(_spriteLoader == 3)
			{
				_spriteRenderer.sprite = Resources.Load("Sprites/Tips/TryToScoreHigh", typeof(Sprite)) as Sprite;
			}
			else
			{
				_spriteRenderer.sprite = Resources.Load("Sprites/Tips/AimAsFar", typeof(Sprite)) as Sprite;
			}
		}
	}
	
	public void EventGameEnable()
	{
		GameController _gameController = GameObject.Find("GameController").GetComponent<GameController>();
		
		Image _pauseOpaque = GameObject.Find("Pause").GetComponent<Image>();
		Button _pauseButton = GameObject.Find("Pause").GetComponent<Button>();
		
		_pauseOpaque.enabled = true;
		_pauseButton.enabled = true;
		// Turns on the Pause image and button and the GameController component, then destroys this
		// tip object.
		_gameController.enabled = true;
		
		Destroy(gameObject);
	}
}
