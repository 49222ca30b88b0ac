/*
 * Drives the car-selection screen: it browses 26 cars, buys cars, colours and stat upgrades with
 * gold, and opens the in-app shop. Start looks up every UI object by path under "UI Root" and then
 * calls ShowCarManager, which redraws everything for _CurCarID. All persistent state lives in
 * PlayerPrefs under keys built from the car index: gold, unlocks, owned colours, the selected
 * colour and upgrade levels. Button handlers change that state, then update the labels or panels
 * it affects. Purchase results come back through onPaymentSuccess, which writes the unlocks into
 * the same keys.
 */
using UnityEngine;
using System.Collections;

public class UI_Select : MonoBehaviour {
	
	//button
	
	Transform _ButtonPrev;
	Transform _ButtonNext;
	Transform _ButtonLevel;
	
	//panel
	Transform _SpriteTop;
	
	Transform _SpriteBuyCar;
	Transform _SpriteCustom;
	
	Transform _SpriteColor;
	Transform _SpriteUpgrade;
	
	Transform _PanelConfirm;
	Transform _SpriteConfirm;
	Transform _LabelConfirm;
	Transform _ButtonConfirmYes;
	Transform _ButtonComfirmNo;
	
	Transform _PanelShop;
	Transform _SpriteShopBg;
	Transform _SpriteTopBgShop;
	Transform _GridShop;
	
	//car color
	
	UILabel[] _LabelColorPrice = new UILabel[5];
	/// <summary>
	/// Slot i holds Btn_Color(i+1), so colour id n (1..5) uses index n-1; colour 0 has no price or
	/// lock objects.
	/// </summary>
	Transform[] _SpriteColorPrice = new Transform[5];
	
	
	//car upgrade
	
	UILabel[] _LabelUpgradePrice = new UILabel[4];
	/// <summary>
	/// Indexed by part: 0 speed, 1 acceleration, 2 handling, 3 brake, the same order as the
	/// "Car{id}Upgrade{part}" keys.
	/// </summary>
	UILabel[] _LabelUpgradeLevel = new UILabel[4];
	Transform[] _LabelUpgradeMax = new Transform[4];
	Transform[] _SpriteUpgradePrice = new Transform[4];
	UILabel _LabelShopTotalGold;
	
	/// <summary>
	/// At most one of these is true, so the colour and upgrade panels are never both open.
	/// </summary>
	bool _ShowColor;
	bool _ShowUpgrade;
	
	UILabel _LabelTotalGold;
	UILabel _LabelCarPrice;
	/// <summary>
	/// Indexed directly by colour id 0..5, unlike the 5-slot colour arrays above.
	/// </summary>
	UISprite[] _ButtonColorSprite = new UISprite[6];
	Transform[] _SpriteColorLock = new Transform[5];
	Transform[] _LabelColorInUse = new Transform[6];
	
	//car status
	
	UISlider[] _CarStatusSliderBase = new UISlider[4];
	/// <summary>
	/// Each stat has two overlaid sliders: the Base one shows the stock value and this one shows
	/// the value with upgrades applied.
	/// </summary>
	UISlider[] _CarStatusSlider = new UISlider[4];
	
	/// <summary>
	/// Index of the car on show, kept in 0..25 by Button_Prev and Button_Next and used in every
	/// PlayerPrefs key.
	/// </summary>
	int _CurCarID;
	
	/// <summary>
	/// Slot i holds child "Car(i+1)" of CarList.
	/// </summary>
	Transform[] _Car = new Transform[26];
	
