/*
 * Sets up the main menu and handles its buttons. Start creates the global controller prefab only
 * once per run, applies the saved music and sound settings, and shows the selected car in its
 * saved colour. It also starts two repeating timers: one flips _ShowH5orAdmob every 30 s, and the
 * other refreshes the localized title and play label every 0.1 s. The option and music buttons
 * toggle panels or audio and save their state in PlayerPrefs.
 */
using UnityEngine;

public class UI_Main : MonoBehaviour 
{
	public Transform _ButtonMusicOn;
	public Transform _ButtonMusicOff;
	public Transform _Title;

	public GameObject _GameGlobalControllerPrefab;	//声音，存档，版本控制
	private Transform _PanelOption;
	private UILabel _LabelPlay;
	
	/// <summary>
	/// Because this flag is static, it survives scene reloads within one run, so returning to this
	/// menu does not instantiate the controller a second time.
	/// </summary>
	public static bool _DidGameGlobalControllerCreate = false;	

	private void Start () 
	{

		if (!_DidGameGlobalControllerCreate) 
		{
			Instantiate (_GameGlobalControllerPrefab);
			_DidGameGlobalControllerCreate = true;
		}

		DataInGame.Instance._IsFirstAdShow = false;
		if (!DataInGame.Instance._IsAdRequested)
		{
			DataInGame.Instance._IsAdRequested = true;
		}

		AndroidSDKAdmob.Instance.showBannerAD();
		AndroidSDKAdmob.Instance.hideBannerAD();

		// The first call comes after 2 s, and the later ones every 30 s.
		InvokeRepeating ("showAD",2,30);

		//SFX ON/OFF
		if (PlayerPrefs.GetInt("IsMusicOn") == 1)
		{
			AudioController.Instance.musicOn();
		}
		else
		{
			AudioController.Instance.musicOff();
		}

		if (PlayerPrefs.GetInt("IsSoundOn") == 1)
		{
			AudioController.Instance.soundOn();
		}
		else
		{
			AudioController.Instance.soundOff();
		}

		Transform c_CarList = GameObject.Find("Quad/CarList").transform;
		int CarID = PlayerPrefs.GetInt("SelectedCar");
		
		// Cars are named Car1 onward from the 0-based "SelectedCar". The body material at
		// _MaterialID takes the colour at index "ColorSelected{CarID}". Since this is a shared
		// material, every renderer using it shows the change.
		c_CarList.Find("Car"+(CarID+1)).gameObject.SetActive(true);
		c_CarList.Find("Car"+(CarID+1)+"/Body").GetComponent<Renderer>().sharedMaterials[DataInGame.Instance._CarData[CarID]._MaterialID].color = DataInGame.Instance._CarData[CarID]._Color[PlayerPrefs.GetInt("ColorSelected"+CarID)];

		Transform c_UIRoot = GameObject.Find("UI Root").transform;
		_PanelOption = c_UIRoot.Find("Panel_Option");
		_LabelPlay = c_UIRoot.Find("Button_Play/Label").GetComponent<UILabel>();
		_Title = c_UIRoot.Find("Sprite_Title");

		// Repeats every 0.1 s after a 0.01 s delay, so the title image and play label follow the
		// current language on each pass.
		InvokeRepeating("RefreshLocalization",0.01f,0.1f);

		if(PlayerPrefs.GetInt("ADEnabled") == 1)
			AndroidSDKAdmob.Instance.requestIntersitialAD();
		
		LocalizationTool.Instance.SetImg(_Title);
	}

	public void RefreshLocalization()
	{
		LocalizationTool.Instance.SetImg(_Title);
		
		_LabelPlay.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.PLAY);
	}

	/// <summary>
	/// Flips between 0 and 1, and any other value becomes 0.
	/// </summary>
	void showAD()
	{
		if(DataInGame.Instance._ShowH5orAdmob == 0)
			DataInGame.Instance._ShowH5orAdmob = 1;
		else
			DataInGame.Instance._ShowH5orAdmob = 0;
	}
	
	private void Update () 
	{
		// Unity also reports the Android back button as Escape.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			AndroidSDKAdmob.Instance.showInterstitialAD();
			AndroidSDK.Instance.exitGame();
		}
	}
	
	private void FixedUpdate () 
	{

	}

	public void Button_Play()
	{
		AudioController.Instance.playSFXButtonClick();
		
		Application.LoadLevel("UISelect");
	}
	
	public void Button_Option()
	{
		AudioController.Instance.playSFXButtonClick();
		
		_PanelOption.gameObject.SetActive(true);
	}
	
	public void Button_CloseOption()
	{
		AudioController.Instance.playSFXButtonClick();

		_PanelOption.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// The music buttons keep the On and Off buttons mutually exclusive and save the choice as
	/// IsMusicOn, which Start reads on the next visit.
	/// </summary>
	public void Button_MusicOn()
	{
		AudioController.Instance.playSFXButtonClick();
		AudioController.Instance.musicOn();

		_ButtonMusicOn.gameObject.SetActive(true);
		_ButtonMusicOff.gameObject.SetActive(false);
		
		PlayerPrefs.SetInt("IsMusicOn",1);
	}
	
	public void Button_MusicOff()
	{
		AudioController.Instance.musicOff();
		
		_ButtonMusicOn.gameObject.SetActive(false);
		_ButtonMusicOff.gameObject.SetActive(true);
		
		PlayerPrefs.SetInt("IsMusicOn",0);
	}

	public void Button_Rate()
	{
		AudioController.Instance.playSFXButtonClick();
	}
	
	public void Button_Share()
	{
		AudioController.Instance.playSFXButtonClick();
	}

	public void Button_Leaderboard()
	{
		iOSSDK.showLeaderboard();
	}
}
