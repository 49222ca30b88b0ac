/*
 * Ends a run when this trigger, on a child of the player car, meets an object tagged Enemy. It
 * stops the car and the enemy, silences the engine, plays the death sound, shakes the camera,
 * reports the outcome through Umeng.GA, and shows the result screen one second later.
 */
using UnityEngine;
using System.Collections;

public class CarCollisionTrigger : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnTriggerEnter(Collider colliderInfo)
	{
		if(colliderInfo.gameObject.tag == "Enemy")
		{
			transform.parent.GetComponent<CarControl>()._IsControllable = false;
			transform.parent.GetComponent<CarControl>()._CarVelocity = 0;
			transform.parent.GetComponent<CarControl>()._CurGearLevel = 0;
			
			colliderInfo.GetComponent<Enemy>()._Speed = 0;
			
			AudioController.Instance.stopSFXEngine(GameScene._Instance._Player.GetComponent<CarControl>()._EngineID);
			AudioController.Instance.playSFXDie();
			
			GameScene._Instance.GetComponent<CameraControl>().StartShake();
			
			// Modes 1 and 2 report FinishLevel with fixed IDs; any other mode reports a failed
			// attempt on CurLevel.
			if(DataInGame.Instance._GameMode == 1)
			{
				Umeng.GA.FinishLevel("61");
			}
			else if(DataInGame.Instance._GameMode == 2)
			{
				Umeng.GA.FinishLevel("62");
			}
			else
			{
				Umeng.GA.FailLevel(PlayerPrefs.GetInt("CurLevel").ToString());
			}

			// The coroutine is started by name, so this string must match the method name
			// GameOver.
			StartCoroutine("GameOver");
		}
	}
	
	IEnumerator GameOver()
	{
		yield return new WaitForSeconds(1);
		GameScene._Instance._UIHUD.ShowResult();
	}
}
