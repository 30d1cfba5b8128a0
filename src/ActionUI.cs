using UnityEngine;

/// <summary>
/// Short UI animations made of NGUI tweens: fades, scale pops and moves. Each starts from the
/// given value at once and reaches the end value after the delay and duration.
/// </summary>
public class ActionUI
{
	const float DEFAULT_DURATION = 0.2f;

	/// <summary>
	/// Fades go in (alpha 0 to 1) or out (1 to 0).
	/// </summary>
	public static void SwitchActionAlpha(GameObject go, bool isOn, float duration = DEFAULT_DURATION, float delay = 0f)
	{
		Alpha(go, isOn ? 0f : 1f, isOn ? 1f : 0f, duration, delay);
	}

	public static void SwitchActionAlpha(GameObject go, float duration, float delay, bool isOn)
	{
		SwitchActionAlpha(go, isOn, duration, delay);
	}

	public static void ActionAlphaOn(GameObject go, float duration)
	{
		Alpha(go, 0f, 1f, duration, 0f);
	}

	/// <summary>
	/// Fades go in from 0 up to alpha.
	/// </summary>
	public static void ActionAlphaOn(GameObject go, float alpha, float duration)
	{
		Alpha(go, 0f, alpha, duration, 0f);
	}

	public static void ActionScale(GameObject go, Vector3 from, Vector3 to, float duration)
	{
		Scale(go, from, to, duration, 0f);
	}

	public static void TwScale(GameObject go, Vector3 from, Vector3 to, float duration)
	{
		Scale(go, from, to, duration, 0f);
	}

	/// <summary>
	/// Grows go from nothing to its full size.
	/// </summary>
	public static void ActionScaleToOne(GameObject go, float duration = DEFAULT_DURATION)
	{
		Scale(go, Vector3.zero, Vector3.one, duration, 0f);
	}

	public static void ActionScaleToOne(GameObject go, Vector3 from, float duration, float delay)
	{
		Scale(go, from, Vector3.one, duration, delay);
	}

	/// <summary>
	/// Moves go between two local positions.
	/// </summary>
	public static void ActionPosition(GameObject go, float duration, Vector3 from, Vector3 to)
	{
		Position(go, from, to, duration, 0f);
	}

	/// <summary>
	/// Moves go between two local positions after the delay.
	/// </summary>
	public static void ActionPositionNoCurve(GameObject go, float duration, Vector3 from, Vector3 to, float delay)
	{
		Position(go, from, to, duration, delay);
	}

	static void Alpha(GameObject go, float from, float to, float duration, float delay)
	{
		TweenAlpha tw = TweenAlpha.Begin(go, duration, to);
		tw.from = from;
		tw.delay = delay;
	}

	static void Scale(GameObject go, Vector3 from, Vector3 to, float duration, float delay)
	{
		TweenScale tw = Play<TweenScale>(go, duration, delay);
		tw.from = from;
		tw.to = to;
		tw.ResetToBeginning();
		tw.PlayForward();
	}

	static void Position(GameObject go, Vector3 from, Vector3 to, float duration, float delay)
	{
		TweenPosition tw = Play<TweenPosition>(go, duration, delay);
		tw.from = from;
		tw.to = to;
		tw.ResetToBeginning();
		tw.PlayForward();
	}

	static T Play<T>(GameObject go, float duration, float delay) where T : UITweener
	{
		T tw = go.GetComponent<T>();
		if (tw == null)
			tw = go.AddComponent<T>();
		tw.duration = duration;
		tw.delay = delay;
		return tw;
	}
}
