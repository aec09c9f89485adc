/*
 * Static state shared by scripts: current level, a level-clear ad count, and flags and a line tag
 * set by the UI.
 */
using System;
using UnityEngine;

[Serializable]
public class Constants : MonoBehaviour
{
	[NonSerialized]
	public static int CurrentLevel;

	[NonSerialized]
	public static int AdsCounterLevelClear;

	[NonSerialized]
	public static bool dropBalls;

	[NonSerialized]
	public static bool touchAreaEnable;

	[NonSerialized]
	public static bool dialogueOver;

	[NonSerialized]
	public static string lineTag;
}
