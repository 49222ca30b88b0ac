/*
 * Runs the first splash screen. After 3 s, Update darkens the camera background by 0.02 per
 * channel each frame while blue is above 0, and at 4 s the UILoading scene loads.
 */
using UnityEngine;

public class UI_Loading0 : MonoBehaviour 
{
	private Camera _MainCamera;
	private bool _StartColorChange = false;

	void Start () 
	{
		_MainCamera = transform.GetComponent<Camera>();
		
		Invoke("StartColorChange",3.0f);
		Invoke("OnLoaded",4.0f);
	}
	
	void Update () 
	{
		if (_MainCamera.backgroundColor.b>0&&_StartColorChange)
			_MainCamera.backgroundColor = new Color (_MainCamera.backgroundColor.r-0.02f,_MainCamera.backgroundColor.g-0.02f,_MainCamera.backgroundColor.b-0.02f);
	}
	
	void StartColorChange()
	{
		_StartColorChange = true;
	}
	
	void OnLoaded()
	{
		Application.LoadLevel("UILoading");
	}
}
