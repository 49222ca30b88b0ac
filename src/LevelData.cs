/*
 * Holds a level's list of targets and is serializable, so a level prefab can store it.
 */
using System.Collections.Generic;

[System.Serializable]
public class LevelData
{
	public List<TargetData> _TargetData = new List<TargetData>();	// three targets
}
