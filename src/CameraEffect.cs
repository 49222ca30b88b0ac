/*
 * Shakes the camera sideways for 20 frames after startShake, alternating the sign of its x
 * position with shrinking amplitude, then snaps x back to 0.
 */
using UnityEngine;

public class CameraEffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		_Transform = transform;
		_IsShakeStarted = false;		
	}
	
	// Update is called once per frame
	void Update () 
	{	
		if(_IsShakeStarted == false)
			return;
		
		if(_shakeTime > 0)
		{
			_shakeTime --;
			// Example: 20 drops to 19, which is odd, so x is -0.38; then 18 gives +0.36. At 0, x
			// is set to 0, so the camera is assumed to rest at x 0.
			if(_shakeTime % 2 == 0 && _shakeTime != 0)
				_Transform.position = new Vector3(_shakeTime * 0.02f, _Transform.position.y, _Transform.position.z);
			else
				_Transform.position = new Vector3(-_shakeTime * 0.02f, _Transform.position.y, _Transform.position.z);
			
			if(_shakeTime == 0)
				_Transform.position = new Vector3(0, _Transform.position.y, _Transform.position.z);
		}
	}
	
	public void startShake()
	{
		_shakeTime = 20;
		_IsShakeStarted = true;
	}
	
	void shake()
	{

	}

	private int _shakeTime;
	private Transform _Transform;
	private bool _IsShakeStarted;
}
