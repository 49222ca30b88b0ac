/*
 * Builds the level-select screen from saved progress and runs the endless-mode panel on top of it.
 * Start compares the achievement count with each level's unlock threshold and saves the number of
 * playable levels under the "MaxLevel" preference. Later steps read that value back to choose
 * which buttons get their map sprite, label and medals, which one keeps the lock, and which are
 * hidden. FixedUpdate scrolls six background strips. The button handlers either load scenes, store
 * the mode and map in DataInGame first, or play NGUI tweens forward and in reverse, with
 * coroutines waiting for the tweens before panels are deactivated.
 */
using UnityEngine;
using System.Collections;

public class UI_Level : MonoBehaviour 
{
	private Transform _SpirteBgList;
	/// <summary>
	/// Background strips found by name in Start; each moves at the speed stored at the same index
	/// in _SpriteBgSpeed.
	/// </summary>
	private Transform[] _SpriteBg = new Transform[6];
	private float[] _SpriteBgSpeed = new float[6];

	/// <summary>
	/// Index i holds the button named ButtonLevel(i+1), so level numbers are one above array
	/// indices.
	/// </summary>
	private Transform[] _ButtonLevel = new Transform[60];

	/// <summary>
	/// Scroll backgrounds, one per block of six levels, shown only once MaxLevel passes that block.
	/// </summary>
	private Transform[] _SpriteScrollBg = new Transform[9];
	
	private Transform _PanelEndless;
	private Transform _GridMapList;
	private Transform _ButtonOneWay;
	private Transform _ButtonTwoWay;
	private Transform _ButtonCloseEndless;
	private Transform _SpriteEndlessBg;

	private UILabel _LabelAchNum;
	/// <summary>
	/// RefreshLocalization writes into all 60 of these, so it needs Start to have filled the array
	/// first.
	/// </summary>
	private UILabel[] _LabelUnlock = new UILabel[60];
	private UILabel _LabelEndless;
	private UILabel _LabelOneWay;
	private UILabel _LabelTwoWay;