	// Fixed UI
	UILabel _LabelSpeed0;
	UILabel _LabelAcc0;
	UILabel _LabelHandle0;
	UILabel _LabelBrake0;
	UILabel _LabelSpeed1;
	UILabel _LabelAcc1;
	UILabel _LabelHandle1;
	UILabel _LabelBrake1;   
	/// <summary>
	/// These are the same Label_Max objects as _LabelUpgradeMax, fetched as UILabel so
	/// RefreshLocalization can set their text.
	/// </summary>
	UILabel[] _LabelMax = new UILabel[4];
	UILabel _LabelDouble;
	UILabel _LabelRemoveAds;
	UILabel _LabelCoinNotEnough;
	UILabel _LabelYes;
	UILabel _LabelNo;
	
	
	// Use this for initialization
	void Start() {
		
		// PlayerPrefs.GetInt returns 0 for a missing key, so a fresh install starts on car 0 with
		// no gold, unlocks or upgrades.
		_CurCarID = PlayerPrefs.GetInt ("SelectedCar");
		
		GameObject uiRoot = GameObject.Find("UI Root");
		_ButtonLevel = uiRoot.transform.Find ("Btn_Level");
		_ButtonPrev = uiRoot.transform.Find ("Btn_Prev");
		_ButtonNext = uiRoot.transform.Find ("Btn_Next");
		
		_SpriteTop = uiRoot.transform.Find ("SpriteTopBg");
		_SpriteBuyCar = uiRoot.transform.Find ("Sprite_BuyCar");
		_SpriteCustom = uiRoot.transform.Find ("Sprite_Custom");
		_SpriteColor = uiRoot.transform.Find ("Sprite_Color");
		_SpriteUpgrade = uiRoot.transform.Find ("Sprite_Upgrade");
		_PanelConfirm = uiRoot.transform.Find ("Panel_Confirm");
		_SpriteConfirm = _PanelConfirm.Find ("Sprite");
		_LabelConfirm = _PanelConfirm.Find ("Label");
		_ButtonConfirmYes = _PanelConfirm.Find ("Btn_Yes");
		_ButtonComfirmNo = _PanelConfirm.Find ("Btn_No");
		_PanelShop = uiRoot.transform.Find ("Panel_Shop");
		_SpriteShopBg = _PanelShop.Find ("Sprite");
		_SpriteTopBgShop = _PanelShop.Find("SpriteTopBgShop");
		_GridShop = _PanelShop.Find ("Grid");
		
		// Both the top bar and the shop header show the gold total, so every gold change below
		// rewrites both labels.
		_LabelShopTotalGold = _PanelShop.Find("SpriteTopBgShop/Label_TotalGold").GetComponent<UILabel>();
		
		_LabelTotalGold = _SpriteTop.Find ("Label_TotalGold").GetComponent<UILabel>();
		
		_LabelTotalGold.text = "" + PlayerPrefs.GetInt("Gold");
        _LabelShopTotalGold.text = "" + PlayerPrefs.GetInt("Gold"); 
		
		_LabelCarPrice = _SpriteBuyCar.Find ("Label_CarPrice").GetComponent<UILabel>();
		
		//color label
		for(int i=0;i<5;i++)
		{
			// Btn_Color1..5 are the paid colours; each carries a price badge and a lock sprite.
			_LabelColorPrice[i] = _SpriteColor.Find ("Grid/Btn_Color"+(i+1)+"/Sprite_ColorGold/Label").GetComponent<UILabel>();
			_SpriteColorPrice[i] = _SpriteColor.Find ("Grid/Btn_Color"+(i+1)+"/Sprite_ColorGold");
			_SpriteColorLock[i] = _SpriteColor.Find ("Grid/Btn_Color"+(i+1)+"/Sprite_Lock");
		}
		
		// All six colour buttons, including the free Btn_Color0, get a tint and an "in use"
		// marker.
		for(int i=0;i<6;i++)
		{
			_ButtonColorSprite[i] = _SpriteColor.Find ("Grid/Btn_Color"+i).GetComponent<UISprite>();
			_LabelColorInUse[i] = _SpriteColor.Find ("Grid/Btn_Color"+i+"/Label_InUse");
		}
		
		//upgrade label
		_LabelUpgradePrice[0] = _SpriteUpgrade.Find ("Grid/Btn_SpeedUp/Sprite_ColorGold/Label").GetComponent<UILabel>();
		_LabelUpgradePrice[1] = _SpriteUpgrade.Find ("Grid/Btn_AccUp/Sprite_ColorGold/Label").GetComponent<UILabel>();
		_LabelUpgradePrice[2] = _SpriteUpgrade.Find ("Grid/Btn_HandleUp/Sprite_ColorGold/Label").GetComponent<UILabel>();
		_LabelUpgradePrice[3] = _SpriteUpgrade.Find ("Grid/Btn_BrakeUp/Sprite_ColorGold/Label").GetComponent<UILabel>();
		
		_LabelUpgradeLevel[0] = _SpriteUpgrade.Find ("Grid/Btn_SpeedUp/Label/Label").GetComponent<UILabel>();
		_LabelUpgradeLevel[1] = _SpriteUpgrade.Find ("Grid/Btn_AccUp/Label/Label").GetComponent<UILabel>();
		_LabelUpgradeLevel[2] = _SpriteUpgrade.Find ("Grid/Btn_HandleUp/Label/Label").GetComponent<UILabel>();
		_LabelUpgradeLevel[3] = _SpriteUpgrade.Find ("Grid/Btn_BrakeUp/Label/Label").GetComponent<UILabel>();
		
		_LabelUpgradeMax[0] = _SpriteUpgrade.Find ("Grid/Btn_SpeedUp/Label_Max");
		_LabelUpgradeMax[1] = _SpriteUpgrade.Find ("Grid/Btn_AccUp/Label_Max");
		_LabelUpgradeMax[2] = _SpriteUpgrade.Find ("Grid/Btn_HandleUp/Label_Max");
		_LabelUpgradeMax[3] = _SpriteUpgrade.Find ("Grid/Btn_BrakeUp/Label_Max");
		
		_SpriteUpgradePrice[0] = _SpriteUpgrade.Find ("Grid/Btn_SpeedUp/Sprite_ColorGold");
		_SpriteUpgradePrice[1] = _SpriteUpgrade.Find ("Grid/Btn_AccUp/Sprite_ColorGold");
		_SpriteUpgradePrice[2] = _SpriteUpgrade.Find ("Grid/Btn_HandleUp/Sprite_ColorGold");
		_SpriteUpgradePrice[3] = _SpriteUpgrade.Find ("Grid/Btn_BrakeUp/Sprite_ColorGold");
		
		// Progress0 is the base-stat slider and Progress is the upgraded one, for speed,
		// acceleration, handling and brake in that order.
		_CarStatusSliderBase[0] = _SpriteTop.Find ("Label_Speed/Progress0").GetComponent<UISlider>();
		_CarStatusSliderBase[1] = _SpriteTop.Find ("Label_Acc/Progress0").GetComponent<UISlider>();
		_CarStatusSliderBase[2] = _SpriteTop.Find ("Label_Handle/Progress0").GetComponent<UISlider>();
		_CarStatusSliderBase[3] = _SpriteTop.Find ("Label_Brake/Progress0").GetComponent<UISlider>();
		_CarStatusSlider[0] = _SpriteTop.Find ("Label_Speed/Progress").GetComponent<UISlider>();
		_CarStatusSlider[1] = _SpriteTop.Find ("Label_Acc/Progress").GetComponent<UISlider>();
		_CarStatusSlider[2] = _SpriteTop.Find ("Label_Handle/Progress").GetComponent<UISlider>();
		_CarStatusSlider[3] = _SpriteTop.Find ("Label_Brake/Progress").GetComponent<UISlider>();
		
		// The arrows are hidden at the ends of the range, so Button_Prev and Button_Next never
		// need to move past 0 or 25.
		if(_CurCarID == 0)
		{
			_ButtonPrev.gameObject.SetActive(false);
		}
		if(_CurCarID == 25)
		{
			_ButtonNext.gameObject.SetActive(false);
		}
		
		// Fills all 26 slots before ShowCarManager indexes _Car[_CurCarID].
		for(int i=0;i<26;i++)
		{
			GameObject carList = GameObject.Find ("CarList");
			_Car[i] = carList.transform.Find ("Car"+(i+1));
		}
		
		// Fixed UI Update
		_LabelSpeed0 = _SpriteTop.Find ("Label_Speed").GetComponent<UILabel>();
		_LabelAcc0 = _SpriteTop.Find ("Label_Acc").GetComponent<UILabel>();
		_LabelHandle0 = _SpriteTop.Find ("Label_Handle").GetComponent<UILabel>();
		_LabelBrake0 = _SpriteTop.Find ("Label_Brake").GetComponent<UILabel>();
		
		_LabelSpeed1 = _SpriteUpgrade.Find ("Grid/Btn_SpeedUp/Label").GetComponent<UILabel>();
		_LabelAcc1 = _SpriteUpgrade.Find ("Grid/Btn_AccUp/Label").GetComponent<UILabel>();
		_LabelHandle1 = _SpriteUpgrade.Find ("Grid/Btn_HandleUp/Label").GetComponent<UILabel>();
		_LabelBrake1 = _SpriteUpgrade.Find ("Grid/Btn_BrakeUp/Label").GetComponent<UILabel>();  
		
		_LabelMax[0] = _SpriteUpgrade.Find ("Grid/Btn_SpeedUp/Label_Max").GetComponent<UILabel>();
		_LabelMax[1] = _SpriteUpgrade.Find ("Grid/Btn_AccUp/Label_Max").GetComponent<UILabel>();
		_LabelMax[2] = _SpriteUpgrade.Find ("Grid/Btn_HandleUp/Label_Max").GetComponent<UILabel>();
		_LabelMax[3] = _SpriteUpgrade.Find ("Grid/Btn_BrakeUp/Label_Max").GetComponent<UILabel>();  
		
		
		
		_LabelDouble = _PanelShop.Find ("Grid/Btn_BuyDoubleGold/Label_BuyGold").GetComponent<UILabel>(); 
		
		
		
		_LabelRemoveAds = _PanelShop.Find ("Grid/Btn_BuyNoAd/Label_BuyGold").GetComponent<UILabel>();
		
		// Same object as _LabelConfirm; the confirm panel serves as the "not enough coins"
		// message.
		_LabelCoinNotEnough = _PanelConfirm.Find ("Label").GetComponent<UILabel>();
		
		_LabelYes = _PanelConfirm.Find ("Btn_Yes/Label_yes").GetComponent<UILabel>();  
		_LabelNo = _PanelConfirm.Find ("Btn_No/Label_No").GetComponent<UILabel>();   		
		
		
		
		// Shop buttons for items already owned are hidden, based on the stored flags.
		if(PlayerPrefs.GetInt ("ADEnabled") == 0)
		{
			_PanelShop.Find ("Grid/Btn_BuyNoAd").gameObject.SetActive(false);
		}
		
		if(PlayerPrefs.GetInt ("DoubleCoins") == 1)
		{
			_PanelShop.Find ("Grid/Btn_BuyDoubleGold").gameObject.SetActive(false);
		}
		
		// Must run after every lookup above, because ShowCarManager and RefreshLocalization write
		// through these references.
		ShowCarManager ();
		
		RefreshLocalization();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Rewrites each localized label from LocalizationTool; it is public, so it can run again to
	/// repaint the texts without redoing the lookups in Start.
	/// </summary>
	public void RefreshLocalization ()
	{
		_LabelSpeed0.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.SPEED);
		_LabelAcc0.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.ACCELERATION);
		_LabelHandle0.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.HANDLING);
		_LabelBrake0.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.BRAKE);
		
		_LabelSpeed1.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.SPEED);
		_LabelAcc1.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.ACCELERATION);
		_LabelHandle1.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.HANDLING);
		_LabelBrake1.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.BRAKE);
		    
		// Four Max labels, one per upgrade part.
		for( int i = 0 ; i <4 ; i++ )    
		{
			_LabelMax[i].GetComponent<UILabel>().text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.MAX);
		}
		
		for( int i = 0 ; i <6 ; i++ )
		{
			_LabelColorInUse[i].GetComponent<UILabel>().text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.INUSE);
		}
		
		_LabelDouble.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.DOUBLECOINS);
		_LabelRemoveAds.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.REMOVEADS);
		_LabelCoinNotEnough.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.COINSNOTENOUGH);  
		_LabelYes.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.YES); 
		_LabelNo.text = LocalizationTool.Instance.SetText (LocalizationTool.LabelID.NO);              
		     
		  
	}
	
	/// <summary>
	/// Redraws the whole screen for _CurCarID. It shows only that car's model and paints its body.
	/// It closes the colour and upgrade panels, refreshes the stat sliders, and switches between
	/// the buy panel and the customise panel. It also refreshes colour lock, price and in-use state
	/// and the upgrade prices and levels. Browsing calls it on every car change.
	/// </summary>
	void ShowCarManager()
	{
		for(int i=0;i<26;i++)
		{
			if(i!=_CurCarID)
			{
				_Car[i].gameObject.SetActive(false);
			}
			else
			{
				_Car[i].gameObject.SetActive(true);
			}
		}
		
		// Writes into the shared material chosen by _MaterialID, so every renderer using that
		// material takes the stored colour, which defaults to colour 0.
		_Car[_CurCarID].Find ("Body").GetComponent<Renderer>().sharedMaterials[DataInGame.Instance._CarData[_CurCarID]._MaterialID].color = DataInGame.Instance._CarData[_CurCarID]._Color[PlayerPrefs.GetInt("ColorSelected"+_CurCarID)];
		
		// Switching cars always collapses both sub-panels and resets their flags to match.
		_SpriteColor.gameObject.SetActive(false);
		_SpriteUpgrade.gameObject.SetActive(false);
		_ShowColor = false;
		_ShowUpgrade = false;
		
		// Each stat is divided by a fixed full-scale value, for example _SpeedMax 200 gives
		// 200/250 = 0.8.
		_CarStatusSliderBase[0].value = DataInGame.Instance._CarData[_CurCarID]._SpeedMax/250;
		_CarStatusSliderBase[1].value = DataInGame.Instance._CarData[_CurCarID]._Acc/55;
		// Handling maps sensitivity .012..030 onto 0..1, for example .021 gives (.021-.012)/.018 =
		// 0.5.
		_CarStatusSliderBase[2].value = (DataInGame.Instance._CarData[_CurCarID]._XSensitivity-.012f)/.018f;
		_CarStatusSliderBase[3].value = DataInGame.Instance._CarData[_CurCarID]._Dec/150;
		
		
		// Each upgrade level adds 5% to the base stat, for example speed 200 at level 2 gives
		// 200*1.1/250 = 0.88; level 5 gives +25%.
		_CarStatusSlider[0].value = DataInGame.Instance._CarData[_CurCarID]._SpeedMax*(1f+0.05f*PlayerPrefs.GetInt("Car"+_CurCarID+"Upgrade0"))/250;
		_CarStatusSlider[1].value = DataInGame.Instance._CarData[_CurCarID]._Acc*(1f+0.05f*PlayerPrefs.GetInt("Car"+_CurCarID+"Upgrade1"))/55;
		_CarStatusSlider[2].value = (DataInGame.Instance._CarData[_CurCarID]._XSensitivity*(1f+0.05f*PlayerPrefs.GetInt("Car"+_CurCarID+"Upgrade2"))-.012f)/.018f;
		_CarStatusSlider[3].value = DataInGame.Instance._CarData[_CurCarID]._Dec*(1f+0.05f*PlayerPrefs.GetInt("Car"+_CurCarID+"Upgrade3"))/150;
		
		// An unlocked car shows the customise panel and the level button; otherwise only the buy
		// panel and price show, so a car must be bought before it can be raced.
		if(PlayerPrefs.GetInt("CarUnlock"+_CurCarID) == 1)
		{
			_SpriteBuyCar.gameObject.SetActive(false);
			_SpriteCustom.gameObject.SetActive(true);
			_ButtonLevel.gameObject.SetActive(true);
		}
		else
		{
			_SpriteBuyCar.gameObject.SetActive(true);
			_SpriteCustom.gameObject.SetActive(false);
			_ButtonLevel.gameObject.SetActive(false);
			
			_LabelCarPrice.text = ""+DataInGame.Instance._CarData[_CurCarID]._CarPrice;
		}
		
		for(int i=0;i<5;i++)
		{
			// A colour costs 20% of the car price, for example 10000 gives 2000. The text comes
			// from a float product and is not rounded, unlike the gold charged in ColorSelect.
			_LabelColorPrice[i].text = ""+DataInGame.Instance._CarData[_CurCarID]._CarPrice*0.2f;
			// An owned colour ("Car{id}Color{n}" = 1) hides both its price badge and its lock.
			if(PlayerPrefs.GetInt ("Car"+_CurCarID+"Color"+(i+1)) == 1)
			{
				_SpriteColorLock[i].gameObject.SetActive(false);
				_SpriteColorPrice[i].gameObject.SetActive(false);
			}
			else
			{
				_SpriteColorLock[i].gameObject.SetActive(true);
				_SpriteColorPrice[i].gameObject.SetActive(true);
			}
		}
		
		for(int i=0;i<6;i++)
		{
			_ButtonColorSprite[i].color = DataInGame.Instance._CarData[_CurCarID]._Color[i];
			_ButtonColorSprite[i].GetComponent<UIButton>().defaultColor = DataInGame.Instance._CarData[_CurCarID]._Color[i];
			_ButtonColorSprite[i].GetComponent<UIButton>().hover = DataInGame.Instance._CarData[_CurCarID]._Color[i];
			_ButtonColorSprite[i].GetComponent<UIButton>().pressed = DataInGame.Instance._CarData[_CurCarID]._Color[i];
			
			// Exactly one "in use" marker shows: the one matching the stored selection.
			if(PlayerPrefs.GetInt("ColorSelected"+_CurCarID) == i)
			{
				_LabelColorInUse[i].gameObject.SetActive(true);
			}
			else
			{
				_LabelColorInUse[i].gameObject.SetActive(false);
			}
		}
		
		for(int i=0;i<4;i++)
		{
			// An upgrade costs 25% of the car price plus 5% per level already owned, for example
			// price 10000 at level 0 gives 2500 and at level 4 gives 4500.
			_LabelUpgradePrice[i].text = ""+Mathf.RoundToInt(DataInGame.Instance._CarData[_CurCarID]._CarPrice*(0.25f+0.05f*PlayerPrefs.GetInt("Car"+_CurCarID+"Upgrade"+i)));
			// Level 5 is the cap: the level text and price are hidden and Max shows instead.
			if(PlayerPrefs.GetInt ("Car"+_CurCarID+"Upgrade"+i) == 5)
			{
				_LabelUpgradeLevel[i].gameObject.SetActive(false);
				_LabelUpgradeMax[i].gameObject.SetActive(true);
				_SpriteUpgradePrice[i].gameObject.SetActive(false);
			}
			else
			{
				_LabelUpgradeLevel[i].gameObject.SetActive(true);
				_LabelUpgradeMax[i].gameObject.SetActive(false);
				_SpriteUpgradePrice[i].gameObject.SetActive(true);
			}
		}
	}
	
	/// <summary>
	/// Activates the panel first, then plays the fade-in and slide-in tweens so they run on visible
	/// objects.
	/// </summary>
	void ShowConfirmPanel()
	{
		_PanelConfirm.gameObject.SetActive(true);
		_SpriteConfirm.GetComponent<TweenAlpha>().Play();
		_LabelConfirm.GetComponent<TweenPosition>().Play();
		_ButtonConfirmYes.GetComponent<TweenPosition>().Play();
		_ButtonComfirmNo.GetComponent<TweenPosition>().Play ();
	}
	
	/// <summary>
	/// Reverses the content slides, waits .15s, fades the backdrop, then waits .35s before
	/// deactivating. Deactivating sooner would cut the reverse tweens off mid-animation.
	/// </summary>
	IEnumerator CloseConfirmPanel()
	{
		_LabelConfirm.GetComponent<TweenPosition>().PlayReverse();
		_ButtonConfirmYes.GetComponent<TweenPosition>().PlayReverse();
		_ButtonComfirmNo.GetComponent<TweenPosition>().PlayReverse();
		yield return new WaitForSeconds(.15f);
		_SpriteConfirm.GetComponent<TweenAlpha>().PlayReverse();	
		yield return new WaitForSeconds(.35f);
		_PanelConfirm.gameObject.SetActive(false);
	}
	
	/// <summary>
	/// Yes and No both just close the panel, since it only reports a shortage of coins.
	/// </summary>
	public void Button_ConfirmYes()
	{
		AudioController.Instance.playSFXButtonClick();
		StartCoroutine ("CloseConfirmPanel");
	}
	
	public void Button_ConfirmNo()
	{
		AudioController.Instance.playSFXButtonClick();
		StartCoroutine ("CloseConfirmPanel");
	}
	
	void ShowShopPanel()
	{
		_PanelShop.gameObject.SetActive(true);
		_SpriteShopBg.GetComponent<TweenAlpha>().Play();
		_SpriteTopBgShop.GetComponent<TweenPosition>().Play();
		_GridShop.GetComponent<TweenPosition>().Play();
	}
	
	/// <summary>
	/// Uses the same two-stage close as CloseConfirmPanel, here for the shop header and grid.
	/// </summary>
	IEnumerator CloseShopPanel()
	{
		_SpriteTopBgShop.GetComponent<TweenPosition>().PlayReverse();
		_GridShop.GetComponent<TweenPosition>().PlayReverse();
		yield return new WaitForSeconds(.15f);
		_SpriteShopBg.GetComponent<TweenAlpha>().PlayReverse();	
		yield return new WaitForSeconds(.35f);
		_PanelShop.gameObject.SetActive(false);
	}
	
	public void ButtonShowShop()
	{
		AudioController.Instance.playSFXButtonClick();
		ShowShopPanel();
	}
	
	public void ButtonCloseShop()
	{
		AudioController.Instance.playSFXButtonClick();
		StartCoroutine ("CloseShopPanel");
	}
	
	/// <summary>
	/// Leaves the screen without saving _CurCarID, so browsing alone does not change the stored
	/// selected car.
	/// </summary>
	public void Button_BackToMain()
	{
		AudioController.Instance.playSFXButtonClick();
		Application.LoadLevel("UIMain");
	}
	
	/// <summary>
	/// Persists the browsed car before loading the level-select scene.
	/// </summary>
	public void Button_SelectLevel()
	{
		AudioController.Instance.playSFXButtonClick();
		PlayerPrefs.SetInt("SelectedCar",_CurCarID);
		Application.LoadLevel("UILevel");
	}
	
	public void Button_Prev()
	{
		AudioController.Instance.playSFXButtonClick();
		
		// The clamp keeps the index in range even if the button is somehow pressed at 0.
		_CurCarID = Mathf.Clamp(_CurCarID-1,0,25);
		ShowCarManager ();
		
		if(_CurCarID == 0)
		{
			_ButtonPrev.gameObject.SetActive(false);
		}
		
		// Arriving at 24 means the previous car was 25, where Next was hidden, so it is shown
		// again.
		if(_CurCarID == 24)
		{
			_ButtonNext.gameObject.SetActive(true);
		}
	}
	
	public void Button_Next()
	{
		AudioController.Instance.playSFXButtonClick();
		
		// Mirror of Button_Prev; reaching 1 means leaving 0, so Prev reappears, and reaching 25
		// hides Next.
		_CurCarID = Mathf.Clamp(_CurCarID+1,0,25);
		ShowCarManager ();
		
		if(_CurCarID == 1)
		{
			_ButtonPrev.gameObject.SetActive(true);
		}
		
		if(_CurCarID == 25)
		{
			_ButtonNext.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Charges the full car price if gold allows. It then marks the car unlocked and selected and
	/// swaps the panels the way ShowCarManager would. Otherwise it opens the not-enough-coins panel
	/// and changes nothing.
	/// </summary>
	public void Button_BuyCar()
	{
		AudioController.Instance.playSFXButtonClick();
		int totalGold = PlayerPrefs.GetInt("Gold");
		int price = DataInGame.Instance._CarData[_CurCarID]._CarPrice;
		
		if(totalGold>=price)
		{
			totalGold-=price;
			PlayerPrefs.SetInt("Gold",totalGold);
			PlayerPrefs.SetInt ("CarUnlock"+_CurCarID,1);
			// Buying also makes the car the stored selection, without going through
			// Button_SelectLevel.
			PlayerPrefs.SetInt ("SelectedCar",_CurCarID);
			
			_SpriteBuyCar.gameObject.SetActive (false);
			_SpriteCustom.gameObject.SetActive(true);
			_ButtonLevel.gameObject.SetActive(true);
			
			_LabelTotalGold.text = ""+PlayerPrefs.GetInt("Gold");
            _LabelShopTotalGold.text = ""+PlayerPrefs.GetInt("Gold");
		}
		else
		{
			ShowConfirmPanel ();
		}
	}
	
	/// <summary>
	/// Toggles the colour panel; opening it always closes the upgrade panel.
	/// </summary>
	public void Button_Color()
	{
		AudioController.Instance.playSFXButtonClick();
		if(!_ShowColor)
		{
			_SpriteColor.gameObject.SetActive(true);
			_SpriteUpgrade.gameObject.SetActive(false);
			_ShowColor = true;
			_ShowUpgrade = false;
		}
		else
		{
			_SpriteColor.gameObject.SetActive(false);
			_SpriteUpgrade.gameObject.SetActive(false);
			_ShowColor = false;
			_ShowUpgrade = false;
		}
	}
	
	/// <summary>
	/// Toggles the upgrade panel; opening it always closes the colour panel.
	/// </summary>
	public void Button_Upgrade()
	{
		AudioController.Instance.playSFXButtonClick();
		if(!_ShowUpgrade)
		{
			_SpriteColor.gameObject.SetActive(false);
			_SpriteUpgrade.gameObject.SetActive(true);
			_ShowColor = false;
			_ShowUpgrade = true;
		}
		else
		{
			_SpriteColor.gameObject.SetActive(false);
			_SpriteUpgrade.gameObject.SetActive(false);
			_ShowColor = false;
			_ShowUpgrade = false;
		}
	}
	
	
	/// <summary>
	/// Handles a tap on colour colorID for the current car. An unowned paid colour is bought for
	/// 20% of the car price and selected at once, or the not-enough-coins panel opens. A free or
	/// owned colour is only selected, and only when it differs from the current one.
	/// </summary>
	void ColorSelect (int colorID)
	{
		AudioController.Instance.playSFXButtonClick();
		// Colour 0 is the car's base colour: it has no price, so it is only selected
		if(colorID != 0 && PlayerPrefs.GetInt ("Car"+_CurCarID+"Color"+colorID) == 0)
		{
			int totalGold = PlayerPrefs.GetInt("Gold");
			// The check compares against the unrounded price, while the charge below is rounded.
			if(totalGold>=DataInGame.Instance._CarData[_CurCarID]._CarPrice*0.2f)
			{
				// Example: price 12345 gives 2469 gold charged.
				totalGold-=Mathf.RoundToInt(DataInGame.Instance._CarData[_CurCarID]._CarPrice*0.2f);
				PlayerPrefs.SetInt("Gold",totalGold);
				PlayerPrefs.SetInt ("Car"+_CurCarID+"Color"+colorID,1);
				PlayerPrefs.SetInt ("ColorSelected"+_CurCarID,colorID);
				
				
				// colorID is at least 1 here, so colorID-1 stays within the 5-slot arrays.
				_SpriteColorPrice[colorID-1].gameObject.SetActive(false);
				_SpriteColorLock[colorID-1].gameObject.SetActive(false);
				
				_LabelTotalGold.text = ""+PlayerPrefs.GetInt("Gold");
                _LabelShopTotalGold.text = ""+PlayerPrefs.GetInt("Gold");
				
				for(int i=0;i<6;i++)
				{
					if(i==colorID)
					{
						_LabelColorInUse[i].gameObject.SetActive(true);
					}
					else
					{
						_LabelColorInUse[i].gameObject.SetActive(false);
					}
				}
				
				// Repaints the shared body material right away, the same way ShowCarManager does.
				_Car[_CurCarID].Find ("Body").GetComponent<Renderer>().sharedMaterials[DataInGame.Instance._CarData[_CurCarID]._MaterialID].color = DataInGame.Instance._CarData[_CurCarID]._Color[colorID];
			}
			else
			{
				ShowConfirmPanel ();
			}
		}
		else
		{
			// Reselecting the current colour writes nothing and redraws nothing.
			if(PlayerPrefs.GetInt ("ColorSelected"+_CurCarID)!=colorID)
			{
				PlayerPrefs.SetInt ("ColorSelected"+_CurCarID, colorID);
				
				for(int i=0;i<6;i++)
				{
					if(i==colorID)
					{
						_LabelColorInUse[i].gameObject.SetActive(true);
					}
					else
					{
						_LabelColorInUse[i].gameObject.SetActive(false);
					}
				}
				
				_Car[_CurCarID].Find ("Body").GetComponent<Renderer>().sharedMaterials[DataInGame.Instance._CarData[_CurCarID]._MaterialID].color = DataInGame.Instance._CarData[_CurCarID]._Color[colorID];
			}
		}
	}
	
	/// <summary>
	/// One wrapper per colour button, passing its id 0..5.
	/// </summary>
	public void Button_ColorSelect0()
	{
		ColorSelect (0);
	}
	
	public void Button_ColorSelect1()
	{
		ColorSelect (1);
	}
	
	public void Button_ColorSelect2()
	{
		ColorSelect (2);
	}
	
	public void Button_ColorSelect3()
	{
		ColorSelect (3);
	}
	
	public void Button_ColorSelect4()
	{
		ColorSelect (4);
	}
	
	public void Button_ColorSelect5()
	{
		ColorSelect (5);
	}
	
	/// <summary>
	/// Buys one level of part partID (0..3) when the part is below level 5 and gold covers the
	/// price for the current level. Afterwards it always refreshes that part's price and Max
	/// display and the upgraded sliders, even when the purchase fails. At level 5 it does nothing.
	/// </summary>
	void UpgradeCar(int partID)
	{
		AudioController.Instance.playSFXButtonClick();
		if(PlayerPrefs.GetInt ("Car"+_CurCarID+"Upgrade"+partID) < 5)
		{
			// The price uses the level before the purchase, matching the figure shown by
			// ShowCarManager.
			int price = Mathf.RoundToInt(DataInGame.Instance._CarData[_CurCarID]._CarPrice*(0.25f+0.05f*PlayerPrefs.GetInt("Car"+_CurCarID+"Upgrade"+partID)));
			
			int totalGold = PlayerPrefs.GetInt("Gold");
			if(totalGold>=price)
			{
				totalGold-=price;
				PlayerPrefs.SetInt("Gold",totalGold);
				
				// Reads the level again instead of reusing the value from the price formula; both
				// come from the same key.
				int lv = PlayerPrefs.GetInt("Car"+_CurCarID+"Upgrade"+partID);
				
				PlayerPrefs.SetInt ("Car"+_CurCarID+"Upgrade"+partID,lv+1);
				
				_LabelTotalGold.text = ""+PlayerPrefs.GetInt("Gold");
                _LabelShopTotalGold.text = ""+PlayerPrefs.GetInt("Gold");
			}
			else
			{
				// With too little gold nothing is written, so the redraw below shows the same
				// values.
				ShowConfirmPanel ();
			}
			
			// Reads the level after any purchase, so the label now shows the next level's price.
			_LabelUpgradePrice[partID].text = ""+Mathf.RoundToInt(DataInGame.Instance._CarData[_CurCarID]._CarPrice*(0.25f+0.05f*PlayerPrefs.GetInt("Car"+_CurCarID+"Upgrade"+partID)));
			if(PlayerPrefs.GetInt ("Car"+_CurCarID+"Upgrade"+partID) == 5)
			{
				_LabelUpgradeLevel[partID].gameObject.SetActive(false);
				_LabelUpgradeMax[partID].gameObject.SetActive(true);
				_SpriteUpgradePrice[partID].gameObject.SetActive(false);
			}
			else
			{
				_LabelUpgradeLevel[partID].gameObject.SetActive(true);
				_LabelUpgradeMax[partID].gameObject.SetActive(false);
				_SpriteUpgradePrice[partID].gameObject.SetActive(true);
			}
			
			// Recomputes all four upgraded sliders with the formula from ShowCarManager, although
			// only partID can have changed.
			_CarStatusSlider[0].value = DataInGame.Instance._CarData[_CurCarID]._SpeedMax*(1f+0.05f*PlayerPrefs.GetInt("Car"+_CurCarID+"Upgrade0"))/250;
			_CarStatusSlider[1].value = DataInGame.Instance._CarData[_CurCarID]._Acc*(1f+0.05f*PlayerPrefs.GetInt("Car"+_CurCarID+"Upgrade1"))/55;
			_CarStatusSlider[2].value = (DataInGame.Instance._CarData[_CurCarID]._XSensitivity*(1f+0.05f*PlayerPrefs.GetInt("Car"+_CurCarID+"Upgrade2"))-.012f)/.018f;
			_CarStatusSlider[3].value = DataInGame.Instance._CarData[_CurCarID]._Dec*(1f+0.05f*PlayerPrefs.GetInt("Car"+_CurCarID+"Upgrade3"))/150;
		}
	}
	
	/// <summary>
	/// One wrapper per upgrade button, passing part ids 0..3.
	/// </summary>
	public void Button_Upgrade0()
	{
		UpgradeCar (0);
	}
	
	public void Button_Upgrade1()
	{
		UpgradeCar (1);
	}
	
	public void Button_Upgrade2()
	{
		UpgradeCar (2);
	}
	
	public void Button_Upgrade3()
	{
		UpgradeCar (3);
	}
	
	
	//---------------------------------------------------------------------
	//Shop
	//---------------------------------------------------------------------
	public void Button_RemoveAds()
	{
		AudioController.Instance.playSFXButtonClick();		
		// Starts the store purchase, shows the shop's Waiting overlay and calls the iOS payment
		// with its item index. The result arrives later through onPaymentSuccess, which does not
		// hide the overlay.
		AndroidSDK.Instance.purchase ("com.dorrevio.furiousracer.removeadsnew");
		
		GameObject.Find ("UI Root").transform.Find("Panel_Shop/Waiting").gameObject.SetActive(true);
        iOSSDK.pay(5);
	}
	
	public void Button_DoubleCoins()
	{
		AudioController.Instance.playSFXButtonClick();		
		AndroidSDK.Instance.purchase ("com.dorrevio.furiousracer.doublecoinsnew");
		
		GameObject.Find ("UI Root").transform.Find("Panel_Shop/Waiting").gameObject.SetActive(true);
        iOSSDK.pay(4);
	}

	/// <summary>
	/// Each Coin button follows the same pattern with its own product id and iOS index; the
	/// matching onPaymentSuccess case decides what is granted.
	/// </summary>
	public void Button_Coin25000()
	{
		AudioController.Instance.playSFXButtonClick();		
		AndroidSDK.Instance.purchase ("com.ZalleVio.asphaltracer.unlockcolors");
		GameObject.Find ("UI Root").transform.Find("Panel_Shop/Waiting").gameObject.SetActive(true);
        iOSSDK.pay(0);
	}

	public void Button_Coin100000()
	{
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.purchase ("com.ZalleVio.asphaltracer.unlockupgrades");
		GameObject.Find ("UI Root").transform.Find("Panel_Shop/Waiting").gameObject.SetActive(true);
        iOSSDK.pay(1);
	}

	public void Button_Coin400000()
	{
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.purchase ("com.ZalleVio.asphaltracer.unlockcars");
		GameObject.Find ("UI Root").transform.Find("Panel_Shop/Waiting").gameObject.SetActive(true);
        iOSSDK.pay(2);
	}

	public void Button_Coin1500000()
	{
		AudioController.Instance.playSFXButtonClick();
		AndroidSDK.Instance.purchase ("com.ZalleVio.asphaltracer.unlockall");
		GameObject.Find ("UI Root").transform.Find("Panel_Shop/Waiting").gameObject.SetActive(true);
        iOSSDK.pay(3);
	}
    
    /// <summary>
    /// Restores earlier iOS purchases; no click sound is played here, unlike the other buttons.
    /// </summary>
    public void Button_RestorePayment()
    {
        iOSSDK.restorePayment(); 
    }
	//---------------------------------------------------------------------
	public void onPaymentSuccess(string itemID)
	{
		// Applies a completed purchase by item id, then refreshes both gold labels. Ids other than
		// those listed fall through with no change.
		int totalGold = PlayerPrefs.GetInt("Gold");
		
		switch(itemID)
		{
		// Clears the ad flag, hides the banner, records the payment with the analytics call and
		// hides the shop button, matching the check in Start.
		case "RemoveAds":
			PlayerPrefs.SetInt("ADEnabled",0);
			
			AndroidSDKAdmob.Instance.hideBannerAD();
			
			Umeng.GA.Pay(1.99, Umeng.GA.PaySource.Source20, "RemoveADS", 1, 0d);
			_PanelShop.Find ("Grid/Btn_BuyNoAd").gameObject.SetActive(false);
			break;
			
		case "DoubleCoins":
			PlayerPrefs.SetInt("DoubleCoins",1);
			
			Umeng.GA.Pay(6.99, Umeng.GA.PaySource.Source20, "DoubleCoins", 1, 0d);
			_PanelShop.Find ("Grid/Btn_BuyDoubleGold").gameObject.SetActive(false);
			break;
        
        // Marks all six colours, 0..5, as owned on every car.
        case "25000":
			for(int j=0;j<26;j++)
		{
			for(int i=0;i<6;i++)
			{
				PlayerPrefs.SetInt("Car"+j+"Color"+i,1);
			}
		} 
			break;
			
        // Sets all four parts on every car to the level-5 cap.
        case "100000":
			for(int j=0;j<26;j++)
		{
			for(int i=0;i<4;i++)
			{
				PlayerPrefs.SetInt("Car"+j+"Upgrade"+i,5);
			}
		}
			break;
			
        // Unlocks all 26 cars.
        case "400000":
			for(int i=0;i<26;i++)
		{
			PlayerPrefs.SetInt("CarUnlock"+i,1);
		}
			break;
			
        // Combines the three grants above: every car unlocked, every colour owned and every part
        // at level 5.
        case "1500000":
		for(int j=0;j<26;j++)
		{
			PlayerPrefs.SetInt("CarUnlock"+j,1);
			for(int i=0;i<6;i++)
			{
				PlayerPrefs.SetInt("Car"+j+"Color"+i,1);
			}

			for(int i=0;i<4;i++)
			{
				PlayerPrefs.SetInt("Car"+j+"Upgrade"+i,5);
			}
		}
        break;
		}
		
		// The labels on screen show only the gold total; unlock, colour and upgrade changes appear
		// the next time ShowCarManager runs.
		_LabelTotalGold.text = ""+PlayerPrefs.GetInt("Gold");
        _LabelShopTotalGold.text = ""+PlayerPrefs.GetInt("Gold");
	}
}
