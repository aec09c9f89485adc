/*
 * Drives the level HUD: it shows the score and the saved high score, runs the two-step tutorial
 * dialogue, switches the line type between temporary and permanent, and starts play from the Go
 * button. Awake publishes the instance as UIManager.Instance. Start has to run before GoButton or
 * UpdateScore, because it looks up the black zones and score texts by tag. Other scripts receive
 * state through static Constants fields and SendMessage.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class UIManager : MonoBehaviour
{
	public GameObject btnGo;

	public GameObject btnTemp;

	public GameObject btnPermanant;

	public GameObject touchArea;

	[NonSerialized]
	public static int Score;

	public Sprite permanantOn;

	public Sprite permanantOff;

	public Sprite tempOn;

	public Sprite tempOff;

	public Text ScoreText;

	public Text HighScoreText;

	public Material Pline;

	public Material Tline;

	public GameObject dialogueUI1;

	public GameObject dialogueUI2;

	[NonSerialized]
	public static UIManager Instance;

	private GameObject[] blackZones;

	public void Awake()
	{
		Instance = this;
	}

	public void Start()
	{
		blackZones = GameObject.FindGameObjectsWithTag("BlackZone");
		// Assigning these here overrides any Text set in the Inspector.
		ScoreText = (Text)GameObject.FindGameObjectWithTag("ScoreText").GetComponent(typeof(Text));
		HighScoreText = (Text)GameObject.FindGameObjectWithTag("HighScoreText").GetComponent(typeof(Text));
		UpdateScore();
		// The first dialogue opens only while the TotorialManager pref is 0, which is also the
		// default when it is unset.
		if (PlayerPrefs.GetInt("TotorialManager", 0) == 0)
		{
			dialogueUI1.SetActive(true);
		}
	}

	public void UpdateScore()
	{
		ScoreText.text = "Score: " + Score.ToString();
		// The old high score is shown first and replaced only when Score beats it: with 40 saved,
		// a Score of 55 stores and shows 55, while a Score of 40 leaves it unchanged.
		HighScoreText.text = "HighScore: " + PlayerPrefs.GetInt("HighScore", 0).ToString();
		if (PlayerPrefs.GetInt("HighScore", 0) < Score)
		{
			PlayerPrefs.SetInt("HighScore", Score);
			HighScoreText.text = "HighScore: " + Score.ToString();
		}
	}

	public void GoButton()
	{
		// Each lookup is wrapped because the tagged object may be absent, and the resulting null
		// would otherwise throw and abort the rest of the Go sequence.
		try
		{
			GameObject.FindGameObjectWithTag("TotorialManager").SendMessage("StopTotorial");
		}
		catch (Exception)
		{
		}
		try
		{
			GameObject.FindGameObjectWithTag("MusicPlayer").SendMessage("ChangeMusic");
		}
		catch (Exception)
		{
		}
		for (int i = 0; i < blackZones.Length; i++)
		{
			Rigidbody2D body = (Rigidbody2D)blackZones[i].GetComponent("Rigidbody2D");
			try
			{
				// Making the black zones Dynamic lets physics move them once play starts.
				body.bodyType = RigidbodyType2D.Dynamic;
			}
			catch (Exception)
			{
			}
		}
		Constants.dropBalls = true;
		touchArea.SetActive(false);
		btnTemp.SetActive(false);
		btnPermanant.SetActive(false);
		btnGo.SetActive(false);
	}

	public void GotItButton1()
	{
		dialogueUI1.SetActive(false);
		dialogueUI2.SetActive(true);
	}

	public void GotItButton2()
	{
		dialogueUI2.SetActive(false);
		GameObject.FindGameObjectWithTag("TotorialManager").SendMessage("StartTotorial");
		Constants.dialogueOver = true;
	}

	public void BtnTemp()
	{
		((Image)btnPermanant.GetComponent(typeof(Image))).sprite = permanantOff;
		((Image)btnTemp.GetComponent(typeof(Image))).sprite = tempOn;
		Constants.lineTag = "TempLine";
	}

	public void TouchAreaDown()
	{
		Constants.touchAreaEnable = true;
	}

	public void TouchAreaUp()
	{
		Constants.touchAreaEnable = false;
		GameObject.FindGameObjectWithTag("MainCamera").SendMessage("PointerUpForUI");
	}

	public void BtnPermanant()
	{
		((Image)btnPermanant.GetComponent(typeof(Image))).sprite = permanantOn;
		((Image)btnTemp.GetComponent(typeof(Image))).sprite = tempOff;
		Constants.lineTag = "PermanantLine";
	}
}
