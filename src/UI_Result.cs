/*
 * Drives the end-of-level result panel. It looks up its widgets once on wake. On entry it fills in
 * medal progress and run statistics, adds the earned coins to the saved "Gold" value and counts
 * the coin labels up step by step. Every widget is reached by a path string under the scene object
 * "UI Root", so the panel hierarchy must match those strings. PlayEnterAnimation and
 * PlayExitAnimtion slide the panel parts in and out with their tweens and set or clear the
 * _IsPause flag that ExitResult checks. The button handlers either reset time scale and score
 * before loading another scene, or start an in-app purchase and show a waiting popup.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class UI_Result : MonoBehaviour {

	private Transform _LabelTitle;

	private Transform _SpriteBg;
	private Transform _SpriteStatus;
	private Transform _SpriteMedalList;

	private Transform _ButtonList;

	private UILabel _LabelScore;
	private UILabel _LabelAchSpeed;
	private UILabel _LabelAchReverse;
	private UILabel _LabelNearPass;
	private UILabel _LabelDistance;

	private UILabel _LabelScoreGold;
	private UILabel _LabelAchSpeedGold;
	private UILabel _LabelAchReverseGold;
	private UILabel _LabelNearPassGold;
	private UILabel _LabelDistanceGold;
	private UILabel _LabelTotalGold;

	/// <summary>
	/// True while the panel is shown: PlayEnterAnimation sets it and PlayExitAnimtion clears it,
	/// and ExitResult does nothing while it is true.
	/// </summary>
	private bool _IsPause = false;

	/// <summary>
	/// Coin amounts per category, computed in RefreshLabel and read by CountCoin as the end values
	/// of its count-up; _TotalGold already includes the doubling when the DoubleCoins preference is
	/// 1.
	/// </summary>
	private int _ScoreGold = 0;
	private int _DistanceGold = 0;
	private int _NearPassGold = 0;
	private int _SpeedGold = 0;
	private int _ReverseGold = 0;
	private int _TotalGold = 0;

	/// <summary>
	/// One slider per medal target slot, filled by BindUI; the slot count of three is also written
	/// into both loops that use this array.
	/// </summary>
	private UISlider[] _SliderMedal = new UISlider[3];
	
	private List<TargetData> _TargetData = new List<TargetData>();

	/// <summary>
	/// Every other method uses the references set by BindUI, so they all rely on Awake having run
	/// first.
	/// </summary>
	void Awake() {
		BindUI();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void FixedUpdate() {
	
	}

	/// <summary>
	/// Reads the first three targets of the current level's data, so the level must define at least
	/// three. For each one it sets the slider fill to achieved divided by target, clamped to 0..1,
	/// and writes the name, goal and achieved value into the labels beside the slider. A target
	/// kind not listed in the switch leaves that slot's slider and labels as they were.
	/// </summary>
	private void RefreshMedal() {
		_TargetData = GameScene._Instance._LevelController.GetComponent<LevelController>()._LevelData._TargetData;
		for(int i = 0; i < 3; i++) {
			// Time-based targets show one decimal and "SEC", while count-based ones show whole
			// numbers and "TIMES". The three high-speed kinds read index 0 of their arrays.
			switch(_TargetData[i]._Target) {
				case TargetData.Target.HighSpeed100:
					// Example: 12.0 seconds achieved against a target of 10 gives 1.2, which is
					// clamped to 1, so the slot counts as done.
					_SliderMedal[i].value = Mathf.Clamp((GameScene._Instance._TargetData._HighSpeed[0] / _TargetData[i]._TargetValue), 0f, 1f);
					_SliderMedal[i].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEED);
					_SliderMedal[i].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = ""+_TargetData[i]._TargetValue+" SEC";
					float highSpeed = GameScene._Instance._TargetData._HighSpeed[0];
					_SliderMedal[i].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC", highSpeed);
					break;
				case TargetData.Target.HSContinuous100:
					_SliderMedal[i].value = Mathf.Clamp((GameScene._Instance._TargetData._HighSpeedBestCombo[0] / _TargetData[i]._TargetValue), 0f, 1f);
					_SliderMedal[i].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEEDCOMBO);
					_SliderMedal[i].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = ""+_TargetData[i]._TargetValue+" SEC";
					float highSpeedCombo = GameScene._Instance._TargetData._HighSpeedBestCombo[0];
					_SliderMedal[i].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC", highSpeedCombo);
					break;
				case TargetData.Target.HSNoNP100:
					_SliderMedal[i].value = Mathf.Clamp((GameScene._Instance._TargetData._HighSpeedBestNNP[0] / _TargetData[i]._TargetValue), 0f, 1f);
					_SliderMedal[i].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SPEEDNOPASS);
					_SliderMedal[i].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = ""+_TargetData[i]._TargetValue+" SEC";
					float speedNoNP = GameScene._Instance._TargetData._HighSpeedBestNNP[0];
					_SliderMedal[i].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC", speedNoNP);
					break;
				case TargetData.Target.NearPass:
					// The target value is a float, so the ratio is fractional: 7 near passes
					// against a target of 10 gives 0.7 rather than 0.
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._NearPassCount / _TargetData[i]._TargetValue, 0f, 1f);
					_SliderMedal[i].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASS);
					_SliderMedal[i].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = ""+_TargetData[i]._TargetValue+" TIMES";
					int nearPassCount = GameScene._Instance._TargetData._NearPassCount;
					_SliderMedal[i].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0} TIMES", nearPassCount);
					break;
				case TargetData.Target.NPCombo:
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._NearPassBestCombo / _TargetData[i]._TargetValue, 0f, 1f);
					_SliderMedal[i].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASSCOMBO);
					_SliderMedal[i].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = ""+_TargetData[i]._TargetValue+" TIMES";
					int nearPassCombo = GameScene._Instance._TargetData._NearPassBestCombo;
					_SliderMedal[i].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0} TIMES", nearPassCombo);
					break;
				case TargetData.Target.ReverseDrive:
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._ReverseDrive / _TargetData[i]._TargetValue, 0f, 1f);
					_SliderMedal[i].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVE);
					_SliderMedal[i].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = ""+_TargetData[i]._TargetValue+" SEC";
					float reverseDrive = GameScene._Instance._TargetData._ReverseDrive;
					_SliderMedal[i].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC", reverseDrive);
					break;
				case TargetData.Target.RDContinuous:
					_SliderMedal[i].value = Mathf.Clamp(GameScene._Instance._TargetData._ReverseDriveBestCombo / _TargetData[i]._TargetValue, 0f, 1f);
					_SliderMedal[i].transform.parent.Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVECOMBO);
					_SliderMedal[i].transform.parent.Find("LabelTarget").GetComponent<UILabel>().text = ""+_TargetData[i]._TargetValue+" SEC";
					float reverseDriveCombo = GameScene._Instance._TargetData._ReverseDriveBestCombo;
					_SliderMedal[i].transform.parent.Find("LabelNum").GetComponent<UILabel>().text = string.Format("{0:0.0} SEC", reverseDriveCombo);
					break;
			}
			
			// After clamping, the value can only be 1 when the achieved amount reached or passed
			// the target, so only a met target shows the done sprite; 9.9 of 10 gives 0.99 and
			// hides it.
			if(Mathf.Abs(_SliderMedal[i].value - 1f) < Mathf.Epsilon) {
				_SliderMedal[i].transform.parent.Find("SpriteDone").gameObject.SetActive(true);
			} else {
				_SliderMedal[i].transform.parent.Find("SpriteDone").gameObject.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Fills the statistic labels from the player position and the game's target data, turns them
	/// into coin amounts, adds the total to the gold in PlayerPrefs and starts the count-up. Each
	/// call adds the total again.
	/// </summary>
	private void RefreshLabel() {
		//Distance
		float pos = GameScene._Instance._Player.position.z;
		// Example: a z position of 6000 gives 2.00 KM.
		float km = pos / (1000f * 3f);
		_LabelDistance.text = string.Format("{0:0.00} KM", km); 

		//Achievement
		float achSpeed = GameScene._Instance._TargetData._HighSpeed[0];
		_LabelAchSpeed.text = string.Format("{0:0.0} SEC", achSpeed);

		//Reverse
		float achReverse = GameScene._Instance._TargetData._ReverseDrive;
		_LabelAchReverse.text = string.Format("{0:0.0} SEC", achReverse);

		//NearPass
		int nearPass = GameScene._Instance._TargetData._NearPassCount;
		_LabelNearPass.text = string.Format("x {0:0}", nearPass);

		_LabelScore.text = ""+DataInGame.Instance._Score;
		
		// Integer division drops the remainder, so a score of 1250 gives 12 coins. By the lines
		// below, 2.34 km gives 234, 3 near passes give 60, and 4.2 seconds of high speed give 21.
		_ScoreGold = DataInGame.Instance._Score / 100;
		_DistanceGold = Mathf.RoundToInt(km * 100);
		_NearPassGold = nearPass * 20;
		_SpeedGold = Mathf.RoundToInt(achSpeed * 5);
		_ReverseGold = Mathf.RoundToInt(achReverse * 5);
		_TotalGold = _ScoreGold + _DistanceGold + _NearPassGold + _SpeedGold + _ReverseGold;

		// The doubling is applied before saving, so the stored gold and the displayed total agree.
		if(PlayerPrefs.GetInt("DoubleCoins") == 1) {
			_TotalGold = _TotalGold * 2;
		}

		int gold = PlayerPrefs.GetInt("Gold");
		// Coins are saved at once, before the count-up animation ends, so leaving the screen early
		// still keeps them.
		PlayerPrefs.SetInt("Gold", gold + _TotalGold);

		// The coroutine is started by name, so renaming CountCoin means changing this string too.
		StartCoroutine("CountCoin");

		AudioController.Instance.playCountCoin();
	}

	/// <summary>
	/// Animates each coin label up from zero. Each category counter steps by 2 and the total by 5
	/// per physics step, each clamped to its end value, until all of them reach it. Example: an end
	/// value of 7 shows 2, 4, 6, 7. A category worth 0 stays at 0 and counts as reached at once.
	/// The end values are read from the fields on every step, so a change to _TotalGold while the
	/// loop runs changes where the total stops.
	/// </summary>
	IEnumerator CountCoin() {
		bool countDone = false;
		int scoreGold = 0;
		int distanceGold = 0;
		int nearPassGold = 0;
		int speedGold = 0;
		int reverseGold = 0;
		int totalGold = 0;

		while(!countDone) {
			scoreGold = Mathf.Clamp(scoreGold + 2, 0, _ScoreGold);
			distanceGold = Mathf.Clamp(distanceGold + 2, 0, _DistanceGold);
			nearPassGold = Mathf.Clamp(nearPassGold + 2, 0, _NearPassGold);
			speedGold = Mathf.Clamp(speedGold + 2, 0, _SpeedGold);
			reverseGold = Mathf.Clamp(reverseGold + 2, 0, _ReverseGold);
			totalGold = Mathf.Clamp(totalGold + 5, 0, _TotalGold);

			// The labels are written after this check, so the last pass through the loop still
			// shows the end values before it exits.
			if(scoreGold >= _ScoreGold && distanceGold >= _DistanceGold && nearPassGold >= _NearPassGold 
			&& speedGold >= _SpeedGold && reverseGold >= _ReverseGold && totalGold >= _TotalGold) {
				countDone = true;
			} else {
				countDone = false;
			}
			
			_LabelScoreGold.text = "+" + scoreGold;
			_LabelDistanceGold.text = "+" + distanceGold;
			_LabelNearPassGold.text = "+" + nearPassGold;
			_LabelAchSpeedGold.text = "+" + speedGold;
			_LabelAchReverseGold.text = "+" + reverseGold;
			_LabelTotalGold.text = "+" + totalGold;
			
			// Waiting for a fixed update ties the counting speed to the physics step rather than
			// to the frame rate.
			yield return new WaitForFixedUpdate();
		}
	}

	/// <summary>
	/// Fills in the content before the tweens start, so the panel slides in already complete.
	/// Setting _IsPause blocks ExitResult until the exit animation is played.
	/// </summary>
	public void PlayEnterAnimation() {
		RefreshMedal();
		RefreshLabel();

		_IsPause = true;

		_LabelTitle.GetComponent<TweenPosition>().PlayForward();
		_SpriteBg.GetComponent<TweenAlpha>().PlayForward();
		_SpriteStatus.GetComponent<TweenPosition>().PlayForward();
		_SpriteMedalList.GetComponent<TweenPosition>().PlayForward();
		_ButtonList.GetComponent<TweenPosition>().PlayForward();
	}

	/// <summary>
	/// Plays the same five tweens in reverse and clears _IsPause so that ExitResult can go ahead.
	/// </summary>
	public void PlayExitAnimtion() {
		_IsPause = false;

		_LabelTitle.GetComponent<TweenPosition>().PlayReverse();
		_SpriteBg.GetComponent<TweenAlpha>().PlayReverse();
		_SpriteStatus.GetComponent<TweenPosition>().PlayReverse();
		_SpriteMedalList.GetComponent<TweenPosition>().PlayReverse();
		_ButtonList.GetComponent<TweenPosition>().PlayReverse();
	}

	/// <summary>
	/// Each navigation button takes the same steps. It plays the click sound, hides the banner ad
	/// and restores time scale to 1 so the next scene runs at normal speed. It then clears the run
	/// score and loads a scene.
	/// </summary>
	public void Button_Menu() {
		AudioController.Instance.playSFXButtonClick();
		AndroidSDKAdmob.Instance.hideBannerAD();

		Time.timeScale = 1;
		DataInGame.Instance._Score = 0;
		Application.LoadLevel("UIMain");
	}

	public void Button_Restart() {
		AudioController.Instance.playSFXButtonClick();	
		AndroidSDKAdmob.Instance.hideBannerAD();

		Time.timeScale = 1;
		DataInGame.Instance._Score = 0;
		// Restart goes through the loading scene, which is given the name of the scene to open
		// next through _LoadSceneName.
		DataInGame.Instance._LoadSceneName = "GameScene";
		Application.LoadLevel("UILoadingSwitchScene");
	}

	public void Button_Shop() {
		AudioController.Instance.playSFXButtonClick();
		AndroidSDKAdmob.Instance.hideBannerAD();

		Time.timeScale = 1;
		DataInGame.Instance._Score = 0;
		Application.LoadLevel("UISelect");
	}

	public void Button_Next() {
		AudioController.Instance.playSFXButtonClick();
		AndroidSDKAdmob.Instance.hideBannerAD();

		Time.timeScale = 1;
		DataInGame.Instance._Score = 0;
		Application.LoadLevel("UILevel");
	}

	/// <summary>
	/// Starts the purchase through both the Android and the iOS plugin and shows the Waiting popup.
	/// That popup lives under Panel_Shop, not under this panel, so that object must exist under UI
	/// Root.
	/// </summary>
	public void Button_RemoveAds() {
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.purchase("com.dorrevio.furiousracer.removeads");

		GameObject go = GameObject.Find("UI Root");
		Transform popup = go.transform.Find("Panel_Shop/Waiting");
		popup.gameObject.SetActive(true);

		iOSSDK.pay(5);
	}	

	/// <summary>
	/// Looks the button up by its full path from UI Root, so it works before BindUI has set any
	/// field; BindUI calls it first.
	/// </summary>
	public void DisableButtonRemoveAds() {
		GameObject go = GameObject.Find("UI Root");
		Transform popup = go.transform;
		popup.Find("Panel_Result/ButtonList/ButtonRemoveAds").gameObject.SetActive(false);
	}

	public void Button_Double() {
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.purchase("com.dorrevio.furiousracer.doublecoins");

		GameObject go = GameObject.Find("UI Root");
		Transform popup = go.transform.Find("Panel_Shop/Waiting");
		popup.gameObject.SetActive(true);

		iOSSDK.pay(4);
	}

	public void DisableButtonDouble() {
		GameObject go = GameObject.Find("UI Root");
		Transform popup = go.transform;
		popup.Find("Panel_Result/ButtonList/ButtonDouble").gameObject.SetActive(false);
	}

	/// <summary>
	/// Adds whatever _TotalGold holds at that moment to the saved gold a second time, then doubles
	/// the shown total, so the stored gain matches the doubled figure. If CountCoin is still
	/// running, it keeps counting toward the new total.
	/// </summary>
	public void DoubleCoinsOnce() {
		int gold = PlayerPrefs.GetInt("Gold");
		PlayerPrefs.SetInt("Gold", gold + _TotalGold);

		_TotalGold = _TotalGold * 2;
		_LabelTotalGold.text = "+" + _TotalGold;

		GameObject go = GameObject.Find("UI Root");
		Transform popup = go.transform;
		popup.Find("Panel_Result/SpriteStatus/SpriteTotalCoin/LabelDouble").gameObject.SetActive(true);
	}

	/// <summary>
	/// Acts only after PlayExitAnimtion has cleared _IsPause. It then hides this panel and reloads
	/// the game scene through the loading scene.
	/// </summary>
	public void ExitResult() {
		if(!_IsPause) {
			Time.timeScale = 1;
			gameObject.SetActive(false);

			DataInGame.Instance._LoadSceneName = "GameScene";
			Application.LoadLevel("UILoadingSwitchScene");
		}
	}

	/// <summary>
	/// Caches widget references and writes the localized captions. A missing path makes Find return
	/// null, and the GetComponent call after it then throws, so every path string must match the
	/// panel hierarchy.
	/// </summary>
	private void BindUI() {
		//Disable the remove ads button if ads is disabled
		if(PlayerPrefs.GetInt("ADEnabled") == 0) {
			DisableButtonRemoveAds();
		}

		//Disable the double button if the double coins was activated
		if(PlayerPrefs.GetInt("DoubleCoins") == 1) {
			DisableButtonDouble();
		}

		GameObject go = GameObject.Find("UI Root");
		Transform popup = go.transform;

		_LabelTitle = popup.Find("Panel_Result/Label");
		// The title is the localized caption, two spaces, then the level number saved under
		// CurLevel.
		_LabelTitle.GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.LEVEL) +"  "+ PlayerPrefs.GetInt("CurLevel");

		_SpriteBg = popup.Find("Panel_Result/Sprite");

		_SpriteStatus = popup.Find("Panel_Result/SpriteStatus");
		_SpriteMedalList = popup.Find("Panel_Result/SpriteMedalList");

		_ButtonList = popup.Find("Panel_Result/ButtonList");

		popup.Find("Panel_Result/SpriteStatus/SpriteScore/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SCORE);
		popup.Find("Panel_Result/SpriteStatus/SpriteHighSpeed/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEED);
		popup.Find("Panel_Result/SpriteStatus/SpriteReverseDrive/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVE);
		popup.Find("Panel_Result/SpriteStatus/SpriteNearPass/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASS);
		popup.Find("Panel_Result/SpriteStatus/SpriteDistance/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.DISTANCE);
		popup.Find("Panel_Result/SpriteStatus/SpriteTotalCoin/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.TOTALCOINS);

		//Disable the double icon if not enabled
		if(PlayerPrefs.GetInt("DoubleCoins") == 0) {
			popup.Find("Panel_Result/SpriteStatus/SpriteTotalCoin/LabelDouble").gameObject.SetActive(false);
		}

		for(int i = 0; i < 3; i++) {
			// For i = 0 this finds "Panel_Result/SpriteMedalList/SpriteTarget1/SpriteMedal1Back".
			// RefreshMedal then reaches that slot's labels and done sprite through the slider's
			// parent, SpriteTarget1.
			_SliderMedal[i] = popup.Find("Panel_Result/SpriteMedalList/SpriteTarget"+ (i+1) +"/SpriteMedal"+(i+1)+"Back").GetComponent<UISlider>();
		}

		_LabelScore = popup.Find("Panel_Result/SpriteStatus/SpriteScore/Label").GetComponent<UILabel>();
		_LabelAchSpeed = popup.Find("Panel_Result/SpriteStatus/SpriteHighSpeed/Label").GetComponent<UILabel>();
		_LabelAchReverse = popup.Find("Panel_Result/SpriteStatus/SpriteReverseDrive/Label").GetComponent<UILabel>();
		_LabelNearPass = popup.Find("Panel_Result/SpriteStatus/SpriteNearPass/Label").GetComponent<UILabel>();
		_LabelDistance = popup.Find("Panel_Result/SpriteStatus/SpriteDistance/Label").GetComponent<UILabel>();

		_LabelScoreGold = popup.Find("Panel_Result/SpriteStatus/SpriteScore/LabelCoin").GetComponent<UILabel>();
		_LabelAchSpeedGold = popup.Find("Panel_Result/SpriteStatus/SpriteHighSpeed/LabelCoin").GetComponent<UILabel>();
		_LabelAchReverseGold = popup.Find("Panel_Result/SpriteStatus/SpriteReverseDrive/LabelCoin").GetComponent<UILabel>();
		_LabelNearPassGold = popup.Find("Panel_Result/SpriteStatus/SpriteNearPass/LabelCoin").GetComponent<UILabel>();
		_LabelDistanceGold = popup.Find("Panel_Result/SpriteStatus/SpriteDistance/LabelCoin").GetComponent<UILabel>();
		_LabelTotalGold = popup.Find("Panel_Result/SpriteStatus/SpriteTotalCoin/LabelCoin").GetComponent<UILabel>();

		UILabel levelTitle = popup.Find("Panel_Result/SpriteMedalList/LabelLevel").GetComponent<UILabel>();
		levelTitle.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.LEVEL) +" "+ PlayerPrefs.GetInt("CurLevel") + " TARGETS";
	}
}
