// Small working replacement for the UI library's widgets, tweens, click listener and helpers:
// only the members the game calls. Nothing is drawn; each widget keeps what it would show.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1;
}

public class UITexture : UIWidget
{
	public float fillAmount = 1;
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;

	public int width { get; private set; }

	public int height { get; private set; }

	public void SetDimensions(int w, int h)
	{
		width = w;
		height = h;
	}
}

/// <summary>Moves its value from 'from' to 'to' over duration seconds while enabled.</summary>
public abstract class UITweener : MonoBehaviour
{
	public float duration = 1;
	float factor;
	int direction = 1;

	void Update()
	{
		factor = Mathf.Clamp01(factor + direction * Time.deltaTime / duration);
		Sample(factor);
		if ((direction > 0 && factor >= 1) || (direction < 0 && factor <= 0)) enabled = false;
	}

	protected abstract void Sample(float f);

	public void PlayForward() { direction = 1; enabled = true; }

	public void PlayReverse() { direction = -1; enabled = true; }

	public void ResetToBeginning() { factor = direction > 0 ? 0 : 1; Sample(factor); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float f) { transform.localPosition = Vector3.Lerp(from, to, f); }
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Sample(float f) { transform.localScale = Vector3.Lerp(from, to, f); }
}

public class TweenAlpha : UITweener
{
	public float from = 1, to = 1;

	protected override void Sample(float f)
	{
		UIWidget w = GetComponent<UIWidget>();
		if (w != null) w.color.a = Mathf.Lerp(from, to, f);
	}
}

/// <summary>Passes the object's OnClick message on to its delegate.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);

	public VoidDelegate onClick;

	void OnClick() { if (onClick != null) onClick(gameObject); }

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}

public static class NGUIDebug
{
	public static void Log(string text) { Debug.Log(text); }
}

public static class NGUITools
{
	/// <summary>Both ends included.</summary>
	public static int RandomRange(int min, int max) { return min == max ? min : Random.Range(min, max + 1); }
}
