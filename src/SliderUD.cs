/*
 * Opens or closes the start screen on click, with the object's name choosing the branch: it
 * toggles LFSlider and plays the matching StartScreen animation.
 */
using System;
using UnityEngine;

[Serializable]
public class SliderUD : MonoBehaviour
{
	public Animation startScreen;

	public GameObject LFSlider;

	public void OnMouseDown()
	{
		if (gameObject.name == "SliderUp")
		{
			// The click sound plays only while the saved SoundBoolean is 0, which SoundButton
			// treats as sound on.
			if (PlayerPrefs.GetInt("SoundBoolean") == 0)
			{
				((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Play();
			}
			LFSlider.SetActive(true);
			startScreen.Play("StartScreenOpen");
		}
		if (gameObject.name == "SliderDown")
		{
			LFSlider.SetActive(false);
			if (PlayerPrefs.GetInt("SoundBoolean") == 0)
			{
				((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Play();
			}
			startScreen.Play("StartScreenClosure");
		}
	}
}
