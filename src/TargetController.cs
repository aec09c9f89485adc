using System;
using UnityEngine;
using UnityEngine.SceneManagement;

[Serializable]
public class TargetController : MonoBehaviour
{
	public GameObject rhombus;

	public Animation curtain;

	public string nameNextLevel;

	public int ballsCounter;

	public void LoadNextLevel()
	{
		// Levels past 30 wrap back to scene index 1.
		if (Constants.CurrentLevel > 30)
		{
			Constants.CurrentLevel = 1;
		}
		// Below level 5, an ad shows on every other load; from level 5 on an ad shows on every load.
		if (Constants.CurrentLevel < 5)
		{
			if (Constants.AdsCounterLevelClear % 2 == 0)
			{
				GameObject.FindGameObjectWithTag("AdsManager").SendMessage("ShowVideoAds");
			}
			Constants.AdsCounterLevelClear++;
		}
		else
		{
			GameObject.FindGameObjectWithTag("AdsManager").SendMessage("ShowVideoAds");
		}
		SceneManager.LoadScene(Constants.CurrentLevel);
	}

	public void Update()
	{
	}
}
