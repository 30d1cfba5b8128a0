/*
 * Counts frames and, once more than the one-second interval has passed, stores the raw frame count
 * as an "N fps" string and restarts the count.
 */
using UnityEngine;

public class ShowFps : MonoBehaviour
{
	private float _fElapsedTime
	{
		get;
		set;
	}

	private float _fFrames
	{
		get;
		set;
	}

	private string _srDisplayValue
	{
		get;
		set;
	}

	private float _fUpdateInterval { get; set; } = 1f;

	private void Start()
	{
		// A 500 by 200 rect, 10 pixels from the left and 50 pixels less than the screen height.
		this._rPosition.Set(10f, (float)(Screen.height - 50), 500f, 200f);
	}

	private void Update()
	{
		this._fFrames += 1f;
		// Uses unscaled delta time, so the window is independent of Time.timeScale.
		this._fElapsedTime += Time.unscaledDeltaTime;
		if (this._fElapsedTime <= this._fUpdateInterval)
		{
			return;
		}
		this._srDisplayValue = string.Format("{0} fps", this._fFrames);
		this._fFrames = 0f;
		this._fElapsedTime = 0f;
	}

	private Rect _rPosition = default(Rect);
}
