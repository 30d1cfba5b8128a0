/*
 * Shows frame time and frame rate as a GUI label, recomputed once per interval of real time.
 */
using UnityEngine;

public class ShowFps1 : MonoBehaviour
{
	private float _fLastInterval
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
		this._fLastInterval = Time.realtimeSinceStartup;
		this._fFrames = 0f;
		this._rPosition.Set(10f, (float)(Screen.height - 50), 500f, 200f);
	}

	private void Update()
	{
		this._fFrames += 1f;
		float realtimeSinceStartup = Time.realtimeSinceStartup;
		if (realtimeSinceStartup <= this._fLastInterval + this._fUpdateInterval)
		{
			return;
		}
		// The rate uses the real time that actually elapsed, e.g. 90 frames in 1.5 s gives 60 FPS
		// and 16.7 ms; the 1E-05 floor keeps the division finite.
		float num = this._fFrames / (realtimeSinceStartup - this._fLastInterval);
		float num2 = 1000f / Mathf.Max(num, 1E-05f);
		this._srDisplayValue = string.Format("{0:F1} ms {1:F2} FPS", num2, num);
		this._fFrames = 0f;
		this._fLastInterval = realtimeSinceStartup;
	}

	private void OnGUI()
	{
		GUI.Label(this._rPosition, this._srDisplayValue);
	}

	private Rect _rPosition = default(Rect);
}
