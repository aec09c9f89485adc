/*
 * Resumes a paused game by showing the HUD, hiding the pause-menu objects (this button among them)
 * and setting Time.timeScale back to 1 so game time runs again.
 */
using System;
using UnityEngine;

[Serializable]
public class SmallPlayButton : MonoBehaviour
{
	public GameObject restartButton;

	public GameObject pauseButton;

	public GameObject menuButton;

	public GameObject blackLine;

	public GameObject HudMenuCanvas;

	public void resumeButton()
	{
		if (PlayerPrefs.GetInt("SoundBoolean") == 0)
		{
			((AudioSource)gameObject.GetComponent(typeof(AudioSource))).Play();
		}
		HudMenuCanvas.SetActive(true);
		restartButton.SetActive(false);
		gameObject.SetActive(false);
		menuButton.SetActive(false);
		blackLine.SetActive(false);
		Time.timeScale = 1f;
	}
}
