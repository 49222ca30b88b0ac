using UnityEngine;

[System.Serializable]
public class CarData
{
	public float _SpeedMax;
	public float _Acc;
	public float _Dec;
	public float _XSensitivity;
	public int _CarPrice;
	public int _MaterialID;	// the body material that takes the colour
	public Color[] _Color = new Color[6];
}