	private void Start () 
	{
		_SpirteBgList = GameObject.Find("SpriteBgList").transform;
		for (int i = 0; i < 6; i++)
		{
			// Each strip gets a random speed between 0.02 and 0.10 units per physics step.
			_SpriteBg[i] = _SpirteBgList.Find("dipingxian_"+(i+1)+"Sprite");
			_SpriteBgSpeed[i] = Random.Range(0.02f,0.10f);	//移动速度车
		}

		Transform c_UIRoot = GameObject.Find("UI Root").transform;
		_PanelEndless = c_UIRoot.Find("PanelEndless");
		_GridMapList = c_UIRoot.Find("PanelEndless/GridMapList");
		_ButtonOneWay = c_UIRoot.Find("PanelEndless/ButtonOneWay");
		_ButtonTwoWay = c_UIRoot.Find("PanelEndless/ButtonTwoWay");
		_ButtonCloseEndless = c_UIRoot.Find("PanelEndless/ButtonCloseEndless");
		_SpriteEndlessBg = c_UIRoot.Find("PanelEndless/SpriteEndlessBg");

		_LabelAchNum = c_UIRoot.Find("Sprite/Label").GetComponent<UILabel>();
		_LabelAchNum.text = ""+DataGame.Instance.getAchNum();
		_LabelEndless = c_UIRoot.Find("ButtonEndless/LabelLevel").GetComponent<UILabel>();
		_LabelOneWay = c_UIRoot.Find("PanelEndless/ButtonOneWay/Label").GetComponent<UILabel>();
		_LabelTwoWay = c_UIRoot.Find("PanelEndless/ButtonTwoWay/Label").GetComponent<UILabel>();

		// MaxLevel is the first index whose unlock threshold is above the achievement count. With
		// thresholds 0,3,6 and 4 achievements it becomes 2, so indices 0 and 1 are playable and
		// index 2 shows the lock. If every threshold is met, it is 60 and all levels are playable.
		PlayerPrefs.SetInt("MaxLevel", 60);
		for (int i = 0; i < 60; i++) 
		{
			if (DataGame.Instance.getAchNum() < DataInGame.Instance._LevelUnlock[i])
			{
				PlayerPrefs.SetInt("MaxLevel", i);
				break;
			}
		}

		for (int i = 0; i < 9; i++)
		{
			_SpriteScrollBg[i] = c_UIRoot.Find("Scroll View/Sprite/Sprite"+(i));
			// Block i shows only when MaxLevel is strictly greater than (i+1)*6. With MaxLevel 13,
			// blocks 0 and 1 show and block 2 is hidden; with MaxLevel 12, only block 0 shows.
			if (PlayerPrefs.GetInt("MaxLevel") > (i + 1) *6)
			{
				_SpriteScrollBg[i].gameObject.SetActive(true);
			}
			else
			{
				_SpriteScrollBg[i].gameObject.SetActive(false);
			}
		}

		for (int i = 0; i < 60; i++) 
		{
			_ButtonLevel[i] = c_UIRoot.Find("Scroll View/Sprite/ButtonLevel"+(i+1));
			_LabelUnlock[i] = _ButtonLevel[i].Find("SpriteLevelList/SpriteSpecial/LabelUnlock").GetComponent<UILabel>();
			
			// Every button is first reset to the locked look, with map sprites, level label and
			// medals hidden. The next loop turns these back on for playable levels only.
			for (int j = 0; j < 6; j++)
			{
				_ButtonLevel[i].Find("SpriteLevelList/Sprite"+(j+1)).gameObject.SetActive(false);
			}
			
			_ButtonLevel[i].Find("LabelLevel").gameObject.SetActive(false);
			_ButtonLevel[i].Find("SpriteMedalList").gameObject.SetActive(false);
			// The lock shows the achievement count needed for this level.
			_ButtonLevel[i].Find("SpriteLevelList/SpriteSpecial/LabelUnlock/Label").GetComponent<UILabel>().text = ""+DataInGame.Instance._LevelUnlock[i];
			
			// Each level has three targets stored under "Level{n}Target{j}". A value of 0, which
			// is also what GetInt returns for a missing key, paints the medal black. Any other
			// value gives that target's colour: red, purple or blue.
			for (int j = 0; j < 3; j++) 
			{
				//任务状态
				if (PlayerPrefs.GetInt("Level"+(i+1)+"Target"+j) == 0) 
				{
					_ButtonLevel[i].Find("SpriteMedalList/SpriteMedal"+(j+1)+"Back/SpriteMedal").GetComponent<UISprite>().color = new Color(0,0,0);
				}
				else
				{
					switch (j) 
					{
						case 0:
						{
							_ButtonLevel[i].Find("SpriteMedalList/SpriteMedal"+(j+1)+"Back/SpriteMedal").GetComponent<UISprite>().color = new Color(255/255f,56/255f,56/255f);
						}break;
						
						case 1:
						{
							_ButtonLevel[i].Find("SpriteMedalList/SpriteMedal"+(j+1)+"Back/SpriteMedal").GetComponent<UISprite>().color = new Color(162/255f,56/255f,255/255f);
						}break;
						
						case 2:
						{
							_ButtonLevel[i].Find("SpriteMedalList/SpriteMedal"+(j+1)+"Back/SpriteMedal").GetComponent<UISprite>().color = new Color(49/255f,127/255f,255/255f);
						}break;
					}
				}
			}
		}

		// For each playable level, the level prefab supplies _MapID and the matching sprite
		// Sprite(mapID+1) is shown, so _MapID has to stay within the six map sprites.
		for (int i = 0; i < PlayerPrefs.GetInt("MaxLevel"); i++) 
		{
			GameObject LevelPrefab = Resources.Load("Levels/LevelController"+(i+1)) as GameObject;
			int mapID = LevelPrefab.GetComponent<LevelController>()._MapID;

			_ButtonLevel[i].Find("SpriteLevelList/Sprite"+(mapID+1)).gameObject.SetActive(true);
			_ButtonLevel[i].Find("LabelLevel").gameObject.SetActive(true);
			_ButtonLevel[i].Find("SpriteMedalList").gameObject.SetActive(true);
			_ButtonLevel[i].Find("SpriteLevelList/SpriteSpecial").gameObject.SetActive(false);
		}

		// The button at index MaxLevel is the next locked level and keeps its lock sprite. At 60
		// no level is locked.
		if (PlayerPrefs.GetInt("MaxLevel") < 60)
			_ButtonLevel[PlayerPrefs.GetInt("MaxLevel")].Find("SpriteLevelList/SpriteSpecial").gameObject.SetActive(true);

		// Buttons past the locked one are hidden. When MaxLevel is 59 or 60, this loop does
		// nothing.
		for (int i = PlayerPrefs.GetInt("MaxLevel")+1; i < 60; i++) 
		{
			_ButtonLevel[i].gameObject.SetActive(false);
		}

		// This runs last because it writes into the label arrays filled above.
		RefreshLocalization();
	}

