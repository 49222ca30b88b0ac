/*
 * Drives the car-select garage through button messages and checks the objects shown, the label
 * texts, the slider values and the PlayerPrefs keys it writes. Each case either comes in through
 * the main menu's play button or loads the select scene directly after seeding SelectedCar, Gold
 * and CarUnlock{n}. A press is a message to UI Root followed by one frame, and panels that close
 * with tweens are checked by running game time on both sides of the close. Store purchases are
 * followed only as far as the request, because nothing answers it; a paid purchase is simulated by
 * calling onPaymentSuccess on the UI_Select component.
 */
using UnityEngine;
using Xunit;

public class GarageTests : GameTest
{
	const string Root = "UI Root/";

	// The garage opened at a car, with gold, the car bought or not
	static void Garage(int car, int gold, bool owned)
	{
		// The prefs are written before Load so that the scene reads them when it starts; car is
		// the zero-based index used in the keys.
		PlayerPrefs.SetInt("SelectedCar", car);
		PlayerPrefs.SetInt("Gold", gold);
		PlayerPrefs.SetInt("CarUnlock" + car, owned ? 1 : 0);
		Load("UISelect");
	}

	// The way in: the main menu's play button
	static void FromMenu()
	{
		Load("UIMain");
		Press("UI Root", "Button_Play");
		// Press already runs one frame, so this second step gives the same two frames that Load
		// runs after a scene change, letting the select scene start.
		Engine.Step();
	}

	static void Send(string method)
	{
		Press("UI Root", method);
	}

