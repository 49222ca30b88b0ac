using UnityEngine;

// The player's car: only what the camera, the crash trigger and the pause panel use
public class CarControl : MonoBehaviour
{
	public bool _IsControllable;
	public float _CarVelocity;
	public int _CurGearLevel;
	public int _EngineID;	// the engine sound of AudioController
}
