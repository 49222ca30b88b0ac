/*
 * Checks the level map scene: which levels unlock for the number of earned medal targets, the info
 * panel for a level, the endless-mode panel, and the scene switch that starts a race. Earned
 * targets are seeded as Level{n}Target{j} prefs before the scene loads, and the map recomputes
 * MaxLevel from them. Level buttons are pressed with an OnClick message and the panel buttons with
 * messages to UI Root, each followed by one frame. A race start passes through the loading-switch
 * scene, which opens the scene stored in DataInGame one frame later.
 */
using UnityEngine;
using Xunit;

public class LevelMapTests : GameTest
{
	const string Map = "UI Root/Scroll View/Sprite/ButtonLevel";
	const string Grid = "UI Root/PanelEndless/GridMapList";

	// 33 achievements: medals 1 and 3 of level 1, medal 2 of level 2, every medal of levels 51..60
	static void Earn33()
	{
		// 2 medals of level 1, 1 of level 2 and 3 × 10 for levels 51..60 make 2 + 1 + 30 = 33.
		PlayerPrefs.SetInt("Level1Target0", 1);
		PlayerPrefs.SetInt("Level1Target2", 1);
		PlayerPrefs.SetInt("Level2Target1", 1);
		for (int n = 51; n <= 60; n++)
		{
			for (int j = 0; j < 3; j++)
			{
				PlayerPrefs.SetInt("Level" + n + "Target" + j, 1);
			}
		}
	}

	static void AssertPlayable(int n, int mapSprite)
	{
		string b = Map + n + "/";
		Assert.True(Shown(b + "SpriteLevelList/Sprite" + mapSprite), "map of level " + n);
		Assert.True(Shown(b + "LabelLevel"));
		Assert.True(Shown(b + "SpriteMedalList"));
		Assert.False(Shown(b + "SpriteLevelList/SpriteSpecial"), "lock of level " + n);
	}

	static Color Medal(int n, int j)
	{
		return At(Map + n + "/SpriteMedalList/SpriteMedal" + j + "Back/SpriteMedal").GetComponent<UISprite>().color;
	}

	// Target i of the open level info: its one icon, name, value with unit and done mark
	static void AssertTarget(int i, string icon, string name, string value, bool done)
	{
		string m = "UI Root/PanelLevelInfo/SpriteMiddle/SpriteMedal" + i + "/";
		Transform icons = At(m + "SpriteMedalBack/SpriteMedal").transform;
		// Counts the active icons so that an icon left on from a level shown earlier fails the
		// check.
		int shown = 0;
		for (int k = 0; k < icons.childCount; k++)
		{
			shown += icons.GetChild(k).gameObject.activeSelf ? 1 : 0;
		}
		Assert.Equal(1, shown);
		Assert.True(Shown(m + "SpriteMedalBack/SpriteMedal/" + icon));
		Assert.Equal(name, Text(m + "LabelName"));
		Assert.Equal(value, Text(m + "LabelTargetNum"));
		Assert.Equal(done, Shown(m + "SpriteDone"));
	}

	[Fact]
	public void MapUnlocksTheLevelsWhoseThresholdTheAchievementsMeet()
	{
		Earn33();
		Load("UILevel");
		Assert.Equal("33", Text("UI Root/Sprite/Label"));
		// 33 reaches the threshold of level 12 but not the 36 that level 13 shows as its unlock
		// price, so MaxLevel becomes 12.
		Assert.Equal(12, PlayerPrefs.GetInt("MaxLevel"));
		for (int n = 1; n <= 12; n++)
		{
			// Levels 1–10 use map sprite 1 and 11–12 map sprite 2.
			AssertPlayable(n, n <= 10 ? 1 : 2);
		}
		Assert.False(Shown(Map + "11/SpriteLevelList/Sprite1"));

		string locked = Map + "13/";
		Assert.True(Shown(locked + "SpriteLevelList/SpriteSpecial"));
		Assert.False(Shown(locked + "SpriteLevelList/Sprite2"));
		Assert.False(Shown(locked + "LabelLevel"));
		Assert.False(Shown(locked + "SpriteMedalList"));
		Assert.Equal("36", Text(locked + "SpriteLevelList/SpriteSpecial/LabelUnlock/Label"));
		Assert.Equal("解锁", Text(locked + "SpriteLevelList/SpriteSpecial/LabelUnlock"));
		// Only the next locked level is shown; those past it are hidden.
		Assert.False(Shown(Map + "14"));
		Assert.False(Shown(Map + "60"));

		// A strip shows past six levels each: 12 shows the first and not the second
		Assert.True(Shown("UI Root/Scroll View/Sprite/Sprite0"));
		Assert.False(Shown("UI Root/Scroll View/Sprite/Sprite1"));

		// Level 1 has medals 1 and 3 earned and medal 2 not, which is black; level 2's medal 2 is
		// earned.
		Assert.Equal(new Color(1, 56 / 255f, 56 / 255f), Medal(1, 1));
		Assert.Equal(new Color(0, 0, 0), Medal(1, 2));
		Assert.Equal(new Color(49 / 255f, 127 / 255f, 1), Medal(1, 3));
		Assert.Equal(new Color(162 / 255f, 56 / 255f, 1), Medal(2, 2));

		Press("UI Root", "ButtonBackToSelect");
		Assert.Equal("UISelect", Application.loadedLevelName);
	}

