/*
 * Toggles sound from a sprite button and keeps the saved SoundBoolean (0 on, 1 off), the
 * AudioListener volume and the sprite in step; Start loads the saved state and Update drains the
 * click cooldown.
 */
using System;
using UnityEngine;

[Serializable]
public class SoundButton : MonoBehaviour
{
	public Sprite soundOff;

	public Sprite soundOn;

	private int numberOfTouch;

	private float touchCooldown = 1f;

	public void Start()
	{
		if (PlayerPrefs.GetInt("SoundBoolean") == 0)
		{
			AudioListener.volume = 1f;
			numberOfTouch = 0;
			((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = soundOn;
		}
		if (PlayerPrefs.GetInt("SoundBoolean") == 1)
		{
			AudioListener.volume = 0f;
			numberOfTouch = 1;
			((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = soundOff;
		}
	}

	public void OnMouseDown()
	{
		if (!(touchCooldown > 0f) && numberOfTouch == 0)
		{
			// Resetting the cooldown here also keeps the next if-block from undoing this toggle
			// during the same click.
			touchCooldown = 1f;
			numberOfTouch = 1;
			gameObject.GetComponent<AudioSource>().Play();
			((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = soundOff;
			PlayerPrefs.SetInt("SoundBoolean", 1);
			AudioListener.volume = 0f;
			PlayerPrefs.Save();
		}
		if (!(touchCooldown > 0f) && numberOfTouch == 1)
		{
			touchCooldown = 1f;
			numberOfTouch = 0;
			((SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer))).sprite = soundOn;
			AudioListener.volume = 1f;
			PlayerPrefs.SetInt("SoundBoolean", 0);
			PlayerPrefs.Save();
		}
	}

	public void Update()
	{
		if (!(touchCooldown < 0f))
		{
			// The cooldown drops by a fixed 0.1 per frame rather than by elapsed time, so a value
			// of 1 clears after about ten frames; decrementing stops once it is negative.
			touchCooldown -= 0.1f;
		}
	}
}
