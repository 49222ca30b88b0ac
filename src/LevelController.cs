using UnityEngine;

// Sits on the level prefabs Levels/LevelController{n}
public class LevelController : MonoBehaviour
{
	public int _MapID;	// 0..5
	public LevelData _LevelData;
}
