using UnityEngine;

// Sits on the race camera beside CameraControl
public class GameScene : MonoBehaviour
{
	public static GameScene _Instance;

	public Transform _Player;
	public UI_HUD _UIHUD;
	public GameObject _LevelController;
	public RunTargetData _TargetData = new RunTargetData();

	// Awake, so that every Start of the scene finds the player, the HUD and the level
	void Awake()
	{
		_Instance = this;

		_Player = GameObject.Find("CarList").transform.Find("Car" + (PlayerPrefs.GetInt("SelectedCar") + 1));
		_Player.gameObject.SetActive(true);

		_UIHUD = GameObject.Find("UI Root").GetComponent<UI_HUD>();

		if (DataInGame.Instance._GameMode == 0)
		{
			_LevelController = Instantiate(Resources.Load("Levels/LevelController" + PlayerPrefs.GetInt("CurLevel"))) as GameObject;
		}
	}
}