	static int Pref(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	static float Slider(string path)
	{
		// Progress0 is the car's base stat and Progress the stat with upgrades; with no upgrades
		// bought the two are equal.
		return At(Root + "SpriteTopBg/" + path).GetComponent<UISlider>().value;
	}

	static Color Body(int car)
	{
		// Scene objects count from 1, so car 1 is CarList/Car2.
		return At("CarList/Car" + (car + 1) + "/Body").GetComponent<Renderer>().sharedMaterials[0].color;
	}

	// A panel closes 0.5 s after the press, when its tweens have played back
	static void ClosesAfterTweens(string panel)
	{
		Engine.Run(0.4f);
		Assert.True(Shown(Root + panel));
		Engine.Run(0.1f);
		Assert.False(Shown(Root + panel));
	}

	[Fact]
	public void BrowsingShowsOneCarWithItsPriceAndStats()
	{
		FromMenu();
		Assert.True(Shown("CarList/Car1"));
		// Car 0 is the first, so the previous button is hidden.
		Assert.False(Shown(Root + "Btn_Prev"));

		Send("Button_Next");
		Assert.True(Shown("CarList/Car2"));
		Assert.False(Shown("CarList/Car1"));
		Assert.True(Shown(Root + "Btn_Prev"));
		Assert.True(Shown(Root + "Sprite_BuyCar"));
		Assert.False(Shown(Root + "Btn_Level"));
		// Car 1 is not owned in a fresh run, so the buy sprite replaces the level button and shows
		// its price of 2000.
		Assert.Equal("2000", Text(Root + "Sprite_BuyCar/Label_CarPrice"));
		Assert.Equal(154f / 250, Slider("Label_Speed/Progress0"), 4);
		Assert.Equal(31f / 55, Slider("Label_Acc/Progress0"), 4);
		Assert.Equal(0.04f, Slider("Label_Handle/Progress0"), 4);
		Assert.Equal(102f / 150, Slider("Label_Brake/Progress0"), 4);
		Assert.Equal(154f / 250, Slider("Label_Speed/Progress"), 4);
	}

	[Fact]
	public void TheEndButtonsHideAtTheEndsAndTheCarIsClamped()
	{
		// Car 25 is the last (Car26): the next button is hidden and pressing it anyway leaves the
		// same car shown.
		Garage(25, 0, false);
		Assert.True(Shown("CarList/Car26"));
		Assert.False(Shown(Root + "Btn_Next"));
		Send("Button_Next");
		Assert.True(Shown("CarList/Car26"));
		Send("Button_Prev");
		Assert.True(Shown("CarList/Car25"));
		Assert.True(Shown(Root + "Btn_Next"));
		Send("Button_Next");
		Assert.False(Shown(Root + "Btn_Next"));

		Garage(1, 0, false);
		// From car 1, Prev reaches car 0 and hides itself; a second press stays at car 0.
		Send("Button_Prev");
		Assert.False(Shown(Root + "Btn_Prev"));
		Send("Button_Prev");
		Assert.True(Shown("CarList/Car1"));
		Assert.False(Shown("CarList/Car2"));
	}

	[Fact]
	public void BuyingACarTakesItsPriceAndOpensTheCustomPanel()
	{
		// Starts at car 0 and steps to car 1, whose price of 2000 uses up the gold exactly,
		// leaving 0 in both gold labels.
		Garage(0, 2000, false);
		Send("Button_Next");
		Send("Button_BuyCar");
		Assert.Equal(0, Pref("Gold"));
		Assert.Equal(1, Pref("CarUnlock1"));
		Assert.Equal(1, Pref("SelectedCar"));
		Assert.False(Shown(Root + "Sprite_BuyCar"));
		Assert.True(Shown(Root + "Sprite_Custom"));
		Assert.True(Shown(Root + "Btn_Level"));
		Assert.Equal("0", Text(Root + "SpriteTopBg/Label_TotalGold"));
		Assert.Equal("0", Text(Root + "Panel_Shop/SpriteTopBgShop/Label_TotalGold"));
	}

	[Theory]
	[InlineData("Button_ConfirmYes")]
	[InlineData("Button_ConfirmNo")]
	public void TooLittleGoldForACarOpensTheConfirmPanel(string answer)
	{
		// With 3999 gold car 2 cannot be bought: nothing is charged or unlocked, the buy sprite
		// stays, and the confirm panel opens instead.
		Garage(2, 3999, false);
		Send("Button_BuyCar");
		Assert.True(Shown(Root + "Panel_Confirm"));
		Assert.Equal(3999, Pref("Gold"));
		Assert.Equal(0, Pref("CarUnlock2"));
		Assert.True(Shown(Root + "Sprite_BuyCar"));

		// Either answer closes the confirm panel the same way, 0.5 s later.
		Send(answer);
		ClosesAfterTweens("Panel_Confirm");
	}

	[Fact]
	public void ButtonsToggleTheColourAndUpgradePanels()
	{
		// The colour and upgrade panels shut each other, and pressing a panel's own button again
		// closes it.
		Garage(1, 0, true);
		Send("Button_Color");
		Assert.True(Shown(Root + "Sprite_Color"));
		Send("Button_Upgrade");
		Assert.False(Shown(Root + "Sprite_Color"));
		Assert.True(Shown(Root + "Sprite_Upgrade"));
		Send("Button_Upgrade");
		Assert.False(Shown(Root + "Sprite_Upgrade"));
		Assert.False(Shown(Root + "Sprite_Color"));
		Send("Button_Color");
		Send("Button_Color");
		Assert.False(Shown(Root + "Sprite_Color"));
	}

	[Fact]
	public void BuyingAColourChargesAFifthOfThePriceAndPaintsTheCar()
	{
		Garage(1, 400, true);
		Send("Button_Color");
		// Car 1 costs 2000, so colour 2 costs 2000 / 5 = 400, all the gold given.
		Assert.Equal("400", Text(Root + "Sprite_Color/Grid/Btn_Color2/Sprite_ColorGold/Label"));
		Send("Button_ColorSelect2");
		Assert.Equal(0, Pref("Gold"));
		// Car1Color2 marks the colour as owned and ColorSelected1 names the colour in use; the
		// body material turns blue.
		Assert.Equal(1, Pref("Car1Color2"));
		Assert.Equal(2, Pref("ColorSelected1"));
		Assert.True(Shown(Root + "Sprite_Color/Grid/Btn_Color2/Label_InUse"));
		Assert.False(Shown(Root + "Sprite_Color/Grid/Btn_Color0/Label_InUse"));
		Assert.False(Shown(Root + "Sprite_Color/Grid/Btn_Color2/Sprite_Lock"));
		Assert.Equal(new Color(0, 0, 1), Body(1));
		Assert.Equal("0", Text(Root + "SpriteTopBg/Label_TotalGold"));
	}

	[Fact]
	public void TheBaseColourAndOwnedColoursAreFreeAndAColourTooDearAsksForGold()
	{
		// Colour 2 is already owned and selected, so the car loads painted blue without any
		// purchase.
		PlayerPrefs.SetInt("Car1Color2", 1);
		PlayerPrefs.SetInt("ColorSelected1", 2);
		Garage(1, 399, true);
		Assert.Equal(new Color(0, 0, 1), Body(1));
		Send("Button_Color");

		// Colour 0 was never stored as owned
		Send("Button_ColorSelect0");
		Assert.Equal(0, Pref("ColorSelected1"));
		Assert.Equal(new Color(1, 1, 1), Body(1));
		Assert.True(Shown(Root + "Sprite_Color/Grid/Btn_Color0/Label_InUse"));
		Assert.False(Shown(Root + "Sprite_Color/Grid/Btn_Color2/Label_InUse"));

		// An owned colour is selected with no charge even though 399 is short of its 400 price.
		Send("Button_ColorSelect2");
		Assert.Equal(2, Pref("ColorSelected1"));
		Assert.Equal(399, Pref("Gold"));
		Assert.False(Shown(Root + "Panel_Confirm"));

		// Colour 3 is not owned and 399 is too little, so only the confirm panel opens and nothing
		// is stored.
		Send("Button_ColorSelect3");
		Assert.True(Shown(Root + "Panel_Confirm"));
		Assert.Equal(0, Pref("Car1Color3"));
		Assert.Equal(2, Pref("ColorSelected1"));
		Assert.Equal(399, Pref("Gold"));
	}

	[Fact]
	public void UpgradesRiseInPriceUpToFiveAndThenShowMax()
	{
		// 1500 + 1800 + 2100 + 2400 + 2700 for car 3, the label rounded as the charge is
		Garage(3, 10500, true);
		Send("Button_Upgrade");
		string part = Root + "Sprite_Upgrade/Grid/Btn_SpeedUp/";
		Assert.Equal("1500", Text(part + "Sprite_ColorGold/Label"));
		Send("Button_Upgrade0");
		// 10500 − 1500 = 9000, and the next price shown rises by 300 to 1800.
		Assert.Equal(9000, Pref("Gold"));
		Assert.Equal(1, Pref("Car3Upgrade0"));
		Assert.Equal("1800", Text(part + "Sprite_ColorGold/Label"));
		// Car 3's base speed is 162; one upgrade lifts the shown value by 5% while Progress0 keeps
		// the base.
		Assert.Equal(162 * 1.05f / 250, Slider("Label_Speed/Progress"), 4);
		Assert.Equal(162f / 250, Slider("Label_Speed/Progress0"), 4);
		for (int i = 0; i < 4; i++)
		{
			Send("Button_Upgrade0");
		}
		Assert.Equal(0, Pref("Gold"));
		Assert.Equal(5, Pref("Car3Upgrade0"));
		Assert.True(Shown(part + "Label_Max"));
		Assert.False(Shown(part + "Sprite_ColorGold"));

		// At level 5 a further press charges nothing and opens no confirm panel.
		Send("Button_Upgrade0");
		Assert.Equal(5, Pref("Car3Upgrade0"));
		Assert.False(Shown(Root + "Panel_Confirm"));

		// The gold is gone, so a first upgrade of another stat opens the confirm panel.
		Send("Button_Upgrade1");
		Assert.True(Shown(Root + "Panel_Confirm"));
		Assert.Equal(0, Pref("Car3Upgrade1"));
	}

	[Theory]
	[InlineData("Button_RemoveAds", "com.dorrevio.furiousracer.removeadsnew", 5)]
	[InlineData("Button_DoubleCoins", "com.dorrevio.furiousracer.doublecoinsnew", 4)]
	[InlineData("Button_Coin25000", "com.ZalleVio.asphaltracer.unlockcolors", 0)]
	[InlineData("Button_Coin100000", "com.ZalleVio.asphaltracer.unlockupgrades", 1)]
	[InlineData("Button_Coin400000", "com.ZalleVio.asphaltracer.unlockcars", 2)]
	[InlineData("Button_Coin1500000", "com.ZalleVio.asphaltracer.unlockall", 3)]
	public void AShopPurchaseAsksTheStoreAndWaitsUnpaid(string button, string id, int iosItem)
	{
		// ADEnabled 1 keeps the remove-ads button in the shop so that it can be pressed.
		PlayerPrefs.SetInt("ADEnabled", 1);
		Garage(0, 0, true);
		Send("ButtonShowShop");
		Assert.True(Shown(Root + "Panel_Shop"));
		Send(button);
		// Each button sends both the Android purchase request with its product id and an iOS pay
		// with its item number.
		Assert.Contains("currentActivity.purchase(" + id + ")", Log);
		Assert.Contains("iOSSDK: pay " + iosItem, Log);
		Assert.True(Shown(Root + "Panel_Shop/Waiting"));
		// A second of game time passes with no payment answer, so no gold, flag or unlock may have
		// been granted.
		Engine.Run(1);
		Assert.DoesNotContain("Umeng: Pay", Log);
		Assert.Equal(0, Pref("Gold"));
		Assert.Equal(1, Pref("ADEnabled"));
		Assert.Equal(0, Pref("DoubleCoins") + Pref("Car25Color5") + Pref("Car25Upgrade3") + Pref("CarUnlock25"));
	}

	[Fact]
	public void TheShopClosesAfterItsTweensAndRestoresNothing()
	{
		Garage(0, 0, true);
		Send("ButtonShowShop");
		Send("Button_RestorePayment");
		Assert.Contains("iOSSDK: restorePayment", Log);
		Assert.Equal(0, Pref("CarUnlock25") + Pref("DoubleCoins"));
		Send("ButtonCloseShop");
		ClosesAfterTweens("Panel_Shop");
	}

	[Theory]
	[InlineData(0, 0)]
	[InlineData(1, 1)]
	public void TheShopHidesWhatWasBought(int adEnabled, int doubleCoins)
	{
		PlayerPrefs.SetInt("ADEnabled", adEnabled);
		PlayerPrefs.SetInt("DoubleCoins", doubleCoins);
		Garage(0, 0, true);
		Send("ButtonShowShop");
		// The remove-ads button shows only while ADEnabled is 1, and the double-gold button only
		// while DoubleCoins is 0.
		Assert.Equal(adEnabled == 1, Shown(Root + "Panel_Shop/Grid/Btn_BuyNoAd"));
		Assert.Equal(doubleCoins == 0, Shown(Root + "Panel_Shop/Grid/Btn_BuyDoubleGold"));
	}

	[Fact]
	public void PaidAdRemovalAndDoubleCoinsAreSavedAndHidden()
	{
		PlayerPrefs.SetInt("ADEnabled", 1);
		FromMenu();
		Send("ButtonShowShop");
		UI_Select select = At("UI Root").GetComponent<UI_Select>();
		// The banner message is looked for only after this point, so a hide logged before the
		// payment cannot satisfy it.
		int before = Log.Length;

		select.onPaymentSuccess("RemoveAds");
		Assert.Equal(0, Pref("ADEnabled"));
		Assert.Contains("Ad: banner hidden", Log.Substring(before));
		Assert.Contains("Umeng: Pay RemoveADS 1.99", Log);
		Assert.False(Shown(Root + "Panel_Shop/Grid/Btn_BuyNoAd"));

		select.onPaymentSuccess("DoubleCoins");
		Assert.Equal(1, Pref("DoubleCoins"));
		Assert.Contains("Umeng: Pay DoubleCoins 6.99", Log);
		Assert.False(Shown(Root + "Panel_Shop/Grid/Btn_BuyDoubleGold"));
	}

	[Theory]
	[InlineData("25000", 1, 0, 0)]
	[InlineData("100000", 0, 5, 0)]
	[InlineData("400000", 0, 0, 1)]
	[InlineData("1500000", 1, 5, 1)]
	public void PaidUnlocksOpenColoursUpgradesOrCars(string item, int colour, int upgrade, int car)
	{
		Garage(1, 0, true);
		At("UI Root").GetComponent<UI_Select>().onPaymentSuccess(item);
		// j takes 0 and then 25, the first and last car, so each pack must reach the whole range
		// of cars.
		for (int j = 0; j < 26; j += 25)
		{
			// The colour pack owns colours 1 and 5, the upgrade pack sets stats 0 and 3 to level
			// 5, the car pack unlocks, and the 1500000 pack does all three.
			Assert.Equal(colour, Pref("Car" + j + "Color5"));
			Assert.Equal(colour, Pref("Car" + j + "Color1"));
			Assert.Equal(upgrade, Pref("Car" + j + "Upgrade0"));
			Assert.Equal(upgrade, Pref("Car" + j + "Upgrade3"));
			Assert.Equal(car, Pref("CarUnlock" + j));
		}
	}

	[Fact]
	public void SelectLevelSavesTheCarAndBackReturnsToTheMenu()
	{
		// Car 1 is owned, so after Next the level button can be used and stores car 1 as selected.
		PlayerPrefs.SetInt("CarUnlock1", 1);
		FromMenu();
		Send("Button_Next");
		Send("Button_SelectLevel");
		Assert.Equal("UILevel", Application.loadedLevelName);
		Assert.Equal(1, Pref("SelectedCar"));

		// Reopening the garage starts at the saved car, shown as Car2.
		Load("UISelect");
		Assert.True(Shown("CarList/Car2"));
		Send("Button_BackToMain");
		Assert.Equal("UIMain", Application.loadedLevelName);
	}
}
