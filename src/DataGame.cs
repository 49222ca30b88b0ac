/*
 * Keeps one DataGame across scene loads, found or made by Instance, and counts the level targets
 * that PlayerPrefs marks as earned.
 */
using UnityEngine;

public class DataGame : MonoBehaviour
{
	private static DataGame _Instance;

	public static DataGame Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = FindObjectOfType(typeof(DataGame)) as DataGame;
				if (_Instance == null)
				{
					GameObject container = new GameObject("_DataGame");

					DontDestroyOnLoad(container);
					_Instance = container.AddComponent<DataGame>();
				}
			}

			return _Instance;
		}
	}

	void Awake()
	{
		_Instance = this;
		DontDestroyOnLoad(_Instance.gameObject);
	}

	// The number of earned level targets: the keys Level{n}Target{j} that are not 0
	public int getAchNum()
	{
		int achNum = 0;
		// Sixty levels of three targets each give a count from 0 to 180, and a key that was never
		// set reads as 0.
		for (int i = 1; i <= 60; i++)
		{
			for (int j = 0; j < 3; j++)
			{
				if (PlayerPrefs.GetInt("Level" + i + "Target" + j) != 0)
					achNum++;
			}
		}
		return achNum;
	}
}
