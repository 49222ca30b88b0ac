// The scene table of the stand-in player: for each scene, only what its scene file would hold and
// the scripts don't make. Everything else the scripts find by path, and the lookups make it.
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.Scenes["UILoading0"] = () => SplashCamera(new Color(1, 1, 1)).AddComponent<UI_Loading0>();
		Engine.Scenes["UILoading"] = () => SplashCamera(new Color(0, 0, 0)).AddComponent<UI_Loading>();
		Engine.Scenes["UIMain"] = BuildMain;
		Engine.Scenes["UISelect"] = BuildSelect;
		Engine.Scenes["UILevel"] = BuildLevel;
		Engine.Scenes["UILoadingSwitchScene"] = () => new GameObject("UI Root").AddComponent<UI_LoadingSwitchScene>();
		Engine.Scenes["GameScene"] = BuildGame;
	}

	static GameObject SplashCamera(Color color)
	{
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>().backgroundColor = color;
		return camera;
	}

	// Car1..26 under the path, hidden
	static Transform Cars(string path)
	{
		Transform carList = GameObject.Find(path).transform;
		for (int i = 1; i <= 26; i++)
		{
			carList.Find("Car" + i).gameObject.SetActive(false);
		}
		return carList;
	}

	static void Hide(Transform root, string path)
	{
		root.Find(path).gameObject.SetActive(false);
	}

	static void BuildMain()
	{
		Transform root = new GameObject("UI Root").transform;
		UI_Main main = root.gameObject.AddComponent<UI_Main>();
		main._GameGlobalControllerPrefab = Resources.Load("GameGlobalController") as GameObject;
		main._ButtonMusicOn = root.Find("Panel_Option/Button_MusicOn");
		main._ButtonMusicOff = root.Find("Panel_Option/Button_MusicOff");
		Hide(root, "Panel_Option");
		// One title image a language
		for (int i = 0; i < 8; i++)
		{
			// The result is dropped, so this call matters only because lookups here create the
			// missing child; Unity's Transform.Find creates nothing and returns null.
			root.Find("Sprite_Title/Sprite_Title" + i);
		}
		Cars("Quad/CarList");
	}

	static void BuildSelect()
	{
		Transform root = new GameObject("UI Root").transform;
		root.gameObject.AddComponent<UI_Select>();
		Hide(root, "Panel_Confirm");
		Hide(root, "Panel_Shop/Waiting");
		Hide(root, "Panel_Shop");
		Cars("CarList");
	}

	static void BuildLevel()
	{
		Transform root = new GameObject("UI Root").transform;
		root.gameObject.AddComponent<UI_Level>();
		for (int i = 1; i <= 60; i++)
		{
			Transform button = root.Find("Scroll View/Sprite/ButtonLevel" + i);
			button.gameObject.AddComponent<ButtonSelectLevel>();
			button.Find("LabelLevel").GetComponent<UILabel>().text = "" + i;
		}
		root.Find("PanelLevelInfo/SpriteMiddle/SpriteInfoMove").gameObject.AddComponent<UI_LevelInfoMove>();
		Hide(root, "PanelLevelInfo");
		Hide(root, "PanelEndless/GridMapList");
		Hide(root, "PanelEndless");
	}

	static void BuildGame()
	{
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioListener>();
		camera.AddComponent<GameScene>();
		CameraControl cameraControl = camera.AddComponent<CameraControl>();
		cameraControl.height = 2;
		cameraControl.distance = 6;
		cameraControl.stayFlat = true;

		Transform carList = Cars("CarList");
		for (int i = 0; i < carList.childCount; i++)
		{
			Transform car = carList.GetChild(i);
			car.gameObject.AddComponent<Rigidbody>();
			car.gameObject.AddComponent<CarControl>();
			car.Find("Trigger").gameObject.AddComponent<Collider>();
			car.Find("Trigger").gameObject.AddComponent<CarCollisionTrigger>();
		}

		GameObject enemy = new GameObject("Enemy");
		enemy.tag = "Enemy";
		enemy.transform.position = new Vector3(0, 0, 30);
		enemy.AddComponent<Collider>();
		enemy.AddComponent<Enemy>();

		Transform root = new GameObject("UI Root").transform;
		root.gameObject.AddComponent<UI_HUD>();
		root.Find("Panel_Pause/ButtonList").GetComponent<TweenPosition>().onFinished += Panel<UI_Pause>(root, "Panel_Pause").ResumeGame;
		root.Find("Panel_PauseEndless/ButtonList").GetComponent<TweenPosition>().onFinished += Panel<UI_PauseEndless>(root, "Panel_PauseEndless").ResumeGame;
		root.Find("Panel_Result/ButtonList").GetComponent<TweenPosition>().onFinished += Panel<UI_Result>(root, "Panel_Result").ExitResult;
		root.Find("Panel_ResultEndless/ButtonList").GetComponent<TweenPosition>().onFinished += Panel<UI_ResultEndless>(root, "Panel_ResultEndless").ExitResult;
	}

	// A hidden panel with its script
	static T Panel<T>(Transform root, string path) where T : MonoBehaviour, new()
	{
		T script = root.Find(path).gameObject.AddComponent<T>();
		Hide(root, path);
		return script;
	}
}
