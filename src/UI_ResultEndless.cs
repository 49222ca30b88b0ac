/*
 * Builds the endless-mode result panel, awards the run's coins, and drives the panel's buttons.
 * Awake binds every label and tween target by path under "UI Root", so the panel's hierarchy must
 * exist before this component wakes. PlayEnterAnimation reads the run stats, computes the coin
 * reward, adds it to the saved "Gold" total, and starts a coroutine that counts the labels up. The
 * exit animation clears the flag that ExitResult checks, so exiting only works once the panel is
 * not showing.
 */
using UnityEngine;
using System.Collections;

public class UI_ResultEndless : MonoBehaviour 
{
	private Transform 			_LabelTitle;
	private Transform 			_SpriteBg;
	private Transform 			_SpriteStatus;
	private Transform 			_ButtonList;

	private UILabel		 		_LabelScore;
	private UILabel		 		_LabelAchSpeed;
	private UILabel		 		_LabelAchReverse;
	private UILabel		 		_LabelNearPass;
	private UILabel		 		_LabelDistance;
	private UILabel		 		_LabelScoreGold;
	private UILabel		 		_LabelAchSpeedGold;
	private UILabel		 		_LabelAchReverseGold;
	private UILabel		 		_LabelNearPassGold;
	private UILabel		 		_LabelDistanceGold;
	private UILabel		 		_LabelTotalGold;

	/// <summary>
	/// Set while the panel is showing; ExitResult does nothing while it is true.
	/// </summary>
	private bool 				_IsPause = false;

	/// <summary>
	/// Coin targets for each category, set by RefreshLabel and read by CountCoin as the end points
	/// of the count-up.
	/// </summary>
	private int					_ScoreGold = 0;
	private int					_DistanceGold = 0;
	private int 				_NearPassGold = 0;
	private int 				_SpeedGold = 0;
	private int 				_ReverseGold = 0;
	/// <summary>
	/// The saved total after any "DoubleCoins" doubling, which DoubleCoinsOnce also reads and
	/// doubles.
	/// </summary>
	private int 				_TotalGold = 0;

	// Use this for initialization
	void Awake() 
	{
		BindUI ();
	}
	void Start () 
	{		
	}
	// Update is called once per frame
	void Update () 
	{
	}
	// FixedUpdate
	void FixedUpdate()
	{
	}
	// Refresh Label
	private void RefreshLabel ()
	{
		// The player's z position is read as the distance, and 3000 units count as one KM, so z =
		// 4500 shows "1.50 KM".
		float _DistanceGet = GameScene._Instance._Player.position.z;
		float _CalculateDistance = _DistanceGet / 3000;

		_LabelDistance.text = string.Format ("{0:0.00} KM", _CalculateDistance);
		
		float _BestSpeed = GameScene._Instance._TargetData._HighSpeed [0];
		_LabelAchSpeed.text = string.Format ("{0:0.0} SEC", _BestSpeed);
		
		float _ReverseTime = GameScene._Instance._TargetData._ReverseDrive;
		_LabelAchReverse.text = string.Format ("{0:0.0} SEC", _ReverseTime);
		
		int _BestNearPass = GameScene._Instance._TargetData._NearPassCount;
		_LabelNearPass.text = string.Format ("x {0:0}", _BestNearPass);
		
		_LabelScore.text = "" + DataInGame.Instance._Score;

		// The score uses integer division, so a score of 2350 gives 23 coins and anything under
		// 100 gives 0. Example: 1.5 KM, 3 near passes, 12.4 s speed and 3.0 s reverse give 150 +
		// 60 + 62 + 15, which makes 310 with the score.
		_ScoreGold = DataInGame.Instance._Score / 100;
		_DistanceGold = Mathf.RoundToInt (_CalculateDistance * 100);
		_NearPassGold = _BestNearPass * 20;
		_SpeedGold =  Mathf.RoundToInt (_BestSpeed * 5);
		_ReverseGold = Mathf.RoundToInt (_ReverseTime * 5);

		_TotalGold = _ScoreGold + _DistanceGold + _NearPassGold + _SpeedGold + _ReverseGold;
	
		// With the stored double-coins flag set to 1, the example total of 310 becomes 620 before
		// it is saved.
		if (PlayerPrefs.GetInt ("DoubleCoins") == 1)
		{
			_TotalGold *= 2;
		}

		// Each call adds the reward to the stored gold again, so RefreshLabel must run once per
		// result.
		int _CurrentGold = PlayerPrefs.GetInt ("Gold");
		PlayerPrefs.SetInt("Gold", (_CurrentGold + _TotalGold));
		
		StartCoroutine("CountCoin"); 
		AudioController.Instance.playCountCoin ();
	}
	
