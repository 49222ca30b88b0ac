/// <summary>
/// A single level goal: which kind of target it is and the value it must reach.
/// </summary>
[System.Serializable]
public class TargetData
{
	public enum Target
	{
		HighSpeed100,
		HSContinuous100,
		HSNoNP100,
		NearPass,
		NPCombo,
		ReverseDrive,
		RDContinuous,
	}

	public Target _Target;
	public float _TargetValue;	// seconds or times
}