	private void Update()
	{
	}

	/// <summary>
	/// Each strip moves along world X by its speed. Once its local x passes 18, it jumps to -18 and
	/// picks a new random speed, so the strips keep looping at changing paces.
	/// </summary>
	private void FixedUpdate()
	{
		for (int i = 0; i < 6; i++)
		{
			_SpriteBg[i].Translate(new Vector3(_SpriteBgSpeed[i],0,0), Space.World);	//移动

			if (_SpriteBg[i].localPosition.x > 18)
			{
				_SpriteBg[i].localPosition = new Vector3(-18, _SpriteBg[i].localPosition.y, 0);
				_SpriteBgSpeed[i] = Random.Range(0.02f,0.10f); //移动速度车
			}
		}       
	}

	public void RefreshLocalization()
	{
		_LabelEndless.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.ENDLESSMODE);
		_LabelOneWay.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.ONEWAY);
		_LabelTwoWay.text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.TWOWAY);

		for (int i = 0; i < 60; i++) 
		{
			_LabelUnlock[i].text = LocalizationTool.Instance.SetText(LocalizationTool.LabelID.TOUNLOCK);
		}
	}
	
	public void ButtonBackToSelect()
	{
		AudioController.Instance.playSFXButtonClick();

		Application.LoadLevel("UISelect");
	}
	
	/// <summary>
	/// Plays the info panel's tweens in reverse and hides the level-info sprite list. It also hides
	/// the map sprite of the level stored in "CurLevel", which is used directly in the prefab name,
	/// so it holds the 1-based level number.
	/// </summary>
	public void ButtonCloseLevelInfo()
	{
		AudioController.Instance.playSFXButtonClick();

		Transform c_PanelLevelInfo = GameObject.Find("UI Root").transform.Find("PanelLevelInfo");
		c_PanelLevelInfo.Find("SpriteBottom").GetComponent<TweenPosition>().PlayReverse(); 
		c_PanelLevelInfo.Find("SpriteMiddle").GetComponent<TweenPosition>().PlayReverse(); 
		c_PanelLevelInfo.Find("SpriteEndlessBg").GetComponent<TweenAlpha>().PlayReverse(); 

		Transform c_SpriteLevelInfoList = 
			GameObject.Find("LevelInfo").transform.Find("SpriteLevelInfoList");
		c_SpriteLevelInfoList.gameObject.SetActive(false);
		GameObject LevelPrefab = Resources.Load("Levels/LevelController"+PlayerPrefs.GetInt("CurLevel")) as GameObject;
		int mapID = LevelPrefab.GetComponent<LevelController>()._MapID;
		c_SpriteLevelInfoList.Find("Sprite"+(mapID+1)).gameObject.SetActive(false);

		// The coroutine is started by its name string, so that string must match the method name.
		StartCoroutine("closeLevelInfo");
	}

	IEnumerator closeLevelInfo()
	{
		// The 0.4 s wait lets the reversed tweens finish before the panel is deactivated.
		yield return new WaitForSeconds (0.4f);

		GameObject.Find("UI Root").transform.Find("PanelLevelInfo").gameObject.SetActive(false);
	}

	public void ButtonStartLevel()
	{
		AudioController.Instance.playSFXButtonClick();
		
		// The target scene name is stored first, and then the loading scene is loaded instead of
		// the game scene.
		DataInGame.Instance._LoadSceneName = "GameScene";
		Application.LoadLevel("UILoadingSwitchScene");
	}

	public void ButtonShowEndless()
	{
		AudioController.Instance.playSFXButtonClick();
		// The panel is activated before the tweens play so that they run on an active object.
		_PanelEndless.gameObject.SetActive(true);
		_ButtonOneWay.GetComponent<TweenPosition>().Play();
		_ButtonTwoWay.GetComponent<TweenPosition>().Play();
		_SpriteEndlessBg.GetComponent<TweenAlpha>().Play();
		_ButtonCloseEndless.GetComponent<TweenPosition>().Play();
	}

	public void ButtonCloseEndless()
	{
		AudioController.Instance.playSFXButtonClick();
		StartCoroutine("closeEndless");
	}

	public void ButtonOneWay()
	{
		AudioController.Instance.playSFXButtonClick();

		// The one-way button sets mode 1 and the two-way button sets mode 2. Both then reveal the
		// same map grid.
		DataInGame.Instance._GameMode = 1;
		showMaps();
	}

	public void ButtonTwoWay()
	{
		AudioController.Instance.playSFXButtonClick();

		DataInGame.Instance._GameMode = 2;
		showMaps();
	}

	private void showMaps()
	{
		_GridMapList.gameObject.SetActive(true);
		_GridMapList.GetComponent<TweenPosition>().Play();
	}

	/// <summary>
	/// ButtonMap0 to ButtonMap5 differ only in the _EndlessMapID they store, 0 to 5. After that
	/// they load the same way ButtonStartLevel does.
	/// </summary>
	public void ButtonMap0()
	{
		AudioController.Instance.playSFXButtonClick();

		DataInGame.Instance._EndlessMapID = 0;
		DataInGame.Instance._LoadSceneName = "GameScene";
		Application.LoadLevel("UILoadingSwitchScene");
	}	

	public void ButtonMap1()
	{
		AudioController.Instance.playSFXButtonClick();
		
		DataInGame.Instance._EndlessMapID = 1;
		DataInGame.Instance._LoadSceneName = "GameScene";
		Application.LoadLevel("UILoadingSwitchScene");
	}	

	public void ButtonMap2()
	{
		AudioController.Instance.playSFXButtonClick();
		
		DataInGame.Instance._EndlessMapID = 2;
		DataInGame.Instance._LoadSceneName = "GameScene";
		Application.LoadLevel("UILoadingSwitchScene");
	}	

	public void ButtonMap3()
	{
		AudioController.Instance.playSFXButtonClick();
		
		DataInGame.Instance._EndlessMapID = 3;
		DataInGame.Instance._LoadSceneName = "GameScene";
		Application.LoadLevel("UILoadingSwitchScene");
	}	

	public void ButtonMap4()
	{
		AudioController.Instance.playSFXButtonClick();
		
		DataInGame.Instance._EndlessMapID = 4;
		DataInGame.Instance._LoadSceneName = "GameScene";
		Application.LoadLevel("UILoadingSwitchScene");
	}	

	public void ButtonMap5()
	{
		AudioController.Instance.playSFXButtonClick();
		
		DataInGame.Instance._EndlessMapID = 5;
		DataInGame.Instance._LoadSceneName = "GameScene";
		Application.LoadLevel("UILoadingSwitchScene");
	}

	/// <summary>
	/// Buttons and grid slide back first, and the background fades after 0.15 s. After another 0.35
	/// s, half a second in all, the grid and panel are deactivated, so reopening the panel keeps
	/// the grid hidden until a mode is picked.
	/// </summary>
	IEnumerator closeEndless()
	{
		_ButtonOneWay.GetComponent<TweenPosition>().PlayReverse();
		_ButtonTwoWay.GetComponent<TweenPosition>().PlayReverse();
		_ButtonCloseEndless.GetComponent<TweenPosition>().PlayReverse();
		_GridMapList.GetComponent<TweenPosition>().PlayReverse();

		yield return new WaitForSeconds (0.15f);
		_SpriteEndlessBg.GetComponent<TweenAlpha>().PlayReverse();

		yield return new WaitForSeconds (0.35f);
		_GridMapList.gameObject.SetActive(false);
		_PanelEndless.gameObject.SetActive(false);
	}
}
