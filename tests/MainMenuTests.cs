/*
 * Drives the main menu scene through GameTest's Load, Press and Engine helpers and checks what the
 * scene leaves behind: one global controller, audio volumes and car colour read from PlayerPrefs,
 * localized labels, option panels, and the ad and leaderboard calls written to Log. Each test sets
 * its prefs before Load so that the scene reads them at start. Sources reads the AudioSource
 * components of the global controller clone, with music at index 0 and sound at index 1. Timing
 * tests move the simulated clock with Engine.Run and Engine.Step rather than waiting.
 */
using UnityEngine;
using Xunit;

public class MainMenuTests : GameTest
{
	static AudioSource[] Sources => At("GameGlobalController(Clone)").GetComponents<AudioSource>();

	[Fact]
	public void GlobalControllerIsMadeOnce()
	{
		Load("UIMain");
		// Loading the menu a second time must not add a second controller clone to the roots.
		Load("UIMain");
		Assert.Single(Engine.Roots, o => o.name == "GameGlobalController(Clone)");
	}

	[Theory]
	[InlineData(1, 0)]
	[InlineData(0, 1)]
	public void SavedMusicAndSoundAreAppliedAtStart(int music, int sound)
	{
		PlayerPrefs.SetInt("IsMusicOn", music);
		PlayerPrefs.SetInt("IsSoundOn", sound);
		Load("UIMain");
		// Music plays at a tenth of full volume, so pref 1 expects 0.1 and pref 0 expects 0, while
		// sound is either full volume 1 or 0.
		Assert.Equal(music * 0.1f, Sources[0].volume);
		Assert.Equal(sound, Sources[1].volume);
	}

	[Fact]
	public void SelectedCarIsShownInItsSavedColour()
	{
		PlayerPrefs.SetInt("SelectedCar", 4);
		PlayerPrefs.SetInt("ColorSelected4", 2);
		Load("UIMain");
		// The car list is numbered from 1, so saved index 4 shows Car5, and ColorSelected4 picks
		// colour 2 of car data entry 4.
		Assert.True(Shown("Quad/CarList/Car5"));
		Assert.False(Shown("Quad/CarList/Car1"));
		Assert.Equal(DataInGame.Instance._CarData[4]._Color[2], At("Quad/CarList/Car5/Body").GetComponent<Renderer>().sharedMaterials[0].color);
	}

	[Fact]
	public void PlayLabelAndTitleFollowTheSavedLanguage()
	{
		PlayerPrefs.SetInt("Language", 2);
		Load("UIMain");
		Engine.Step();
		AssertLanguage(2, "JOUER");

		PlayerPrefs.SetInt("Language", 7);
		// The pref changes after the scene has loaded, so the label and title are expected to
		// follow it within 0.1 s without a reload.
		Engine.Run(0.1f);
		AssertLanguage(7, "遊びます");
	}

	static void AssertLanguage(int language, string play)
	{
		Assert.Equal(play, Text("UI Root/Button_Play/Label"));
		for (int i = 0; i < 8; i++)
		{
			// Only the title sprite whose suffix equals the language is shown, and the other seven
			// are hidden.
			Assert.Equal(i == language, Shown("UI Root/Sprite_Title/Sprite_Title" + i));
		}
	}

	[Fact]
	public void PlayButtonOpensTheGarage()
	{
		Load("UIMain");
		Press("UI Root", "Button_Play");
		Assert.Equal("UISelect", Application.loadedLevelName);
	}

	[Fact]
	public void OptionButtonsShowAndHideTheOptionPanel()
	{
		Load("UIMain");
		Press("UI Root", "Button_Option");
		Assert.True(Shown("UI Root/Panel_Option"));
		Press("UI Root", "Button_CloseOption");
		Assert.False(Shown("UI Root/Panel_Option"));
	}

	[Fact]
	public void MusicButtonsSetTheVolumeSwapTheButtonsAndSaveTheChoice()
	{
		Load("UIMain");
		Press("UI Root", "Button_Option");
		foreach (bool on in new[] { true, false })
		{
			Press("UI Root", on ? "Button_MusicOn" : "Button_MusicOff");
			// Music on means volume 0.1 and off means 0, and the visible button and the saved
			// IsMusicOn follow the same choice.
			Assert.Equal(on ? 0.1f : 0, Sources[0].volume);
			Assert.Equal(on, Shown("UI Root/Panel_Option/Button_MusicOn"));
			Assert.Equal(!on, Shown("UI Root/Panel_Option/Button_MusicOff"));
			Assert.Equal(on ? 1 : 0, PlayerPrefs.GetInt("IsMusicOn"));
		}
	}

	[Fact]
	public void LeaderboardButtonOpensGameCenter()
	{
		Load("UIMain");
		Press("UI Root", "Button_Leaderboard");
		Assert.Contains("iOSSDK: showLeaderboard", Log);
	}

	[Fact]
	public void BannerIsLoadedThenHiddenAtStartAndTheOldOneDestroyedOnReturn()
	{
		Load("UIMain");
		int loaded = Log.IndexOf("Ad: banner ca-app-pub-0000000000000000/0000000000 loaded");
		Assert.InRange(loaded, 0, Log.IndexOf("Ad: banner hidden"));
		Assert.DoesNotContain("Ad: banner destroyed", Log);
		Load("UIMain");
		// Only the second load, which returns to the menu, destroys the banner made by the first.
		Assert.Contains("Ad: banner destroyed", Log);
	}

	// The interstitial is requested at start only when ads are enabled
	[Theory]
	[InlineData(1)]
	[InlineData(0)]
	public void BackKeyShowsTheLoadedInterstitialOrRequestsOneThenAsksToExit(int adEnabled)
	{
		PlayerPrefs.SetInt("ADEnabled", adEnabled);
		Load("UIMain");
		Assert.Equal(adEnabled == 1, Log.Contains("Ad: interstitial"));
		Engine.Press(KeyCode.Escape);
		// The back key shows an interstitial only when one is loaded; with ads off it requests one
		// instead, so the loaded line appears either way.
		Assert.Equal(adEnabled == 1, Log.Contains("Ad: interstitial shown"));
		Assert.Contains("Ad: interstitial ca-app-pub-0000000000000000/1111111111 loaded", Log);
		// Whatever the ad setting, the back key ends with the exit prompt.
		Assert.EndsWith("currentActivity.showExit()", Log.TrimEnd());
	}

	[Fact]
	public void AdFlagFlipsAtTwoSecondsAndEveryThirtySeconds()
	{
		Load("UIMain");
		// The durations add up: 1.9 s gives flag 0, 2.1 s gives 1, 31.9 s still gives 1 and 32.1 s
		// gives 0, so the flag flips at 2 s and then every 30 s.
		foreach (var (seconds, flag) in new[] { (1.9f, 0), (0.2f, 1), (29.8f, 1), (0.2f, 0) })
		{
			Engine.Run(seconds);
			Assert.Equal(flag, DataInGame.Instance._ShowH5orAdmob);
		}
	}
}
