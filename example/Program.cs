// Plays the engine's part: lays out what the start screen and a level hold, calls Awake and Start,
// runs the handlers as the engine does on a click or a trigger, and prints what the scripts changed.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static System.Console;

T Make<T>(string name, string tag = "Untagged") where T : Component, new()
{
	GameObject g = new GameObject(name) { tag = tag };
	g.AddComponent<AudioSource>();
	return g.AddComponent<T>();
}
// Gives an inactive object; the stub's FindGameObjectsWithTag skips inactive objects, so these are
// not found by tag until shown.
GameObject Hidden(string name)
{
	GameObject g = new GameObject(name);
	g.SetActive(false);
	return g;
}
Sprite Art(string name) => new Sprite { name = name };
// True once anything has called Play on the object's AudioSource; the stub never clears the flag,
// so it means the sound was played at some point.
bool Click(Component c) => c.gameObject.GetComponent<AudioSource>().isPlaying;
string Shown(GameObject g) => g.activeSelf ? "shown" : "hidden";
string Look(GameObject button) => button.GetComponent<Image>().sprite.name;

// Start screen.
Animation startScreen = Make<Animation>("StartScreen");
// Both sliders share one start screen animation and one panel, so the down slider acts on what the
// up slider opened.
SliderUD up = Make<SliderUD>("SliderUp"), down = Make<SliderUD>("SliderDown");
(up.startScreen, down.startScreen, up.LFSlider) = (startScreen, startScreen, Hidden("LFSlider"));
down.LFSlider = up.LFSlider;
SoundButton sound = Make<SoundButton>("SoundButton");
SpriteRenderer soundSprite = sound.gameObject.AddComponent<SpriteRenderer>();
(sound.soundOn, sound.soundOff) = (Art("soundOn"), Art("soundOff"));
// No SoundBoolean has been stored yet, so any read of it through PlayerPrefs gives 0.
sound.Start();
up.OnMouseDown();
WriteLine($"Slider up: panel {Shown(up.LFSlider)}, StartScreenOpen {startScreen.IsPlaying("StartScreenOpen")}, click {Click(up)}");
down.OnMouseDown();
WriteLine($"Slider down: panel {Shown(up.LFSlider)}, StartScreenClosure {startScreen.IsPlaying("StartScreenClosure")}");
for (int touch = 0; touch < 2; touch++)
{
	// Eleven Update calls pass before each touch, the same wait the tests use before they expect a
	// touch to toggle the sound.
	for (int frame = 0; frame < 11; frame++) sound.Update();
	sound.OnMouseDown();
	WriteLine($"Sound touch: {soundSprite.sprite.name}, volume {AudioListener.volume}, SoundBoolean {PlayerPrefs.GetInt("SoundBoolean")}");
}

// A level.
SceneManager.LoadScene(1);
// Loading scene 1 emptied the stub's object list, so the level is built from nothing, and all of
// it exists before Awake and Start run.
Make<Text>("ScoreText", "ScoreText");
Make<Text>("HighScoreText", "HighScoreText");
new GameObject("Main Camera") { tag = "MainCamera" };
TotorialManager tutorial = Make<TotorialManager>("Tutorial", "TotorialManager");
tutorial.guide = Hidden("Guide");
Rigidbody2D zone = Make<Rigidbody2D>("BlackZone", "BlackZone");
zone.bodyType = RigidbodyType2D.Kinematic;
UIManager ui = Make<UIManager>("UIManager");
(ui.btnGo, ui.touchArea, ui.dialogueUI1, ui.dialogueUI2) = (new("Go"), new("TouchArea"), Hidden("Dialogue1"), Hidden("Dialogue2"));
(ui.btnTemp, ui.btnPermanant) = (Make<Image>("Temp").gameObject, Make<Image>("Permanant").gameObject);
(ui.tempOn, ui.tempOff, ui.permanantOn, ui.permanantOff) = (Art("tempOn"), Art("tempOff"), Art("permanantOn"), Art("permanantOff"));
SmallPlayButton resume = Make<SmallPlayButton>("SmallPlayButton");
(resume.HudMenuCanvas, resume.restartButton, resume.menuButton, resume.blackLine) = (Hidden("HUD"), new("Restart"), new("Menu"), new("Line"));
Teleport a = Make<Teleport>("TeleportA"), b = Make<Teleport>("TeleportB");
(a.otherTeleport, b.transform.position) = (b.gameObject, new Vector3(4, 1, 0));
a.gameObject.AddComponent<Animation>();
b.gameObject.AddComponent<Animation>();
Collider2D ball = Make<Collider2D>("Ball", "Ball");
TargetController target = Make<TargetController>("Target");
// The score is set before Awake and Start so the score text they fill shows Score: 120.
UIManager.Score = 120;
ui.Awake();
ui.Start();
WriteLine($"Level: {ui.ScoreText.text}, {ui.HighScoreText.text}, dialogue 1 {Shown(ui.dialogueUI1)}");
ui.GotItButton1();
WriteLine($"Got it 1: dialogue 1 {Shown(ui.dialogueUI1)}, dialogue 2 {Shown(ui.dialogueUI2)}");
ui.GotItButton2();
WriteLine($"Got it 2: dialogue 2 {Shown(ui.dialogueUI2)}, guide {Shown(tutorial.guide)}, dialogueOver {Constants.dialogueOver}");
ui.BtnTemp();
WriteLine($"Temporary line: {Look(ui.btnTemp)}, {Look(ui.btnPermanant)}, {Constants.lineTag}");
ui.BtnPermanant();
WriteLine($"Permanent line: {Look(ui.btnTemp)}, {Look(ui.btnPermanant)}, {Constants.lineTag}");
ui.TouchAreaDown();
// Write keeps the pointer-down and pointer-up values on one output line.
Write($"Touch area: down {Constants.touchAreaEnable}");
ui.TouchAreaUp();
WriteLine($", up {Constants.touchAreaEnable}");
ui.GoButton();
WriteLine($"Go: black zone {zone.bodyType}, dropBalls {Constants.dropBalls}, controls {Shown(ui.btnGo)}, guide {Shown(tutorial.guide)}");
a.OnTriggerEnter2D(ball);
// Effects are counted by the clone name the stub's Instantiate gives; the clones are Untagged and
// active, so the tag search finds them.
int effects = GameObject.FindGameObjectsWithTag("Untagged").Count(g => g.name == "TeleportEffect(Clone)");
WriteLine($"Teleport: ball at {ball.transform.position}, tag {ball.gameObject.tag}, effects {effects}, click {Click(a)}");
// Time is stopped first so the print shows whether resume sets it back to 1.
Time.timeScale = 0f;
resume.resumeButton();
WriteLine($"Resume: HUD {Shown(resume.HudMenuCanvas)}, menu {Shown(resume.menuButton)}, timeScale {Time.timeScale}");
Constants.CurrentLevel = 2;
for (int clear = 1; clear <= 3; clear++)
{
	// A new AdsManager each pass: LoadNextLevel loads a scene, which empties the stub's object
	// list and drops the previous one, so each count covers one pass.
	AdsManager ads = Make<AdsManager>("AdsManager", "AdsManager");
	target.LoadNextLevel();
	WriteLine($"Next level: scene {SceneManager.GetActiveScene().buildIndex}, video ads {ads.videoAdsAsked}");
}