	[Fact]
	public void EveryTargetEarnedUnlocksAllLevelsWhateverMaxLevelWasStored()
	{
		for (int n = 1; n <= 60; n++)
		{
			for (int j = 0; j < 3; j++)
			{
				PlayerPrefs.SetInt("Level" + n + "Target" + j, 1);
			}
		}
		// First with no MaxLevel stored, then with 59
		for (int run = 0; run < 2; run++)
		{
			Load("UILevel");
			Assert.Equal("180", Text("UI Root/Sprite/Label"));
			Assert.Equal(60, PlayerPrefs.GetInt("MaxLevel"));
			for (int n = 1; n <= 60; n++)
			{
				// (n + 9) / 10 gives the map sprite: level 1 → 1, 10 → 1, 11 → 2, 60 → 6.
				AssertPlayable(n, (n + 9) / 10);
			}
			Assert.True(Shown("UI Root/Scroll View/Sprite/Sprite8"));
			PlayerPrefs.SetInt("MaxLevel", 59);
		}
	}

	[Fact]
	public void LevelButtonShowsTheLevelInfoAndStartsTheRace()
	{
		PlayerPrefs.SetInt("Level1Target1", 1);
		Load("UISelect");
		// The map is reached through the garage's buy and select-level buttons; the extra step
		// lets the level scene start.
		Press("UI Root", "Button_BuyCar");
		Press("UI Root", "Button_SelectLevel");
		Engine.Step();
		// A non-zero mode set first shows that a level button resets the mode to 0.
		DataInGame.Instance._GameMode = 2;

		Press(Map + "1", "OnClick");
		Assert.Equal(1, PlayerPrefs.GetInt("CurLevel"));
		Assert.Equal(0, DataInGame.Instance._GameMode);
		Assert.Contains("Umeng: StartLevel 1", Log);
		Assert.True(Shown("UI Root/PanelLevelInfo"));
		Assert.Equal("关卡   1", Text("UI Root/PanelLevelInfo/SpriteBottom/LabelLevel"));
		Assert.True(Shown("LevelInfo/SpriteLevelInfoList/Sprite1"));
		AssertTarget(1, "SpriteSpeed", "高速行驶", "6 SEC", false);
		// Only target 2 of level 1 was earned, so only its done mark shows.
		AssertTarget(2, "SpriteSpeedNp", "高速无擦车", "6 SEC", true);
		AssertTarget(3, "SpriteNearPassCombo", "擦车连击", "2 TIMES", false);

		Press("UI Root", "ButtonCloseLevelInfo");
		// The map picture hides at once, while the panel stays for 0.36 s and hides on the next
		// frame.
		Assert.False(Shown("LevelInfo/SpriteLevelInfoList"));
		Engine.Run(0.36f);
		Assert.True(Shown("UI Root/PanelLevelInfo"));
		Engine.Step();
		Assert.False(Shown("UI Root/PanelLevelInfo"));

		Press(Map + "1", "OnClick");
		Press("UI Root", "ButtonStartLevel");
		Assert.Equal("GameScene", DataInGame.Instance._LoadSceneName);
		// Starting goes through the loading-switch scene, which opens GameScene one frame later.
		Assert.Equal("UILoadingSwitchScene", Application.loadedLevelName);
		Engine.Step();
		Assert.Equal("GameScene", Application.loadedLevelName);
	}

