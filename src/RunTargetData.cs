// What the current run has reached towards the targets
[System.Serializable]
public class RunTargetData
{
	public float[] _HighSpeed = new float[1];
	public float[] _HighSpeedBestCombo = new float[1];
	public float[] _HighSpeedBestNNP = new float[1];
	public int _NearPassCount;
	public int _NearPassBestCombo;
	public float _ReverseDrive;
	public float _ReverseDriveBestCombo;
}
