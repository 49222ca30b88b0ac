/*
 * Drives the pause panel for endless runs, which shows run statistics but no medal targets. Awake
 * binds the widgets under "UI Root/Panel_PauseEndless"; PlayEnterAnimation refreshes the labels,
 * sets the pause flag and tweens the title, background, status and buttons in. Button_Resume
 * starts the reverse tweens through PlayExitAnimtion, which clears the flag so ResumeGame can
 * restore time, hide the panel and reset the HUD. The other buttons restore time, clear the score
 * and leave for another scene.
 */
using UnityEngine;

public class UI_PauseEndless : MonoBehaviour
{
	#region Member Variable

	// Label
	private Transform _LabelTitle;
	/// <summary>
	/// Panel parts animated by PlayEnterAnimation and PlayExitAnimtion; each needs its
	/// TweenPosition or TweenAlpha component.
	/// </summary>
	private Transform _SpriteBg;
	private Transform _SpriteStatus;
	private Transform _SpriteMedalList;
	private Transform _ButtonList;

	// Label
	private UILabel _LabelScore;
	/// <summary>
	/// Value labels refreshed by RefreshLabel whenever the panel opens.
	/// </summary>
	private UILabel _LabelAchSpeed;
	private UILabel _LabelAchReverse;
	private UILabel _LabelNearPass;
	private UILabel _LabelDistance;

	// Slider
	private bool _IsPause = false;
	private UISlider[] _SliderMedal = new UISlider[3];
	private Transform[] _SpriteMedal = new Transform[21];

	#endregion Member Variable

	#region Unity System

	/// <summary>
	/// Caches every widget before PlayEnterAnimation can be called.
	/// </summary>
	private void Awake()
	{
		BindUI();
	}

	// Use this for initialization
	private void Start()
	{
	}

	// Update is called once per frame
	private void Update()
	{
	}

	private void FixedUpdate()
	{
	}

	#endregion Unity System

	#region UI Refresh Function

	/// <summary>
	/// Same statistics as the level pause panel, read from GameScene and DataInGame when the panel
	/// opens.
	/// </summary>
	private void RefreshLabel()
	{
		// Distance
		float value = GameScene._Instance._Player.position.z;
		// Player z divided by 3000 is shown with two decimals; z = 6000 gives "2.00 KM".
		float km = value / 3000.0f;
		_LabelDistance.text = string.Format("{0:0.00} KM", km);

		// HighSpeed
		float high = GameScene._Instance._TargetData._HighSpeed[0];
		_LabelAchSpeed.text = string.Format("{0:0.0} SEC", high);

		// Reverse
		float drive = GameScene._Instance._TargetData._ReverseDrive;
		_LabelAchReverse.text = string.Format("{0:0.0} SEC", drive);

		// NearPass
		int pass = GameScene._Instance._TargetData._NearPassCount;
		_LabelNearPass.text = string.Format("x {0:0}", pass);

		// Score
		_LabelScore.text = "" + DataInGame.Instance._Score;
	}

	#endregion UI Refresh Function

	#region UI Play Animation

	/// <summary>
	/// Refreshes first so the labels are current as the panel slides in; there is no medal refresh
	/// here.
	/// </summary>
	public void PlayEnterAnimation()
	{
		// Refresh
		RefreshLabel();
		// Keeps ResumeGame inactive until PlayExitAnimtion clears it.
		_IsPause = true;

		// Play Animtion
		_LabelTitle.GetComponent<TweenPosition>().Play();
		_SpriteBg.GetComponent<TweenAlpha>().Play();
		_SpriteStatus.GetComponent<TweenPosition>().Play();
		_ButtonList.GetComponent<TweenPosition>().Play();
	}

	/// <summary>
	/// Reverses the four tweens started on enter and clears the flag that ResumeGame checks.
	/// </summary>
	public void PlayExitAnimtion()
	{
		_IsPause = false;

		// Play Tween
		_LabelTitle.GetComponent<TweenPosition>().PlayReverse();
		_SpriteBg.GetComponent<TweenAlpha>().PlayReverse();
		_SpriteStatus.GetComponent<TweenPosition>().PlayReverse();
		_ButtonList.GetComponent<TweenPosition>().PlayReverse();
	}

	#endregion UI Play Animation

	#region Button Event

	// Btn Shop -> Back to Select
	public void Button_Shop()
	{
		// Time.timeScale is global and survives scene loads, so it is set back to 1 before
		// leaving.
		AudioController.Instance.playSFXButtonClick();
		
		// Hide Banner Ad
		AndroidSDKAdmob.Instance.hideBannerAD();
		
		// Reset Time
		Time.timeScale = 1.0f;
		
		// Reset Score
		DataInGame.Instance._Score = 0;
		
		// Clears the accelerate/brake value only when the "AccMode" preference is 1.
		if (PlayerPrefs.GetInt("AccMode") == 1)
		{
			DataInGame.Instance._AccOrBrake = 0;
		}
		
		// Select Scene
		Application.LoadLevel("UISelect");
	}

