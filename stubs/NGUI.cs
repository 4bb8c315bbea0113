// Stand-in for NGUI, the Unity UI plug-in (not served by any registry here): the widgets' members
// that the scripts use, kept plain.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
}

public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public abstract class UITweener : MonoBehaviour
{
	public enum Method { Linear, BounceIn }

	public Method method;
	public float duration = 1f;
}

/// <summary>Moves its transform's localScale from "from" to "to" over duration, as frames pass (linearly).</summary>
public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one;
	public Vector3 to = Vector3.one;
	private float elapsed;

	void Update()
	{
		elapsed += Time.deltaTime;
		transform.localScale = Vector3.Lerp(from, to, duration > 0 ? elapsed / duration : 1f);
	}
}
