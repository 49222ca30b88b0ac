using UnityEngine;

// The scene between two others: opens the scene named in DataInGame._LoadSceneName
public class UI_LoadingSwitchScene : MonoBehaviour
{
	void Start()
	{
		Application.LoadLevel(DataInGame.Instance._LoadSceneName);
	}
}
