/*
 * Handles a tap on a level button in the level-select screen. The level number is read from the
 * button's own label and stored as CurLevel, the game mode is set to 0, and the level info panel
 * is opened and filled. The level's prefab is loaded from Resources to pick the map preview sprite
 * and to fill the three target medals, whose icons, names and target values come from its
 * TargetData list. Each medal's done mark comes from a saved flag kept per level and per target.
 */
using UnityEngine;

public class ButtonSelectLevel : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick()
	{
		string labelID = transform.Find("LabelLevel").GetComponent<UILabel>().text;
		
		// int.Parse throws if the label holds anything but a whole number, so the button's
		// LabelLevel text must be the plain level number.
		int  pressedLevel = int.Parse(labelID);
        Umeng.GA.StartLevel(labelID);
        
		// CurLevel is saved before the prefab load below, which reads it back from PlayerPrefs to
		// build the resource path.
		PlayerPrefs.SetInt("CurLevel", pressedLevel);
		
		DataInGame.Instance._GameMode = 0;
		
		Transform LevelInfo = GameObject.Find("UI Root").transform.Find("PanelLevelInfo");
		LevelInfo.gameObject.SetActive(true);
		
		Transform LevelInfoList = GameObject.Find("LevelInfo").transform.Find("SpriteLevelInfoList");
		LevelInfoList.gameObject.SetActive(true);
		
		LevelInfo.Find("SpriteBottom").GetComponent<TweenPosition>().Play();
		LevelInfo.Find("SpriteMiddle").GetComponent<TweenPosition>().Play();
		LevelInfo.Find("SpriteEndlessBg").GetComponent<TweenAlpha>().Play();
		// Example: for level 3 the label reads the localized LEVEL text, three spaces, then 3.
		LevelInfo.Find("SpriteBottom/LabelLevel").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.LEVEL) + "   " + pressedLevel;
		LevelInfo.Find("SpriteBottom/ButtonStartLevel/Label").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.GO);
		LevelInfo.Find("SpriteBottom/ButtonCloseLevelInfo/Label").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.BACK);
		
		Transform[] SpriteMedal = new Transform[3];
		// The panel has three medals named SpriteMedal1 to SpriteMedal3, hence the i + 1.
		for (int i = 0; i < 3; i++)
		{
			SpriteMedal[i] = LevelInfo.Find("SpriteMiddle/SpriteMedal" + (i + 1));
			SpriteMedal[i].Find("Label").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.TARGET) + ":";
		}
		
		// Level 3 loads Levels/LevelController3; a missing prefab leaves LevelObject null and the
		// next line throws.
		GameObject LevelObject = Resources.Load("Levels/LevelController" + PlayerPrefs.GetInt("CurLevel")) as GameObject;
		int _MapID = LevelObject.GetComponent<LevelController>()._MapID;
		// Map previews are numbered from 1, so _MapID 0 shows Sprite1.
		LevelInfoList.Find("Sprite" + (_MapID + 1)).gameObject.SetActive(true);
		
		// tmpData needs at least three entries, one per medal, or the loop below goes out of
		// range.
		System.Collections.Generic.List<TargetData> tmpData = LevelObject.GetComponent<LevelController>()._LevelData._TargetData;
		
		for (int i = 0; i < 3; i++)
		{
			// All seven icons are hidden first, so only the one matching this target shows, even
			// if the panel was filled for another level before.
			SpriteMedal[i].Find("SpriteMedalBack/SpriteMedal/SpriteSpeed").gameObject.SetActive(false);
			SpriteMedal[i].Find("SpriteMedalBack/SpriteMedal/SpriteSpeedCombo").gameObject.SetActive(false);
			SpriteMedal[i].Find("SpriteMedalBack/SpriteMedal/SpriteSpeedNp").gameObject.SetActive(false);
			SpriteMedal[i].Find("SpriteMedalBack/SpriteMedal/SpriteNearPass").gameObject.SetActive(false);
			SpriteMedal[i].Find("SpriteMedalBack/SpriteMedal/SpriteNearPassCombo").gameObject.SetActive(false);
			SpriteMedal[i].Find("SpriteMedalBack/SpriteMedal/SpriteReverse").gameObject.SetActive(false);
			SpriteMedal[i].Find("SpriteMedalBack/SpriteMedal/SpriteReverseCombo").gameObject.SetActive(false);
			
			// Speed, combo and reverse targets are shown in seconds and near-pass ones as counts;
			// a target not listed here leaves the icon hidden and the texts unchanged.
			switch(tmpData[i]._Target)
			{
			case TargetData.Target.HighSpeed100:
				SpriteMedal[i].Find("SpriteMedalBack/SpriteMedal/SpriteSpeed").gameObject.SetActive(true);
				SpriteMedal[i].Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEED);
				SpriteMedal[i].Find("LabelTargetNum").GetComponent<UILabel>().text = "" + tmpData[i]._TargetValue + " SEC";
				break;
			case TargetData.Target.HSContinuous100:
				SpriteMedal[i].Find("SpriteMedalBack/SpriteMedal/SpriteSpeedCombo").gameObject.SetActive(true);
				SpriteMedal[i].Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.HIGHSPEEDCOMBO);
				SpriteMedal[i].Find("LabelTargetNum").GetComponent<UILabel>().text = "" + tmpData[i]._TargetValue + " SEC";
				break;
			case TargetData.Target.HSNoNP100:
				SpriteMedal[i].Find("SpriteMedalBack/SpriteMedal/SpriteSpeedNp").gameObject.SetActive(true);
				SpriteMedal[i].Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.SPEEDNOPASS);
				SpriteMedal[i].Find("LabelTargetNum").GetComponent<UILabel>().text = "" + tmpData[i]._TargetValue + " SEC";
				break;
			case TargetData.Target.NearPass:
				SpriteMedal[i].Find("SpriteMedalBack/SpriteMedal/SpriteNearPass").gameObject.SetActive(true);
				SpriteMedal[i].Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASS);
				SpriteMedal[i].Find("LabelTargetNum").GetComponent<UILabel>().text = "" + tmpData[i]._TargetValue + " TIMES";
				break;
			case TargetData.Target.NPCombo:
				SpriteMedal[i].Find("SpriteMedalBack/SpriteMedal/SpriteNearPassCombo").gameObject.SetActive(true);
				SpriteMedal[i].Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.NEARPASSCOMBO);
				SpriteMedal[i].Find("LabelTargetNum").GetComponent<UILabel>().text = "" + tmpData[i]._TargetValue + " TIMES";
				break;
			case TargetData.Target.ReverseDrive:
				SpriteMedal[i].Find("SpriteMedalBack/SpriteMedal/SpriteReverse").gameObject.SetActive(true);
				SpriteMedal[i].Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVE);
				SpriteMedal[i].Find("LabelTargetNum").GetComponent<UILabel>().text = "" + tmpData[i]._TargetValue + " SEC";
				break;
			case TargetData.Target.RDContinuous:
				SpriteMedal[i].Find("SpriteMedalBack/SpriteMedal/SpriteReverseCombo").gameObject.SetActive(true);
				SpriteMedal[i].Find("LabelName").GetComponent<UILabel>().text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.REVERSEDRIVECOMBO);
				SpriteMedal[i].Find("LabelTargetNum").GetComponent<UILabel>().text = "" + tmpData[i]._TargetValue + " SEC";
				break;
			}
			
			int curLevel = PlayerPrefs.GetInt("CurLevel");
			// Key example: for level 3, the second medal reads Level3Target1. A value of 0, which
			// is also the value when nothing was saved, hides the done mark; any other value shows
			// it.
			if(PlayerPrefs.GetInt("Level" + curLevel + "Target" + i) == 0)
			{
				SpriteMedal[i].Find("SpriteDone").gameObject.SetActive(false);
			}
			else
			{
				SpriteMedal[i].Find("SpriteDone").gameObject.SetActive(true);
			}
		}
		
		AudioController.Instance.playSFXButtonClick();
	}

	void showAch(System.Collections.Generic.List<TargetData> targetData)
	{
	}
}
