using UnityEngine;

public class DataInGame : MonoBehaviour
{
	public int _GameMode;	// 0 level, 1 endless one-way, 2 endless two-way
	public string _LoadSceneName;	// the scene that UILoadingSwitchScene opens
	public int _EndlessMapID;
	public bool _IsFirstAdShow;
	public bool _IsAdRequested;
	public int _ShowH5orAdmob;
	public int _Score;
	public int _AccOrBrake;
	public int[] _LevelUnlock = new int[60];	// achievements needed per level
	public CarData[] _CarData = new CarData[26];

	private static DataInGame _Instance;

	public static DataInGame Instance
	{
		get
		{
			if (_Instance == null)
			{
				_Instance = FindObjectOfType(typeof(DataInGame)) as DataInGame;
				if (_Instance == null)
				{
					GameObject container = new GameObject("_DataInGame");

					DontDestroyOnLoad(container);
					_Instance = container.AddComponent<DataInGame>();
				}
			}

			return _Instance;
		}
	}

	void Awake()
	{
		_Instance = this;
		DontDestroyOnLoad(_Instance.gameObject);

		for (int i = 0; i < _LevelUnlock.Length; i++)
		{
			_LevelUnlock[i] = 3 * i;
		}

		// One palette for every car, colour 0 is the base colour
		Color[] palette = { new Color(1, 1, 1), new Color(1, 0, 0), new Color(0, 0, 1), new Color(1, 1, 0), new Color(0, 1, 0), new Color(0, 0, 0) };

		// Car 0 is free, the others cost more and drive better with the index
		for (int i = 0; i < _CarData.Length; i++)
		{
			_CarData[i] = new CarData();
			_CarData[i]._CarPrice = 2000 * i;
			_CarData[i]._SpeedMax = 150 + 4 * i;
			_CarData[i]._Acc = 30 + i;
			_CarData[i]._Dec = 100 + 2 * i;
			_CarData[i]._XSensitivity = 0.012f + 0.018f * i / 25;
			_CarData[i]._MaterialID = 0;
			_CarData[i]._Color = palette;
		}
	}
}
