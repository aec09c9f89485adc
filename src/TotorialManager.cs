using System;
using UnityEngine;

/// <summary>
/// On the object tagged "TotorialManager": UIManager.GotItButton2 starts the tutorial and GoButton
/// stops it, after which UIManager.Start no longer opens the first dialogue.
/// </summary>
[Serializable]
public class TotorialManager : MonoBehaviour
{
	public GameObject guide;

	public void StartTotorial()
	{
		guide.SetActive(true);
	}

	public void StopTotorial()
	{
		guide.SetActive(false);
		PlayerPrefs.SetInt("TotorialManager", 1);
		PlayerPrefs.Save();
	}
}
