/*
 * Scrolls its object left by 0.02 units each physics step and moves it 59.6 units right once local
 * x drops below -29.8, so it loops endlessly.
 */
using UnityEngine;

public class UI_LevelInfoMove : MonoBehaviour
{
	private Transform _Transform;

	private void Start()
	{
		_Transform = transform;
	}
	
	private void Update()
	{
		
	}
	
	private void FixedUpdate()
	{
		_Transform.Translate(new Vector3(-0.02f, 0, 0), Space.World);
		
		if (_Transform.localPosition.x < -29.8f)
		{
			_Transform.Translate(new Vector3(59.6f, 0, 0), Space.World);
		}
	}
}
