/*
 * Fades the alpha of the UIPanel on the same object over a set duration. FadeIn (1 to 0) and
 * FadeOut (0 to 1) only reset the timer and enable the component; Update then moves the alpha each
 * frame and, at the end, disables itself and tells the callback whether the alpha ended at 0.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class CameraFade : BaseBehaviour
{
	private float _fStartAlpha
	{
		get;
		set;
	}

	private float _fEndAlpha
	{
		get;
		set;
	}

	private float _fElapstdTime
	{
		get;
		set;
	}

	private float _fDuration
	{
		get;
		set;
	} = 2f;

	protected override void onCreate()
	{
		base.onCreate();
		base.enabled = false;
		this._spFade = base.GetComponent<UIPanel>();
	}

	public void FadeIn(Action<bool> onFinished = null, float duration = 2f)
	{
		ObjectUtils.SetActive(this, true);
		this._fDuration = duration;
		this._cbOnFinished = onFinished;
		this._fStartAlpha = 1f;
		this._fEndAlpha = 0f;
		this._fElapstdTime = 0f;
		if (this._spFade != null)
		{
			base.enabled = true;
		}
	}

	public void FadeOut(Action<bool> onFinished = null, float duration = 2f)
	{
		this._fDuration = duration;
		this._cbOnFinished = onFinished;
		this._fStartAlpha = 0f;
		this._fEndAlpha = 1f;
		this._fElapstdTime = 0f;
		if (this._spFade != null)
		{
			base.enabled = true;
		}
	}

	public float GetAlpha()
	{
		return this._spFade.alpha;
	}

	private void Update()
	{
		// Lerp clamps t, so the alpha holds at the end value once t reaches 1; e.g. FadeIn with
		// duration 2 at 0.5 s gives t = 0.25 and alpha 0.75.
		float num = this._fElapstdTime / this._fDuration;
		this._spFade.alpha = Mathf.Lerp(this._fStartAlpha, this._fEndAlpha, num);
		if (num >= 1f)
		{
			base.enabled = false;
			if (this._cbOnFinished != null)
			{
				this._cbOnFinished(this._spFade.alpha == 0f);
			}
		}
		this._fElapstdTime += Time.deltaTime;
	}

	private UIPanel _spFade;

	private Action<bool> _cbOnFinished;
}
