// Stands in for NGUI's tweeners (UITweener, TweenPosition, TweenScale, TweenAlpha, TweenColor).
// A tweener moves a factor from 0 to 1 (Play(true)) or back (Play(false)) over duration seconds of
// unscaled frame time, so it runs while the game is paused, and applies from..to at that factor
// (TweenColor applies nothing: no code reads a colour back).
// When a play ends it sends callWhenFinished (with the tweener) to eventReceiver and disables
// itself. As in the kit, an enabled tweener plays forward by itself from its first frame.
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public GameObject eventReceiver;
	public string callWhenFinished;
	float factor;
	float direction = 1f;

	public void Play(bool forward)
	{
		direction = forward ? 1f : -1f;
		enabled = true;
	}

	protected void Update()
	{
		factor += direction * (duration > 0f ? Time.unscaledDeltaTime / duration : 1f);
		if (factor > 0f && factor < 1f)
		{
			Sample(factor);
			return;
		}
		factor = Mathf.Clamp01(factor);
		Sample(factor);
		if (eventReceiver != null && !string.IsNullOrEmpty(callWhenFinished))
			eventReceiver.SendMessage(callWhenFinished, this, SendMessageOptions.DontRequireReceiver);
		// A receiver that played it the other way keeps it running.
		if (factor == (direction > 0f ? 1f : 0f))
			enabled = false;
	}

	protected abstract void Sample(float f);
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	protected override void Sample(float f)
	{
		transform.localPosition = Vector3.Lerp(from, to, f);
	}
}

public class TweenScale : UITweener
{
	public Vector3 from = Vector3.one, to = Vector3.one;

	protected override void Sample(float f)
	{
		transform.localScale = Vector3.Lerp(from, to, f);
	}
}

public class TweenAlpha : UITweener
{
	public float from = 1f, to = 1f, alpha = 1f;

	protected override void Sample(float f)
	{
		alpha = Mathf.Lerp(from, to, f);
	}
}

public class TweenColor : UITweener
{
	public Color from = Color.white, to = Color.white;

	protected override void Sample(float f)
	{
	}
}
