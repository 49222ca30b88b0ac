/*
 * Drives the race HUD. A countdown coroutine runs from 3 to 0. The pause and result handlers pick
 * the level or endless panel by DataInGame._GameMode, activate it, play its enter animation and
 * display the banner ad. Pausing also freezes time and stops the player car's engine sound.
 */
using UnityEngine;
using System.Collections;

public class UI_HUD : MonoBehaviour
{
	public int _TimeCounter = 3;

	void Start()
	{
		ReadyReset();
	}

	// Counts down again from 3
	public void ReadyReset()
	{
		// The running count is stopped by name first, so a second call restarts the countdown
		// instead of running two at once.
		StopCoroutine("TimeCount");
		_TimeCounter = 3;
		StartCoroutine("TimeCount");
	}

	// One step a second of game time, the last sound at 0
	IEnumerator TimeCount()
	{
		while (_TimeCounter > 0)
		{
			AudioController.Instance.playTimeCount(0);
			yield return new WaitForSeconds(1);
			_TimeCounter--;
		}
		AudioController.Instance.playTimeCount(1);
	}

	public void ShowResult()
	{
		Transform uiRoot = GameObject.Find("UI Root").transform;
		AndroidSDKAdmob.Instance.displayBannerAD();

		if (DataInGame.Instance._GameMode == 0)
		{
			Transform panel = uiRoot.Find("Panel_Result");
			panel.gameObject.SetActive(true);
			panel.GetComponent<UI_Result>().PlayEnterAnimation();
		}
		else
		{
			Transform panel = uiRoot.Find("Panel_ResultEndless");
			panel.gameObject.SetActive(true);
			panel.GetComponent<UI_ResultEndless>().PlayEnterAnimation();
		}
	}

	public void Button_Pause()
	{
		AudioController.Instance.playSFXButtonClick();

		// While timeScale is 0, the countdown's WaitForSeconds does not finish until time runs
		// again.
		Time.timeScale = 0;
		AudioController.Instance.stopSFXEngine(GameScene._Instance._Player.GetComponent<CarControl>()._EngineID);
		AndroidSDKAdmob.Instance.displayBannerAD();

		Transform uiRoot = GameObject.Find("UI Root").transform;
		if (DataInGame.Instance._GameMode == 0)
		{
			Transform panel = uiRoot.Find("Panel_Pause");
			panel.gameObject.SetActive(true);
			panel.GetComponent<UI_Pause>().PlayEnterAnimation();
		}
		else
		{
			Transform panel = uiRoot.Find("Panel_PauseEndless");
			panel.gameObject.SetActive(true);
			panel.GetComponent<UI_PauseEndless>().PlayEnterAnimation();
		}
	}
}