	[Fact]
	public void LevelInfoShowsEachTargetTypeAndTheMapOfTheLevel()
	{
		Earn33();
		Load("UILevel");
		// Each level shown replaces the icons of the one before
		Press(Map + "1", "OnClick");
		// Level 1 is shown first so that its icons must be replaced by those of level 2.
		Press(Map + "2", "OnClick");
		AssertTarget(1, "SpriteSpeedCombo", "连续高速行驶", "7 SEC", false);
		AssertTarget(2, "SpriteNearPass", "擦车", "3 TIMES", true);
		AssertTarget(3, "SpriteReverse", "逆向行驶", "7 SEC", false);
		Press(Map + "3", "OnClick");
		AssertTarget(1, "SpriteSpeedNp", "高速无擦车", "8 SEC", false);
		AssertTarget(2, "SpriteNearPassCombo", "擦车连击", "3 TIMES", false);
		AssertTarget(3, "SpriteReverseCombo", "连续逆向行驶", "8 SEC", false);

		// Closing hides the map of the level shown; level 11 is on the second map
		Press("UI Root", "ButtonCloseLevelInfo");
		Engine.Run(0.4f);
		Press(Map + "11", "OnClick");
		Assert.False(Shown("LevelInfo/SpriteLevelInfoList/Sprite1"));
		Assert.True(Shown("LevelInfo/SpriteLevelInfoList/Sprite2"));
		Press("UI Root", "ButtonCloseLevelInfo");
		// Closing deactivates the map picture itself, not just an ancestor.
		Assert.False(At("LevelInfo/SpriteLevelInfoList/Sprite2").activeSelf);
	}

	[Fact]
	public void EndlessPanelPicksAWayAndAMapAndStartsTheRace()
	{
		Load("UILevel");
		Press("UI Root", "ButtonShowEndless");
		Assert.True(Shown("UI Root/PanelEndless"));
		// The map grid stays hidden until a one-way or two-way mode is chosen, which sets mode 1
		// or 2.
		Assert.False(Shown(Grid));
		Press("UI Root", "ButtonOneWay");
		Assert.Equal(1, DataInGame.Instance._GameMode);
		Assert.True(Shown(Grid));

		Press("UI Root", "ButtonCloseEndless");
		// The grid is still shown at 0.46 s and the panel is gone by 0.52 s.
		Engine.Run(0.46f);
		Assert.True(Shown(Grid));
		Engine.Run(0.06f);
		Assert.False(Shown("UI Root/PanelEndless"));

		// Opened again, it asks for a way first
		Press("UI Root", "ButtonShowEndless");
		Assert.False(Shown(Grid));
		Press("UI Root", "ButtonTwoWay");
		Assert.Equal(2, DataInGame.Instance._GameMode);
		Assert.True(Shown(Grid));
		Press("UI Root", "ButtonMap3");
		Assert.Equal(3, DataInGame.Instance._EndlessMapID);
		Assert.Equal("UILoadingSwitchScene", Application.loadedLevelName);
		Engine.Step();
		Assert.Equal("GameScene", Application.loadedLevelName);
	}

	[Fact]
	public void EachEndlessMapButtonStoresItsOwnMap()
	{
		// Each of the six map buttons, 0..5, stores its own index and starts GameScene through the
		// loading scene.
		for (int k = 0; k < 6; k++)
		{
			Load("UILevel");
			Press("UI Root", "ButtonOneWay");
			Press("UI Root", "ButtonMap" + k);
			Assert.Equal(k, DataInGame.Instance._EndlessMapID);
			Assert.Equal("GameScene", DataInGame.Instance._LoadSceneName);
			Engine.Step();
			Assert.Equal("GameScene", Application.loadedLevelName);
		}
	}

	[Fact]
	public void LoadingSwitchOpensTheSceneNamedForIt()
	{
		// The scene to open is read from DataInGame, set here before the loading scene starts.
		DataInGame.Instance._LoadSceneName = "UILevel";
		Load("UILoadingSwitchScene");
		Assert.Equal("UILevel", Application.loadedLevelName);
	}
}
