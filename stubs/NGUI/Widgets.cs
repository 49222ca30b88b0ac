// Stand-in for the NGUI widget kit: the widgets hold their values, and a tween finishes at once
// and then runs its onFinished callbacks, which the scene wires.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public Color color = new Color(1, 1, 1);
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UIButton : MonoBehaviour
{
	public Color defaultColor;
	public Color hover;
	public Color pressed;
}

public class UITweener : MonoBehaviour
{
	public System.Action onFinished;

	public void Play()
	{
		onFinished?.Invoke();
	}

	public void PlayForward()
	{
		onFinished?.Invoke();
	}

	public void PlayReverse()
	{
		onFinished?.Invoke();
	}
}

public class TweenPosition : UITweener
{
}

public class TweenAlpha : UITweener
{
}