	/// <summary>
	/// Counts the coin labels up from zero, one step per physics step. Each category grows by 2 and
	/// the total by 5, clamped at its target, so a target of 150 takes 75 steps. The loop body runs
	/// at least once, so zero targets still show "+0".
	/// </summary>
	private IEnumerator CountCoin ()
	{
		bool countDone = false;
		
		int scoreGold = 0;
		int distanceGold = 0;
		int nearPassGold = 0;
		int speedGold = 0;
		int reverseGold = 0;
		int totalGold = 0;
		
		while (!countDone)
		{
			scoreGold = Mathf.Clamp(scoreGold + 2, 0, _ScoreGold);
			distanceGold = Mathf.Clamp(distanceGold + 2, 0, _DistanceGold);
			nearPassGold = Mathf.Clamp(nearPassGold + 2, 0, _NearPassGold);
			speedGold = Mathf.Clamp(speedGold + 2, 0, _SpeedGold);
			reverseGold = Mathf.Clamp(reverseGold + 2, 0, _ReverseGold);		
			totalGold = Mathf.Clamp(totalGold + 5, 0, _TotalGold);
		
			// The count ends only when every counter, the total included, has reached its target.
			if (scoreGold >= _ScoreGold &&
				distanceGold >= _DistanceGold &&
				nearPassGold >= _NearPassGold &&
				speedGold >= _SpeedGold &&
				reverseGold >= _ReverseGold &&
				totalGold >=_TotalGold)
			{
				countDone = true;
			}
			_LabelScoreGold.text = "+"+scoreGold;
			_LabelDistanceGold.text = "+"+distanceGold;
			_LabelNearPassGold.text = "+"+nearPassGold;
			_LabelAchSpeedGold.text = "+"+speedGold;
			_LabelAchReverseGold.text = "+"+reverseGold;
			_LabelTotalGold.text = "+"+totalGold;
			
			yield return new WaitForFixedUpdate();
		}
	}

	// Play Enter Animation
	public void PlayEnterAnimation ()
	{
		// Both modes fill the labels and mark the panel as showing before the tweens play forward.
		if (DataInGame.Instance._GameMode == 1)
		{
			RefreshLabel ();
			_IsPause = true;
		}
		else
		{
			RefreshLabel ();
			_IsPause = true;
		}
		_LabelTitle.GetComponent<TweenPosition>().PlayForward ();
		_SpriteBg.GetComponent<TweenAlpha>().PlayForward ();
		_SpriteStatus.GetComponent<TweenPosition>().PlayForward ();
		_ButtonList.GetComponent<TweenPosition>().PlayForward ();
	}
	
	// Play Exit Animtion
	public void PlayExitAnimtion ()
	{
		_IsPause = false;
		_LabelTitle.GetComponent<TweenPosition>().PlayReverse ();
		_SpriteBg.GetComponent<TweenAlpha>().PlayReverse ();
		_SpriteStatus.GetComponent<TweenPosition>().PlayReverse ();
		_ButtonList.GetComponent<TweenPosition>().PlayReverse ();
	}

	// Open Shop Panel
	public void Button_Shop ()
	{
		AudioController.Instance.playSFXButtonClick();
		AndroidSDKAdmob.Instance.hideBannerAD ();
		// Time.timeScale carries over into the loaded scene, so it is set back to 1 first.
		Time.timeScale = 1.0f;
		DataInGame.Instance._Score = 0;
		Application.LoadLevel ("UISelect");
	}

	// Restart Button
	public void Button_Restart ()
	{
		AudioController.Instance.playSFXButtonClick();
		AndroidSDKAdmob.Instance.hideBannerAD ();
		Time.timeScale = 1.0f;
		DataInGame.Instance._Score = 0;
		// The loading scene reads this name to know which scene to open next.
		DataInGame.Instance._LoadSceneName = "GameScene";
		Application.LoadLevel ("UILoadingSwitchScene");
	}
	
	// Menu Button
	public void Button_Menu ()
	{
		AudioController.Instance.playSFXButtonClick();
		AndroidSDKAdmob.Instance.hideBannerAD ();
		Time.timeScale = 1.0f;
		DataInGame.Instance._Score = 0;
		Application.LoadLevel ("UIMain");
	}
	
	// Buy Method
	public void Button_RemoveAds ()	
	{
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.purchase("com.dorrevio.furiousracer.removeads");
		// Shows the shop's waiting overlay while the purchase request is pending.
		GameObject.Find ("UI Root").transform.Find ("Panel_Shop/Waiting").gameObject.SetActive(true);
		iOSSDK.pay (5);
	}

