/*
 * Runs the second splash screen by fading the camera background and then loading UIMain. Start
 * schedules three timed calls. At 1 s, Update begins brightening every channel by 0.01 per frame
 * while blue stays below 1. At 3.5 s it switches to darkening by 0.02 per frame while blue stays
 * above 0. At 4.5 s the UIMain scene loads.
 */
using UnityEngine;

public class UI_Loading : MonoBehaviour 
{
	private Camera _MainCamera;
	private bool _StartColorChange = false;
	private bool _StartColorChange1 = false;

	public Transform _title;

	void Start () 
	{
		_MainCamera = transform.GetComponent<Camera>();

		Invoke("StartColorChange",1.0f);
		Invoke("StartColorChange1",3.5f);
		Invoke("OnLoaded",4.5f);

		//友盟统计
		Umeng.Analytics.StartWithAppKeyAndChannelId ("YOUR_UMENG_APP_KEY","Google Play");

	}
	
	// Update is called once per frame
	void Update () 
	{
		// Only the blue channel is tested, so blue alone decides when each fade stops.
		if (_MainCamera.backgroundColor.b < 1&&_StartColorChange)
			_MainCamera.backgroundColor = new Color (_MainCamera.backgroundColor.r+0.01f,_MainCamera.backgroundColor.g+0.01f,_MainCamera.backgroundColor.b+0.01f);
		if (_MainCamera.backgroundColor.b > 0&&_StartColorChange1)
			_MainCamera.backgroundColor = new Color (_MainCamera.backgroundColor.r-0.02f,_MainCamera.backgroundColor.g-0.02f,_MainCamera.backgroundColor.b-0.02f);
	}

	void StartColorChange()
	{
		_StartColorChange = true;
	}

	void StartColorChange1()
	{
		_StartColorChange = false;
		_StartColorChange1 = true;
	}

	void OnLoaded()
	{
		Application.LoadLevel("UIMain");
	}
}
