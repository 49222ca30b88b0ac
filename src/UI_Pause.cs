/*
 * Drives the in-game pause panel for levels that have medal targets. Awake calls BindUI, which
 * looks up and caches the panel's widgets under "UI Root/Panel_Pause". PlayEnterAnimation fills
 * the run statistics and medal progress from GameScene, sets the pause flag and plays the panel's
 * tweens forward. Button_Resume starts the reverse tweens through PlayExitAnimtion, which clears
 * the flag so ResumeGame can restore time, hide the panel and reset the HUD. The Menu, Restart and
 * Shop buttons instead restore time, clear the score and load another scene.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Pause : MonoBehaviour
{
	#region Member Variable

	// Label
	private Transform _LabelTitle;

	/// <summary>
	/// Panel parts whose TweenPosition or TweenAlpha components are played forward on enter and in
	/// reverse on exit, so each bound object must carry that tween.
	/// </summary>
	private Transform _SpriteBg;
	private Transform _SpriteStatus;
	private Transform _SpriteMedalList;
	private Transform _ButtonList;

	// Label
	private UILabel _LabelScore;

	/// <summary>
	/// Value labels on the status sprite, rewritten by RefreshLabel each time the panel opens;
	/// their LabelName siblings are localized once in BindUI.
	/// </summary>
	private UILabel _LabelAchSpeed;
	private UILabel _LabelAchReverse;
	private UILabel _LabelNearPass;
	private UILabel _LabelDistance;

	// Slider
	private bool _IsPause = false;

	/// <summary>
	/// One slider per medal target; each slider's parent also holds the LabelName, LabelTarget,
	/// LabelNum and SpriteDone children that RefreshMedal writes or toggles.
	/// </summary>
	private UISlider[] _SliderMedal = new UISlider[3];
	/// <summary>
	/// Replaced in RefreshMedal by the level's own target list, so this empty list is only a
	/// placeholder until the panel first opens.
	/// </summary>
	private List<TargetData> _TargetData = new List<TargetData>();

	#endregion Member Variable

	#region Unity System

	/// <summary>
	/// Binding in Awake caches every widget before any caller can reach PlayEnterAnimation or the
	/// refresh methods.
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
	/// Reads the current level's targets and this run's counters from GameScene, then for each of
	/// the three medal slots sets the slider fill, the localized name, the target text and the
	/// current value text.
	/// </summary>
	private void RefreshMedal()
	{
		// Medal
		_TargetData = GameScene._Instance._LevelController.GetComponent<LevelController>()._LevelData._TargetData;
		// Reads indexes 0 to 2 directly, so the level's target list needs at least three entries
		// or the indexer throws.
		for (int i = 0; i < 3; ++i)
		{
			// A target kind not listed here leaves that slot's slider and labels as they were, and
			// the done check below then uses the old slider value.
			switch (_TargetData[i]._Target)
			{
				// Slider fill is current divided by target, clamped to 0..1; a current value of 15
				// against a target of 10 gives 1.5, clamped to 1, which lights the done sprite.
				case TargetData.Target.HighSpeed100:
					// Slider
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._HighSpeed[0] / _TargetData[i]._TargetValue, 0.0f, 1.0f);

					// Name
					_SliderMedal[i].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEED);

					// Target Number
					_SliderMedal[i].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = _TargetData[i]._TargetValue + " SEC";

					// Curret Number
					float speedtrans = GameScene._Instance._TargetData._HighSpeed[0];
					// "{0:0.0}" shows one decimal, so 12.34 appears as "12.3 SEC".
					_SliderMedal[i].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC", speedtrans);
					break;

				// Same layout as the high-speed case, but progress comes from the best high-speed
				// combo value.
				case TargetData.Target.HSContinuous100:
					// Slider
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._HighSpeedBestCombo[0] / _TargetData[i]._TargetValue, 0.0f, 1.0f);

					// Name
					_SliderMedal[i].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEEDCOMBO);

					// Target Number
					_SliderMedal[i].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = _TargetData[i]._TargetValue + " SEC";

					// Curret Number
					float combotrans = GameScene._Instance._TargetData._HighSpeedBestCombo[0];
					_SliderMedal[i].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC", combotrans);
					break;

				// Same layout again, using the best high-speed value tracked alongside near
				// passes.
				case TargetData.Target.HSNoNP100:
					// Slider
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._HighSpeedBestNNP[0] / _TargetData[i]._TargetValue, 0.0f, 1.0f);

					// Name
					_SliderMedal[i].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SPEEDNOPASS);

					// Target Number
					_SliderMedal[i].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = _TargetData[i]._TargetValue + " SEC";

					// Curret Number
					float nnptrans = GameScene._Instance._TargetData._HighSpeedBestNNP[0];
					_SliderMedal[i].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC", nnptrans);
					break;

				// Near-pass targets are counts, so the target and current texts use " TIMES"
				// instead of " SEC".
				case TargetData.Target.NearPass:
					// Slider
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._NearPassCount / _TargetData[i]._TargetValue, 0.0f, 1.0f);

					// Name
					_SliderMedal[i].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASS);

					// Target Number
					_SliderMedal[i].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = _TargetData[i]._TargetValue + " TIMES";

					// Curret Number
					float passtrans = GameScene._Instance._TargetData._NearPassCount;
					// "{0:0}" rounds to a whole number with no decimals.
					_SliderMedal[i].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0} TIMES", passtrans);
					break;

				case TargetData.Target.NPCombo:
					// Slider
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._NearPassBestCombo / _TargetData[i]._TargetValue, 0.0f, 1.0f);

					// Name
					_SliderMedal[i].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASSCOMBO);

					// Target Number
					_SliderMedal[i].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = _TargetData[i]._TargetValue + " TIMES";

					// Curret Number
					float comtrans = GameScene._Instance._TargetData._NearPassBestCombo;
					_SliderMedal[i].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0} TIMES", comtrans);
					break;

				// Reverse-drive targets read single values rather than the first element of an
				// array as the high-speed cases do.
				case TargetData.Target.ReverseDrive:
					// Slider
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._ReverseDrive / _TargetData[i]._TargetValue, 0.0f, 1.0f);

					// Name
					_SliderMedal[i].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVE);

					// Target Number
					_SliderMedal[i].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = _TargetData[i]._TargetValue + " SEC";

					// Curret Number
					float driveTrans = GameScene._Instance._TargetData._ReverseDrive;
					_SliderMedal[i].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC", driveTrans);
					break;

				case TargetData.Target.RDContinuous:
					// Slider
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._ReverseDriveBestCombo / _TargetData[i]._TargetValue, 0.0f, 1.0f);

					// Name
					_SliderMedal[i].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVECOMBO);

					// Target Number
					_SliderMedal[i].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = _TargetData[i]._TargetValue + " SEC";

					// Curret Number
					float rdcomboTrans = GameScene._Instance._TargetData._ReverseDriveBestCombo;
					_SliderMedal[i].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC", rdcomboTrans);
					break;
			}

			// Show Done or Not
			if (Mathf.Abs(_SliderMedal[i].value - 1.0f) < Mathf.Epsilon)
			{
				// The epsilon test passes only when the clamp above returned exactly 1, that is
				// when the current value met or passed the target.
				_SliderMedal[i].transform.parent.Find("SpriteDone").gameObject.SetActive(true);
			}
			else
			{
				// Explicitly hidden on every refresh so a slot whose progress dropped below 1
				// since the last pause does not keep its done mark.
				_SliderMedal[i].transform.parent.Find("SpriteDone").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Copies distance, high speed, reverse drive, near passes and score from the running game into
	/// the status labels.
	/// </summary>
	private void RefreshLabel()
	{
		// Distance
		float value = GameScene._Instance._Player.position.z;
		// Player z position is divided by 3000 for display; z = 4500 gives 1.5, shown as "1.50
		// KM".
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
		// "x {0:0}" prints the count with a leading "x", e.g. 7 becomes "x 7".
		_LabelNearPass.text = string.Format("x {0:0}", pass);

		// Score
		_LabelScore.text = "" + DataInGame.Instance._Score;
	}

	#endregion UI Refresh Function

	#region UI Play Animation

	/// <summary>
	/// Refreshes the displayed data before the tweens start so the panel slides in already showing
	/// the current values.
	/// </summary>
	public void PlayEnterAnimation()
	{
		// Refresh
		RefreshLabel();
		RefreshMedal();
		// Holds ResumeGame off while the panel is shown; only PlayExitAnimtion clears it.
		_IsPause = true;

		// Play Animtion
		_LabelTitle.GetComponent<TweenPosition>().Play();
		// The background fades with an alpha tween while the other parts move with position
		// tweens.
		_SpriteBg.GetComponent<TweenAlpha>().Play();
		_SpriteStatus.GetComponent<TweenPosition>().Play();
		_SpriteMedalList.GetComponent<TweenPosition>().Play();
		_ButtonList.GetComponent<TweenPosition>().Play();
	}

	/// <summary>
	/// Reverses every tween played on enter; clearing the flag first lets ResumeGame act once it is
	/// called.
	/// </summary>
	public void PlayExitAnimtion()
	{
		// Once this is false, ResumeGame will restore time and close the panel on its next call.
		_IsPause = false;

		// Play Tween
		_LabelTitle.GetComponent<TweenPosition>().PlayReverse();
		_SpriteBg.GetComponent<TweenAlpha>().PlayReverse();
		_SpriteStatus.GetComponent<TweenPosition>().PlayReverse();
		_SpriteMedalList.GetComponent<TweenPosition>().PlayReverse();
		_ButtonList.GetComponent<TweenPosition>().PlayReverse();
	}

	#endregion UI Play Animation

	#region Button Event

	// Btn Menu -> Back to Menu
	public void Button_Menu()
	{
		// Leaving the game scene needs time scale back at 1 because Time.timeScale is global and
		// outlives scene loads.
		AudioController.Instance.playSFXButtonClick();

		// Hide Banner Ad
		AndroidSDKAdmob.Instance.hideBannerAD();

		// Reset Time
		Time.timeScale = 1.0f;

		// Reset the Score
		DataInGame.Instance._Score = 0;

		// The accelerate/brake value is cleared only when the "AccMode" preference is 1; other
		// modes keep it.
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
		// Same clean-up as Button_Menu before leaving the scene.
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
		// Goes through the loading scene, which is given "GameScene" through DataInGame as the
		// scene to open next.
		Application.LoadLevel("UILoadingSwitchScene");
	}

	// Btn Shop -> Back to Select
	public void Button_Shop()
	{
		// Same clean-up as the other exit buttons, then loads the select scene.
		AudioController.Instance.playSFXButtonClick();

		// Hide Banner Ad
		AndroidSDKAdmob.Instance.hideBannerAD();

		// Reset Time
		Time.timeScale = 1.0f;

		// Reset Score
		DataInGame.Instance._Score = 0;

		if (PlayerPrefs.GetInt("AccMode") == 1)
		{
			DataInGame.Instance._AccOrBrake = 0;
		}

		// Select Scene
		Application.LoadLevel("UISelect");
	}

	// Btn Resume -> Resume Game
	public void Button_Resume()
	{
		// Does not touch Time.timeScale; it restarts the engine sound for the player's car and
		// starts the exit tweens, and time is restored later in ResumeGame.
		AudioController.Instance.playSFXButtonClick();

		// Hide Banner Ad
		AndroidSDKAdmob.Instance.hideBannerAD();

		// Resume Engine
		AudioController.Instance.playSFXEngine(GameScene._Instance._Player.GetComponent<CarControl>()._EngineID);

		// Tween Animation
		PlayExitAnimtion();
	}

	/// <summary>
	/// Restores time, hides this panel and resets the HUD, but only after PlayExitAnimtion has
	/// cleared the pause flag; while the panel is open it does nothing.
	/// </summary>
	public void ResumeGame()
	{
		// Guards against resuming while the panel is still showing, since _IsPause is true from
		// PlayEnterAnimation until PlayExitAnimtion.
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
	/// Finds each widget by path from the "UI Root" object; a missing path makes Find return null
	/// and the following GetComponent call throw.
	/// </summary>
	private void BindUI()
	{
		// Root
		Transform panel = GameObject.Find("UI Root").transform;

		// Title
		_LabelTitle = panel.Find("Panel_Pause/Label");
		// The title text is localized once here, not on each pause.
		_LabelTitle.GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.PAUSE);

		// Sprite
		_SpriteBg = panel.Find("Panel_Pause/Sprite");
		_SpriteStatus = panel.Find("Panel_Pause/SpriteStatus");
		_SpriteMedalList = panel.Find("Panel_Pause/SpriteMedalList");
		_ButtonList = panel.Find("Panel_Pause/ButtonList");

		// Name
		panel.Find("Panel_Pause/SpriteStatus/SpriteScore/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SCORE);
		panel.Find("Panel_Pause/SpriteStatus/SpriteHighSpeed/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEED);
		panel.Find("Panel_Pause/SpriteStatus/SpriteReverseDrive/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVE);
		panel.Find("Panel_Pause/SpriteStatus/SpriteNearPass/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASS);
		panel.Find("Panel_Pause/SpriteStatus/SpriteDistance/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.DISTANCE);

		// Medal
		for (int i = 0; i < 3; ++i)
		{
			// Paths are built from i + 1, so slot 0 binds SpriteTarget1/SpriteMedal1Back, slot 1
			// SpriteTarget2/SpriteMedal2Back and slot 2 SpriteTarget3/SpriteMedal3Back.
			_SliderMedal[i] = panel.Find("Panel_Pause/SpriteMedalList/SpriteTarget" + (i + 1) + "/SpriteMedal" + (i + 1) + "Back").GetComponent<UISlider>();
		}

		// Label
		_LabelScore 		= panel.Find("Panel_Pause/SpriteStatus/SpriteScore/Label").GetComponent<UILabel>();
		_LabelAchSpeed 		= panel.Find("Panel_Pause/SpriteStatus/SpriteHighSpeed/Label").GetComponent<UILabel>();
		_LabelAchReverse 	= panel.Find("Panel_Pause/SpriteStatus/SpriteReverseDrive/Label").GetComponent<UILabel>();
		_LabelNearPass 		= panel.Find("Panel_Pause/SpriteStatus/SpriteNearPass/Label").GetComponent<UILabel>();
		_LabelDistance 		= panel.Find("Panel_Pause/SpriteStatus/SpriteDistance/Label").GetComponent<UILabel>();

		// Level
		UILabel levelText = panel.Find("Panel_Pause/SpriteMedalList/LabelLevel").GetComponent<UILabel>();
		// Joins the localized level word, the "CurLevel" preference and the localized target word
		// with spaces; level 3 gives "<level word> 3 <target word>". It is read once at bind time.
		levelText.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.LEVEL) + " " + PlayerPrefs.GetInt("CurLevel") + " " + LocalizationTool.Instance.SetText(LocalizationTool.LabelID.TARGET);
	}

	#endregion Bind Label
}