	// Btn Menu -> Back to Menu
	public void Button_Menu()
	{
		// Same clean-up as Button_Shop, then loads the main menu scene.
		AudioController.Instance.playSFXButtonClick();

		// Hide Banner Ad
		AndroidSDKAdmob.Instance.hideBannerAD();

		// Reset Time
		Time.timeScale = 1.0f;
		
		// Reset the Score
		DataInGame.Instance._Score = 0;

		if (PlayerPrefs.GetInt("AccMode") == 1)
		{
			DataInGame.Instance._AccOrBrake = 0;
		}
		
		// Menu Scene
		Application.LoadLevel("UIMain");
	}

	// Btn Restart -> Restart Game
	public void Button_Restart()
	{
		// Same clean-up, then restarts through the loading scene.
		AudioController.Instance.playSFXButtonClick();

		// Hide Banner Ad
		AndroidSDKAdmob.Instance.hideBannerAD();

		// Reset Time
		Time.timeScale = 1.0f;

		// Reset the Score
		DataInGame.Instance._Score = 0;

		if (PlayerPrefs.GetInt("AccMode") == 1)
		{
			DataInGame.Instance._AccOrBrake = 0;
		}
		
		// Loading Scene
		DataInGame.Instance._LoadSceneName = "GameScene";
		// The loading scene reads _LoadSceneName, set just above to "GameScene".
		Application.LoadLevel("UILoadingSwitchScene");
	}

	// Btn Resume -> Resume Game
	public void Button_Resume()
	{
		// Leaves time scale unchanged; restarts the car's engine sound and begins the exit tweens,
		// and ResumeGame restores time afterwards.
		AudioController.Instance.playSFXButtonClick();

		// Hide Banner Ad
		AndroidSDKAdmob.Instance.hideBannerAD();

		// Resume Engine
		AudioController.Instance.playSFXEngine(GameScene._Instance._Player.GetComponent<CarControl>()._EngineID);
		
		// Tween Animation
		PlayExitAnimtion();
	}

	/// <summary>
	/// Acts only once the pause flag is cleared: restores time, hides this panel and resets the
	/// HUD.
	/// </summary>
	public void ResumeGame()
	{
		// _IsPause stays true from PlayEnterAnimation until PlayExitAnimtion, so calls made while
		// the panel is open do nothing.
		if (!_IsPause)
		{
			// Resume
			Time.timeScale = 1.0f;
			
			// Close UI_Pause
			this.gameObject.SetActive(false);
			
			// UI Reset
			GameScene._Instance._UIHUD.ReadyReset();
		}
	}

	#endregion Button Event

	#region Bind Label

	/// <summary>
	/// Looks up widgets by path under "UI Root"; a wrong path returns null and the GetComponent
	/// call that follows throws.
	/// </summary>
	private void BindUI()
	{
		// Root
		Transform panel = GameObject.Find("UI Root").transform;
		
		// Title
		_LabelTitle = panel.Find("Panel_PauseEndless/Label");
		// The title is localized once at bind time.
		_LabelTitle.GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.PAUSE);
		
		// Sprite
		_SpriteBg = panel.Find("Panel_PauseEndless/Sprite");
		_SpriteStatus = panel.Find("Panel_PauseEndless/SpriteStatus");
		_ButtonList = panel.Find("Panel_PauseEndless/ButtonList");
		
		// Name
		panel.Find("Panel_PauseEndless/SpriteStatus/SpriteScore/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SCORE);
		panel.Find("Panel_PauseEndless/SpriteStatus/SpriteHighSpeed/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEED);
		panel.Find("Panel_PauseEndless/SpriteStatus/SpriteReverseDrive/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVE);
		panel.Find("Panel_PauseEndless/SpriteStatus/SpriteNearPass/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASS);
		panel.Find("Panel_PauseEndless/SpriteStatus/SpriteDistance/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.DISTANCE);

		// Label
		_LabelScore = panel.Find("Panel_PauseEndless/SpriteStatus/SpriteScore/Label").GetComponent<UILabel>();
		_LabelAchSpeed = panel.Find("Panel_PauseEndless/SpriteStatus/SpriteHighSpeed/Label").GetComponent<UILabel>();
		_LabelAchReverse = panel.Find("Panel_PauseEndless/SpriteStatus/SpriteReverseDrive/Label").GetComponent<UILabel>();
		_LabelNearPass = panel.Find("Panel_PauseEndless/SpriteStatus/SpriteNearPass/Label").GetComponent<UILabel>();
		// Only the status labels are bound; this panel has no medal sliders or level label to look
		// up.
		_LabelDistance = panel.Find("Panel_PauseEndless/SpriteStatus/SpriteDistance/Label").GetComponent<UILabel>();
	}

	#endregion Bind Label
}
