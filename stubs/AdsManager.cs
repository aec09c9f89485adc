// Stand-in for the game's ad service, which is not rebuilt: it counts the video ads the game asks
// for and shows none.
using System;
using UnityEngine;

[Serializable]
public class AdsManager : MonoBehaviour
{
	public int videoAdsAsked;

	public void ShowVideoAds()
	{
		videoAdsAsked++;
	}
}
