/*
 * Xunit tests that build small scenes in the stub engine, call the game scripts' handlers directly
 * and check object state, PlayerPrefs and the static Constants. xunit makes a new instance for
 * each test, so the constructor resets the shared statics these tests touch before every one.
 * Level builds the objects UIManager uses and runs Awake then Start, as the engine would.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
	public GameTests()
	{
		// Empties the object list so objects from an earlier test cannot be found by tag.
		SceneManager.LoadScene(0);
		PlayerPrefs.DeleteAll();
		Time.timeScale = AudioListener.volume = 1f;
		UIManager.Score = Constants.CurrentLevel = Constants.AdsCounterLevelClear = 0;
		Constants.dropBalls = Constants.touchAreaEnable = Constants.dialogueOver = false;
	}

	private static T Make<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.AddComponent<AudioSource>();
		return g.AddComponent<T>();
	}

	private static bool Click(Component c) => c.gameObject.GetComponent<AudioSource>().isPlaying;

	private static GameObject Hidden(string name)
	{
		GameObject g = new GameObject(name);
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Tagged score texts, a camera and hidden dialogues are made first, so they are already in the
	/// scene when Awake and Start run.
	/// </summary>
	private static UIManager Level()
	{
		Make<Text>("Score", "ScoreText");
		Make<Text>("HighScore", "HighScoreText");
		new GameObject("Camera") { tag = "MainCamera" };
		UIManager ui = Make<UIManager>("UI");
		(ui.btnGo, ui.touchArea, ui.dialogueUI1, ui.dialogueUI2) = (new("Go"), new("TouchArea"), Hidden("Dialogue1"), Hidden("Dialogue2"));
		(ui.btnTemp, ui.btnPermanant) = (Make<Image>("Temp").gameObject, Make<Image>("Permanant").gameObject);
		(ui.tempOn, ui.tempOff, ui.permanantOn, ui.permanantOff) = (new(), new(), new(), new());
		ui.Awake();
		ui.Start();
		return ui;
	}

	[Fact]
	public void SliderOpensAndClosesTheLevelPanel()
	{
		SliderUD up = Make<SliderUD>("SliderUp"), down = Make<SliderUD>("SliderDown");
		up.startScreen = down.startScreen = Make<Animation>("StartScreen");
		up.LFSlider = down.LFSlider = Hidden("LFSlider");
		up.OnMouseDown();
		Assert.True(up.LFSlider.activeSelf && Click(up) && up.startScreen.IsPlaying("StartScreenOpen"));
		// With SoundBoolean at 1 the down slider is expected to play no sound, while the up
		// slider, with it unset, did.
		PlayerPrefs.SetInt("SoundBoolean", 1);
		down.OnMouseDown();
		Assert.False(up.LFSlider.activeSelf || Click(down));
		Assert.True(up.startScreen.IsPlaying("StartScreenClosure"));
	}

	[Fact]
	public void ResumeHidesThePauseMenuAndRestartsTime()
	{
		SmallPlayButton resume = Make<SmallPlayButton>("Resume");
		resume.HudMenuCanvas = Hidden("Hud");
		(resume.restartButton, resume.menuButton, resume.blackLine) = (new("Restart"), new("Menu"), new("Line"));
		Time.timeScale = 0f;
		resume.resumeButton();
		Assert.True(resume.HudMenuCanvas.activeSelf && Time.timeScale == 1f);
		Assert.All(new[] { resume.restartButton, resume.menuButton, resume.blackLine, resume.gameObject }, g => Assert.False(g.activeSelf));
	}

	[Fact]
	public void SoundButtonTogglesOncePerTouchAfterTheCooldown()
	{
		SoundButton button = Make<SoundButton>("Sound");
		SpriteRenderer renderer = button.gameObject.AddComponent<SpriteRenderer>();
		(button.soundOn, button.soundOff) = (new(), new());
		// Trace: Start with SoundBoolean 1 mutes (volume 0, soundOff); a touch, eleven frames and
		// a touch flip the state once to volume 1, soundOn, pref 0 with no sound; eleven frames
		// and one touch flip it back and play the sound.
		void Frames() { for (int i = 0; i < 11; i++) button.Update(); }
		PlayerPrefs.SetInt("SoundBoolean", 1);
		button.Start();
		Assert.Equal((0f, button.soundOff), (AudioListener.volume, renderer.sprite));
		button.OnMouseDown();
		Frames();
		button.OnMouseDown();
		Assert.Equal((1f, button.soundOn, 0, false), (AudioListener.volume, renderer.sprite, PlayerPrefs.GetInt("SoundBoolean"), Click(button)));
		Frames();
		button.OnMouseDown();
		Assert.Equal((0f, button.soundOff, 1, true), (AudioListener.volume, renderer.sprite, PlayerPrefs.GetInt("SoundBoolean"), Click(button)));
	}

	[Fact]
	public void NextLevelLoadsTheCurrentLevelWithTheAdPolicy()
	{
		TargetController target = Make<TargetController>("Target");
		(int ads, int scene, int counter) Load(int level)
		{
			// A fresh AdsManager each call, since the previous scene load emptied the object list.
			AdsManager ads = Make<AdsManager>("Ads", "AdsManager");
			Constants.CurrentLevel = level;
			target.LoadNextLevel();
			return (ads.videoAdsAsked, SceneManager.GetActiveScene().buildIndex, Constants.AdsCounterLevelClear);
		}
		// Expected: levels 3, 31, 5, 3 load scenes 3, 1, 5, 3; ads are asked for on all but the
		// level 31 load, and the clear counter reads 1, 2, 2, 3.
		Assert.Equal((1, 3, 1), Load(3));
		Assert.Equal((0, 1, 2), Load(31));
		Assert.Equal((1, 5, 2), Load(5));
		Assert.Equal((1, 3, 3), Load(3));
	}

	[Fact]
	public void TeleportMovesABallOnceToTheOtherEnd()
	{
		Teleport a = Make<Teleport>("A"), b = Make<Teleport>("B");
		Animation animationA = a.gameObject.AddComponent<Animation>(), animationB = b.gameObject.AddComponent<Animation>();
		(a.otherTeleport, b.transform.position) = (b.gameObject, new Vector3(5, 2, 0));
		Collider2D ball = Make<Collider2D>("Ball", "Ball");
		a.OnTriggerEnter2D(ball);
		Assert.Equal((b.transform.position, "Untagged"), (ball.transform.position, ball.gameObject.tag));
		Assert.True(Click(a) && animationA.isPlaying && animationB.isPlaying);
		// Two effects are expected, first at a's position then at b's, in the order the stub's
		// list holds them.
		var effects = GameObject.FindGameObjectsWithTag("Untagged").Where(g => g.name == "TeleportEffect(Clone)").Select(g => g.transform.position);
		Assert.Equal(new[] { a.transform.position, b.transform.position }, effects);
		// Put back on a after the first pass left it Untagged, the ball is expected not to move on
		// a second trigger.
		ball.transform.position = a.transform.position;
		a.OnTriggerEnter2D(ball);
		Assert.Equal(a.transform.position, ball.transform.position);
	}

	[Fact]
	public void ScoreShowsAndRaisesTheHighScore()
	{
		// The stored 7 outranks a score of 5, so it is shown; a score of 9 later replaces it both
		// on screen and in PlayerPrefs.
		PlayerPrefs.SetInt("HighScore", 7);
		UIManager.Score = 5;
		UIManager ui = Level();
		Assert.Equal(("Score: 5", "HighScore: 7"), (ui.ScoreText.text, ui.HighScoreText.text));
		UIManager.Score = 9;
		ui.UpdateScore();
		Assert.Equal(("HighScore: 9", 9), (ui.HighScoreText.text, PlayerPrefs.GetInt("HighScore")));
	}

	[Fact]
	public void TutorialDialoguesShowUntilGo()
	{
		TotorialManager tutorial = Make<TotorialManager>("Tutorial", "TotorialManager");
		tutorial.guide = Hidden("Guide");
		UIManager ui = Level();
		Assert.True(ui.dialogueUI1.activeSelf);
		ui.GotItButton1();
		Assert.True(!ui.dialogueUI1.activeSelf && ui.dialogueUI2.activeSelf);
		ui.GotItButton2();
		Assert.True(!ui.dialogueUI2.activeSelf && tutorial.guide.activeSelf && Constants.dialogueOver);
		ui.GoButton();
		// Dialogue 1 is hidden by hand and Start rerun, so the assert shows whether Start reopens
		// it after Go.
		ui.dialogueUI1.SetActive(false);
		ui.Start();
		Assert.False(tutorial.guide.activeSelf || ui.dialogueUI1.activeSelf);
	}

	[Fact]
	public void GoDropsTheBlackZonesAndHidesTheDrawingControls()
	{
		// A BlackZone with no Rigidbody2D; the test fails if GoButton throws on it.
		new GameObject("Bare zone") { tag = "BlackZone" };
		Rigidbody2D zone = Make<Rigidbody2D>("Zone", "BlackZone");
		zone.bodyType = RigidbodyType2D.Kinematic;
		UIManager ui = Level();
		ui.GoButton();
		Assert.True(zone.bodyType == RigidbodyType2D.Dynamic && Constants.dropBalls);
		Assert.All(new[] { ui.touchArea, ui.btnGo, ui.btnTemp, ui.btnPermanant }, g => Assert.False(g.activeSelf));
	}

	[Fact]
	public void LineButtonsSwapSpritesAndLineTag()
	{
		UIManager ui = Level();
		Image temp = ui.btnTemp.GetComponent<Image>(), permanent = ui.btnPermanant.GetComponent<Image>();
		ui.BtnTemp();
		Assert.Equal((ui.tempOn, ui.permanantOff, "TempLine"), (temp.sprite, permanent.sprite, Constants.lineTag));
		ui.BtnPermanant();
		Assert.Equal((ui.tempOff, ui.permanantOn, "PermanantLine"), (temp.sprite, permanent.sprite, Constants.lineTag));
	}

	[Fact]
	public void TouchAreaFollowsThePointer()
	{
		UIManager ui = Level();
		ui.TouchAreaDown();
		Assert.True(Constants.touchAreaEnable);
		ui.TouchAreaUp();
		Assert.False(Constants.touchAreaEnable);
	}
}