	/// <summary>
	/// Looks up "UI Root" itself, so BindUI can call it before its own lookups.
	/// </summary>
	public void DisableButtonRemoveAds()
	{
		Transform _UIRoot = GameObject.Find ("UI Root").transform;
		_UIRoot.Find ("Panel_ResultEndless/ButtonList/ButtonRemoveAds").gameObject.SetActive(false);
	}

	// Buy Method
	public void Button_Double ()
	{
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.purchase("com.dorrevio.furiousracer.doublecoins");
		GameObject.Find ("UI Root").transform.Find ("Panel_Shop/Waiting").gameObject.SetActive(true);
		iOSSDK.pay (4);
	}
	
	public void DisableButtonDouble()
	{
		Transform _UIRoot = GameObject.Find ("UI Root").transform;
		_UIRoot.Find ("Panel_ResultEndless/ButtonList/ButtonDouble").gameObject.SetActive(false);
	}
	/// <summary>
	/// Adds the current _TotalGold to the stored gold once more, then shows the doubled figure and
	/// the double marker. With a total of 310, the stored gold gains another 310 and the label
	/// reads "+620".
	/// </summary>
	public void DoubleCoinsOnce()
	{
		int _CurrentGold = PlayerPrefs.GetInt ("Gold");
		PlayerPrefs.SetInt("Gold", (_CurrentGold + _TotalGold));
		_TotalGold *= 2;
		_LabelTotalGold.text = "+"+_TotalGold;
		
		Transform _UIRoot = GameObject.Find ("UI Root").transform;
		_UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteTotalCoin/LabelDouble").gameObject.SetActive(true);

	}

	public void ExitResult ()
	{
		// Acts only when the panel is not showing, which is before PlayEnterAnimation or after
		// PlayExitAnimtion.
		if (!_IsPause)
		{
			Time.timeScale = 1;
			this.gameObject.SetActive (false);
			DataInGame.Instance._LoadSceneName = "GameScene";
			Application.LoadLevel ("UILoadingSwitchScene");
		}
	}
	
	public void Button_Video ()
	{
	}

	private void BindUI ()
	{
		// Hides the remove-ads button when the stored ad flag is 0, and the double button once
		// double coins are owned.
		if (PlayerPrefs.GetInt ("ADEnabled") == 0)
		{
			DisableButtonRemoveAds();
		}

		if (PlayerPrefs.GetInt ("DoubleCoins") == 1)
		{
			DisableButtonDouble();
		}

		Transform _UIRoot = GameObject.Find ("UI Root").transform;
		_LabelTitle = _UIRoot.Find ("Panel_ResultEndless/Label");
		_SpriteBg = _UIRoot.Find ("Panel_ResultEndless/Sprite");
		_SpriteStatus = _UIRoot.Find ("Panel_ResultEndless/SpriteStatus");
		_ButtonList = _UIRoot.Find ("Panel_ResultEndless/ButtonList");
		
		// Fills the static captions with localized text, looked up once when the panel wakes.
		_UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteScore/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SCORE);
		_UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteHighSpeed/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEED);
		_UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteReverseDrive/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVE);
		_UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteNearPass/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASS);
		_UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteDistance/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.DISTANCE);
		_UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteTotalCoin/LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.TOTALCOINS);
		_UIRoot.Find ("Panel_ResultEndless/Label").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.GAMEOVER);
		
		// The double marker is visible only when double coins are owned; DoubleCoinsOnce can
		// switch it on later.
		if (PlayerPrefs.GetInt ("DoubleCoins") == 0)
		{
			_UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteTotalCoin/LabelDouble").gameObject.SetActive(false);
		}

		// Caches the value labels and coin labels that RefreshLabel and CountCoin write to.
		_LabelScore = _UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteScore/Label").GetComponent<UILabel>();
		_LabelAchSpeed = _UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteHighSpeed/Label").GetComponent<UILabel>();
		_LabelAchReverse = _UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteReverseDrive/Label").GetComponent<UILabel>();
		_LabelNearPass = _UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteNearPass/Label").GetComponent<UILabel>();
		_LabelDistance = _UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteDistance/Label").GetComponent<UILabel>();
		_LabelScoreGold = _UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteScore/LabelCoin").GetComponent<UILabel>();
		_LabelAchSpeedGold = _UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteHighSpeed/LabelCoin").GetComponent<UILabel>();
		_LabelAchReverseGold = _UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteReverseDrive/LabelCoin").GetComponent<UILabel>();
		_LabelNearPassGold = _UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteNearPass/LabelCoin").GetComponent<UILabel>();
		_LabelDistanceGold = _UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteDistance/LabelCoin").GetComponent<UILabel>();
		_LabelTotalGold = _UIRoot.Find ("Panel_ResultEndless/SpriteStatus/SpriteTotalCoin/LabelCoin").GetComponent<UILabel>();
	}
}
