/*
 * Plays races in GameScene through GameTest's Race, Load and Press helpers and checks gameplay and
 * UI: the level map starting a race with the saved car, the countdown and its sounds, the follow
 * camera's pose, shake and tilt, crashes with the enemy, the pause panels for level mode 0 and
 * endless mode 1, and the result panels with their coin count-up, doubling and purchase buttons.
 * Car, Cam and Follow look up the player and camera on each use, so they stay valid after a scene
 * reload. ShowResult fills in the run data and opens the result through the HUD, giving the known
 * 410-coin result that several tests build on.
 */
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
	/// <summary>
	/// Reads the player's CarControl through the scene singleton, so it is valid only once a race
	/// scene is loaded.
	/// </summary>
	static CarControl Car => GameScene._Instance._Player.GetComponent<CarControl>();

	static Transform Cam => At("Main Camera").transform;

	static CameraControl Follow => At("Main Camera").GetComponent<CameraControl>();

	/// <summary>
	/// Mode 0 uses the level result panel, and any other mode uses the endless one.
	/// </summary>
	static string Result(int mode) => "UI Root/" + (mode == 0 ? "Panel_Result" : "Panel_ResultEndless");

	/// <summary>
	/// Gives the distance from the camera to a point, which tests compare against a 0.01 tolerance
	/// to check the camera's pose.
	/// </summary>
	static float Off(Vector3 pose) => (Cam.position - pose).magnitude;

	// Coins: score 123 + distance 150 + near passes 60 + high speed 62 + reverse 15 = 410
	static void ShowResult()
	{
		RunTargetData run = GameScene._Instance._TargetData;
		// Each value below feeds one coin line of the sum above, and the result panel also reads
		// them for its target medals.
		run._HighSpeed[0] = 12.34f;
		run._NearPassCount = 3;
		run._NearPassBestCombo = 2;
		run._ReverseDrive = 3;
		DataInGame.Instance._Score = 12345;
		// Z 4500 sets the run's distance, which the pause panel shows as 1.50 KM.
		GameScene._Instance._Player.position = new Vector3(0, 0, 4500);
		GameScene._Instance._UIHUD.ShowResult();
	}

	[Fact]
	public void LevelMapStartsTheRaceWithTheSelectedCarOnTheChosenLevel()
	{
		// Saved car index 2 appears as Car3, because the scene's car list is numbered from 1.
		PlayerPrefs.SetInt("SelectedCar", 2);
		Load("UIMain");
		Load("UILevel");
		Press("UI Root/Scroll View/Sprite/ButtonLevel1", "OnClick");
		Press("UI Root", "ButtonStartLevel");
		Engine.Step();
		Engine.Step();
		Assert.Equal("GameScene", Application.loadedLevelName);
		Transform car = At("CarList/Car3").transform;
		Assert.Same(car, GameScene._Instance._Player);
		Assert.Same(car, Follow.target);
		Assert.True(Shown("CarList/Car3"));
		Assert.False(Shown("CarList/Car1"));
		// Level mode builds the controller from the level 1 prefab, and reloading with game mode 1
		// builds no controller.
		Assert.Equal("LevelController1(Clone)", GameScene._Instance._LevelController.name);

		DataInGame.Instance._GameMode = 1;
		Load("GameScene");
		Assert.Null(GameScene._Instance._LevelController);
	}

	[Fact]
	public void CountdownStepsOnceASecondWithItsSoundsAndRestartsOnReadyReset()
	{
		Race(0);
		UI_HUD hud = GameScene._Instance._UIHUD;
		// The last two sources of the AudioController are the time-count sounds
		AudioSource[] sources = AudioController.Instance.gameObject.GetComponents<AudioSource>();
		// The tick sound plays on each count down from 3, and the go sound plays only on reaching
		// 0.
		AudioSource tick = sources[^2], go = sources[^1];
		Assert.Equal(3, hud._TimeCounter);
		Assert.True(tick.isPlaying);
		// Stopping tick here lets the next check prove that the count of 2 starts it again.
		tick.Stop();
		Engine.Run(0.98f);
		Assert.Equal(3, hud._TimeCounter);
		Engine.Step();
		Assert.Equal(2, hud._TimeCounter);
		Assert.True(tick.isPlaying);
		Assert.False(go.isPlaying);
		// Two more seconds bring the count from 2 to 0.
		Engine.Run(2);
		Assert.Equal(0, hud._TimeCounter);
		Assert.True(go.isPlaying);

		hud.ReadyReset();
		Engine.Run(0.5f);
		// A second reset, made half a second into the first, restarts the timing, so 0.98 s later
		// the count is still 3 and one step after that it drops to 2.
		hud.ReadyReset();
		Engine.Run(0.98f);
		Assert.Equal(3, hud._TimeCounter);
		Engine.Step();
		Assert.Equal(2, hud._TimeCounter);
	}

	[Fact]
	public void CameraWaitsForTheCountdownThenFollowsBehindTheCarPushedBackBySpeed()
	{
		Race(0);
		Transform car = GameScene._Instance._Player;
		Vector3 start = Cam.position;
		// At the start the camera sits 2 above and 6 behind the car's start point and looks nearly
		// straight along +z.
		Assert.InRange(Off(new Vector3(0, 2, -6)), 0, 0.01f);
		Assert.InRange(Vector3.Dot(Cam.forward, Vector3.forward), 0.9f, 1);
		car.position = new Vector3(0, 0, 100);
		Engine.Run(3);
		// Through the three-second countdown the camera stays put even though the car jumped to z
		// 100.
		Assert.Equal(start, Cam.position);
		Engine.Run(4);
		// After the countdown the camera reaches 2 above and 6 behind the moved car.
		Assert.InRange(Off(new Vector3(0, 2, 94)), 0, 0.01f);
		Assert.InRange(Vector3.Dot(Cam.forward, Vector3.forward), 0.9f, 1);

		Rigidbody body = car.GetComponent<Rigidbody>();
		body.velocity = new Vector3(0, 0, 6);
		Engine.Step();
		// Speed pushes the camera further back than the 6-unit offset: speed 6 adds 0.3 and speed
		// 20 adds 0.5.
		Assert.InRange(Off(new Vector3(0, 2, 93.7f)), 0, 0.01f);
		body.velocity = new Vector3(0, 0, 20);
		Engine.Step();
		Assert.InRange(Off(new Vector3(0, 2, 93.5f)), 0, 0.01f);

		Follow.StopTrack();
		car.position = new Vector3(0, 0, 200);
		Engine.Step();
		// StopTrack freezes the camera where it was, even when the car moves to z 200.
		Assert.InRange(Off(new Vector3(0, 2, 93.5f)), 0, 0.01f);
		Follow.StartTrack();
		Engine.Step();
		// StartTrack resumes with the same 6.5 offset that the last speed gave.
		Assert.InRange(Off(new Vector3(0, 2, 193.5f)), 0, 0.01f);
	}

	[Fact]
	public void ShakeMovesTheCameraOffItsPoseAndSettlesAfter51Steps()
	{
		Race(0);
		// Eight seconds let the countdown end and the camera settle before its pose is taken.
		Engine.Run(8);
		Vector3 pose = Cam.position;
		Follow.StartShake();
		Engine.Step();
		Assert.True(Off(pose) > 0.05f);
		// One second later, 51 steps after the shake began, the camera is back within 0.01 of its
		// pose.
		Engine.Run(1);
		Assert.InRange(Off(pose), 0, 0.01f);
	}

	[Fact]
	public void CameraTiltsWithTheCarsSpeedAfterTheCountdownAndSwingsBackFromTheLimit()
	{
		Race(0);
		Car._CarVelocity = 100;
		Engine.Run(3);
		// zRotation stays 0 through the countdown, then leans about -1 per second until it reaches
		// the -2.5 limit, and one second after that it has swung back to between -2 and -1.
		Assert.Equal(0, Follow.zRotation);
		Engine.Run(1);
		Assert.Equal(-1, Follow.zRotation, 3);
		Engine.Run(2);
		Assert.Equal(-2.5f, Follow.zRotation);
		Engine.Run(1);
		Assert.InRange(Follow.zRotation, -2, -1);
	}

	[Theory]
	[InlineData(0, "FailLevel 7")]
	[InlineData(1, "FinishLevel 61")]
	[InlineData(2, "FinishLevel 62")]
	public void CrashWithTheEnemyStopsTheRaceAndShowsTheResultASecondLater(int mode, string analytics)
	{
		Race(mode);
		PlayerPrefs.SetInt("CurLevel", 7);
		CarControl car = Car;
		car._IsControllable = true;
		car._CarVelocity = 80;
		car._CurGearLevel = 3;
		Enemy enemy = At("Enemy").GetComponent<Enemy>();
		enemy._Speed = 50;
		GameObject trigger = At("CarList/Car1/Trigger");
		// A car-to-car trigger is not a crash, so control stays on.
		trigger.SendMessage("OnTriggerEnter", At("CarList/Car2/Trigger").GetComponent<Collider>());
		Assert.True(car._IsControllable);

		// The enemy collider ends the race: the car and the enemy stop, and the analytics line for
		// this mode is logged.
		trigger.SendMessage("OnTriggerEnter", enemy.GetComponent<Collider>());
		Assert.False(car._IsControllable);
		Assert.Equal(0, car._CarVelocity);
		Assert.Equal(0, car._CurGearLevel);
		Assert.Equal(0, enemy._Speed);
		Assert.Contains("Umeng: " + analytics, Log);
		// The result panel and the banner appear only one second after the crash.
		Engine.Run(0.98f);
		Assert.False(Shown(Result(mode)));
		Assert.DoesNotContain("Ad: banner shown", Log);
		Engine.Step();
		Assert.True(Shown(Result(mode)));
		// Only the panel for the current mode is shown.
		Assert.False(Shown(Result(mode == 0 ? 1 : 0)));
		Assert.Contains("Ad: banner shown", Log);
	}

	[Fact]
	public void PauseInLevelModeStopsTimeAndShowsTheRunAgainstTheTargets()
	{
		Race(0);
		Engine.Run(3);
		RunTargetData run = GameScene._Instance._TargetData;
		run._HighSpeed[0] = 7;
		run._HighSpeedBestNNP[0] = 3;
		run._NearPassBestCombo = 1;
		DataInGame.Instance._Score = 1234;
		GameScene._Instance._Player.position = new Vector3(0, 0, 4500);
		AudioSource engine = AudioController.Instance.gameObject.GetComponents<AudioSource>()[6];
		AudioController.Instance.playSFXEngine(0);
		Press("UI Root", "Button_Pause");
		// The tweens' ResumeGame does nothing before PlayExitAnimtion
		Assert.Equal(0, Time.timeScale);
		// Pausing also stops the playing engine sound and shows the banner.
		Assert.False(engine.isPlaying);
		Assert.Contains("Ad: banner shown", Log);
		Assert.True(Shown("UI Root/Panel_Pause"));
		Assert.False(Shown("UI Root/Panel_PauseEndless"));
		string m = "UI Root/Panel_Pause/SpriteMedalList/SpriteTarget";
		// For medal 1, the high speed of 7.0 SEC beats the 6 SEC target, so its slider is full and
		// it is marked done; for medal 3, a combo of 1 against a target of 2 TIMES gives 0.5 and
		// it is not done.
		Assert.Equal(1, At(m + "1/SpriteMedal1Back").GetComponent<UISlider>().value);
		Assert.Equal(0.5f, At(m + "2/SpriteMedal2Back").GetComponent<UISlider>().value);
		Assert.Equal(0.5f, At(m + "3/SpriteMedal3Back").GetComponent<UISlider>().value);
		Assert.True(Shown(m + "1/SpriteDone"));
		Assert.False(Shown(m + "3/SpriteDone"));
		Assert.Equal(LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASSCOMBO), Text(m + "3/LabelName"));
		Assert.Equal("6 SEC", Text(m + "1/LabelTarget"));
		Assert.Equal("7.0 SEC", Text(m + "1/LabelNum"));
		Assert.Equal("2 TIMES", Text(m + "3/LabelTarget"));
		// Here z 4500 reads 1.50 KM, and in endless mode z 6000 reads 2.00 KM, which fits 3000
		// units per km from z 0.
		Assert.Equal("1.50 KM", Text("UI Root/Panel_Pause/SpriteStatus/SpriteDistance/Label"));
		Assert.Equal("1234", Text("UI Root/Panel_Pause/SpriteStatus/SpriteScore/Label"));

		Press("UI Root/Panel_Pause", "Button_Resume");
		// Resume restarts the engine sound, hides the panel, brings the time scale back to 1 and
		// restarts the countdown at 3.
		Assert.True(engine.isPlaying);
		Assert.False(Shown("UI Root/Panel_Pause"));
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(3, GameScene._Instance._UIHUD._TimeCounter);
	}

	[Fact]
	public void PauseInEndlessModeShowsTheRunAndResumesWithANewCountdown()
	{
		Race(1);
		Engine.Run(3);
		DataInGame.Instance._Score = 1234;
		GameScene._Instance._Player.position = new Vector3(0, 0, 6000);
		Press("UI Root", "Button_Pause");
		Assert.Equal(0, Time.timeScale);
		Assert.True(Shown("UI Root/Panel_PauseEndless"));
		Assert.False(Shown("UI Root/Panel_Pause"));
		Assert.Equal("2.00 KM", Text("UI Root/Panel_PauseEndless/SpriteStatus/SpriteDistance/Label"));
		Assert.Equal("1234", Text("UI Root/Panel_PauseEndless/SpriteStatus/SpriteScore/Label"));

		Press("UI Root/Panel_PauseEndless", "Button_Resume");
		Assert.False(Shown("UI Root/Panel_PauseEndless"));
		Assert.Equal(1, Time.timeScale);
		// Endless mode also restarts the countdown at 3 when play resumes.
		Assert.Equal(3, GameScene._Instance._UIHUD._TimeCounter);
	}

	[Theory]
	[InlineData("Panel_Pause", "Button_Restart", "GameScene", 1)]
	[InlineData("Panel_Pause", "Button_Menu", "UIMain", 1)]
	[InlineData("Panel_Pause", "Button_Shop", "UISelect", 0)]
	[InlineData("Panel_PauseEndless", "Button_Restart", "GameScene", 0)]
	[InlineData("Panel_PauseEndless", "Button_Menu", "UIMain", 1)]
	[InlineData("Panel_PauseEndless", "Button_Shop", "UISelect", 1)]
	[InlineData("Panel_Result", "Button_Restart", "GameScene", 1)]
	[InlineData("Panel_Result", "Button_Menu", "UIMain", 1)]
	[InlineData("Panel_Result", "Button_Shop", "UISelect", 1)]
	[InlineData("Panel_Result", "Button_Next", "UILevel", 1)]
	[InlineData("Panel_ResultEndless", "Button_Restart", "GameScene", 1)]
	[InlineData("Panel_ResultEndless", "Button_Menu", "UIMain", 1)]
	[InlineData("Panel_ResultEndless", "Button_Shop", "UISelect", 1)]
	public void PanelButtonsLeaveAtNormalSpeedWithTheScoreReset(string panel, string button, string scene, int accMode)
	{
		// Panel names that end in Endless need an endless race.
		Race(panel.EndsWith("Endless") ? 1 : 0);
		PlayerPrefs.SetInt("AccMode", accMode);
		DataInGame.Instance._AccOrBrake = 1;
		if (panel.StartsWith("Panel_Pause"))
			Press("UI Root", "Button_Pause");
		else
			ShowResult();
		Press("UI Root/" + panel, button);
		// One step lets the new scene load before its name is read.
		Engine.Step();
		Assert.Equal(scene, Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(0, DataInGame.Instance._Score);
		if (panel.StartsWith("Panel_Pause"))
			Assert.Equal(1 - accMode, DataInGame.Instance._AccOrBrake);
	}

	[Fact]
	public void ResultCreditsTheRunsCoinsCountsThemUpAndMarksTheMetTargets()
	{
		Race(0);
		PlayerPrefs.SetInt("Gold", 1000);
		PlayerPrefs.SetInt("ADEnabled", 1);
		string p = "UI Root/Panel_Result/";
		// Buttons the scene holds, hidden only by the prefs
		GameObject.Find(p + "ButtonList/ButtonRemoveAds");
		GameObject.Find(p + "ButtonList/ButtonDouble");
		ShowResult();
		// The full 410 is credited at once on top of the 1000 set before, even though the labels
		// are still counting up.
		Assert.Equal(1410, PlayerPrefs.GetInt("Gold"));
		string s = p + "SpriteStatus/";
		// The total label starts at +5, reads +255 after 1 s and reaches +410 after 2 s, while the
		// distance line counts from +102 to +150 on the way.
		Assert.Equal("+5", Text(s + "SpriteTotalCoin/LabelCoin"));
		Engine.Run(1);
		Assert.Equal("+102", Text(s + "SpriteDistance/LabelCoin"));
		Assert.Equal("+255", Text(s + "SpriteTotalCoin/LabelCoin"));
		Engine.Run(1);
		Assert.Equal("+123", Text(s + "SpriteScore/LabelCoin"));
		Assert.Equal("+150", Text(s + "SpriteDistance/LabelCoin"));
		Assert.Equal("+60", Text(s + "SpriteNearPass/LabelCoin"));
		Assert.Equal("+62", Text(s + "SpriteHighSpeed/LabelCoin"));
		Assert.Equal("+15", Text(s + "SpriteReverseDrive/LabelCoin"));
		Assert.Equal("+410", Text(s + "SpriteTotalCoin/LabelCoin"));
		Assert.False(Shown(s + "SpriteTotalCoin/LabelDouble"));

		string m = p + "SpriteMedalList/SpriteTarget";
		// This run meets medals 1 and 3 but not medal 2.
		Assert.True(Shown(m + "1/SpriteDone"));
		Assert.False(Shown(m + "2/SpriteDone"));
		Assert.True(Shown(m + "3/SpriteDone"));
		// With ads enabled and no doubling bought, both purchase buttons are shown.
		Assert.True(Shown(p + "ButtonList/ButtonRemoveAds"));
		Assert.True(Shown(p + "ButtonList/ButtonDouble"));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void DoubleCoinsDoublesTheCreditAndHidesThePurchaseButtons(int mode)
	{
		Race(mode);
		PlayerPrefs.SetInt("DoubleCoins", 1);
		ShowResult();
		Engine.Run(4);
		// With DoubleCoins set, the 410-coin result is credited twice, giving 820, and the total
		// label reads the same; 4 s lets the count-up finish.
		Assert.Equal(820, PlayerPrefs.GetInt("Gold"));
		Assert.Equal("+820", Text(Result(mode) + "/SpriteStatus/SpriteTotalCoin/LabelCoin"));
		Assert.False(Shown(Result(mode) + "/ButtonList/ButtonDouble"));
		Assert.False(Shown(Result(mode) + "/ButtonList/ButtonRemoveAds"));
	}

	[Theory]
	[InlineData(0, "Button_RemoveAds", "removeads", 5)]
	[InlineData(0, "Button_Double", "doublecoins", 4)]
	[InlineData(1, "Button_RemoveAds", "removeads", 5)]
	[InlineData(1, "Button_Double", "doublecoins", 4)]
	public void PurchaseButtonsAskTheStoresAndShowTheWaitingPanel(int mode, string button, string item, int pay)
	{
		Race(mode);
		ShowResult();
		// The waiting panel is hidden first, so the check below proves that the press showed it.
		GameObject.Find("UI Root/Panel_Shop/Waiting").SetActive(false);
		Press(Result(mode), button);
		// Each button sends one purchase item to the Android activity and one pay code to the iOS
		// side: removeads goes with 5 and doublecoins with 4.
		Assert.Contains("currentActivity.purchase(com.dorrevio.furiousracer." + item + ")", Log);
		Assert.Contains("iOSSDK: pay " + pay, Log);
		Assert.True(Shown("UI Root/Panel_Shop/Waiting"));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(1)]
	public void PaidDoubleCoinsCreditsTheTotalAgainAndExitReloadsTheRace(int mode)
	{
		Race(mode);
		ShowResult();
		Engine.Run(2);
		string p = Result(mode);
		// A paid doubling after the count-up credits the 410 again, giving 820, and shows the
		// double marker.
		At(p).SendMessage("DoubleCoinsOnce");
		Assert.Equal(820, PlayerPrefs.GetInt("Gold"));
		Assert.Equal("+820", Text(p + "/SpriteStatus/SpriteTotalCoin/LabelCoin"));
		Assert.True(Shown(p + "/SpriteStatus/SpriteTotalCoin/LabelDouble"));

		// The tweens' ExitResult waits for PlayExitAnimtion
		Engine.Step();
		// One step later the panel is still up, and only PlayExitAnimtion hides it.
		Assert.True(Shown(p));
		At(p).SendMessage("PlayExitAnimtion");
		Assert.False(Shown(p));
		Engine.Step();
		// Exit passes through the loading scene for one frame before the race reloads.
		Assert.Equal("UILoadingSwitchScene", Application.loadedLevelName);
		Engine.Step();
		Assert.Equal("GameScene", Application.loadedLevelName);
	}
}
