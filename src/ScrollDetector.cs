/*
 * Turns drag and press input into one-axis scroll deltas for subclasses, with a decaying fling
 * after release. handleDrag scales each delta by the UIRoot pixel adjustment and passes the chosen
 * axis to onHorizontalScrolled or onVerticalScrolled. On release, handlePress takes the last drag
 * delta and enables the component, so Update replays it each frame with a shrinking velocity until
 * the step falls below stopLimit. Update acts only in the Fling state.
 */
using System;
using UnityEngine;

public class ScrollDetector : BaseBehaviour
{
	protected override void onCreate()
	{
		base.onCreate();
		base.enabled = false;
		this.mScrollState = ScrollDetector.ScrollState.Idle;
		UIRoot uiroot = UnityEngine.Object.FindObjectOfType<UIRoot>();
		if (uiroot != null)
		{
			// If no UIRoot is found this stays 0, so every scaled drag delta is zero and no scroll
			// callback runs.
			this.mPixelAdjustment = uiroot.pixelSizeAdjustment;
		}
	}

	private void Update()
	{
		if (this.mScrollState == ScrollDetector.ScrollState.Fling)
		{
			if (this.direction == ScrollDetector.ScrollDirection.Horizontal)
			{
				this.processFlingHorizontal();
			}
			else if (this.direction == ScrollDetector.ScrollDirection.Vertical)
			{
				this.processFlingVertical();
			}
		}
	}

	protected virtual void onHorizontalScrolled(float delta)
	{
	}

	protected virtual void onVerticalScrolled(float delta)
	{
	}

	protected virtual void onScrollStateChanged(ScrollDetector.ScrollState state)
	{
	}

	/// <summary>
	/// Raises onScrollStateChanged only on a real change; the press and fling code assign
	/// mScrollState directly and so raise nothing.
	/// </summary>
	private void setScrollState(ScrollDetector.ScrollState changed)
	{
		if (this.mScrollState == changed)
		{
			return;
		}
		this.mScrollState = changed;
		this.onScrollStateChanged(this.mScrollState);
	}

	public void setHorizontal()
	{
		this.direction = ScrollDetector.ScrollDirection.Horizontal;
	}

	public void setVertical()
	{
		this.direction = ScrollDetector.ScrollDirection.Vertical;
	}

	public void OnDrag(Vector2 delta)
	{
		this.handleDrag(delta);
	}

	public void OnPress(bool press)
	{
		this.handlePress(press);
	}

	protected void handleDrag(Vector2 delta)
	{
		if (!this.canScroll)
		{
			return;
		}
		if (delta == Vector2.zero)
		{
			return;
		}
		delta *= this.mPixelAdjustment;
		this.setScrollState(ScrollDetector.ScrollState.Drag);
		float num = 0f;
		if (this.direction == ScrollDetector.ScrollDirection.Horizontal)
		{
			num = delta.x;
		}
		else
		{
			num = delta.y;
		}
		if (num != 0f)
		{
			// Kept so that a release can start the fling from the last nonzero drag step.
			this.mRecentDragDelta = delta;
			if (this.direction == ScrollDetector.ScrollDirection.Horizontal)
			{
				this.onHorizontalScrolled(delta.x);
			}
			else if (this.direction == ScrollDetector.ScrollDirection.Vertical)
			{
				this.onVerticalScrolled(delta.y);
			}
		}
	}

	protected void handlePress(bool pressed)
	{
		if (!this.canScroll)
		{
			return;
		}
		this.isPressed = pressed;
		if (this.isPressed)
		{
			this.mScrollState = ScrollDetector.ScrollState.Drag;
		}
		else
		{
			if (this.direction == ScrollDetector.ScrollDirection.Horizontal)
			{
				this.mDelta = this.mRecentDragDelta.x;
			}
			else
			{
				this.mDelta = this.mRecentDragDelta.y;
			}
			this.mVelocity = 1f;
			this.mScrollState = ScrollDetector.ScrollState.Fling;
			base.enabled = true;
			// Cleared so that a later press and release with no drag flings with 0, which stops on
			// the first Update.
			this.mRecentDragDelta = Vector2.zero;
		}
	}

	private void processFlingHorizontal()
	{
		if (this.mScrollState != ScrollDetector.ScrollState.Fling)
		{
			return;
		}
		// e.g. mDelta 10 and reduceSpeed 0.96 give steps 10, 9.6, 9.216 and so on; the 58th, about
		// 0.98, is still sent and then the fling stops.
		float num = this.mDelta * this.mVelocity;
		this.onHorizontalScrolled(num);
		this.mVelocity *= this.reduceSpeed;
		if (Mathf.Abs(num) < this.stopLimit)
		{
			this.mScrollState = ScrollDetector.ScrollState.Idle;
			base.enabled = false;
		}
	}

	private void processFlingVertical()
	{
		if (this.mScrollState != ScrollDetector.ScrollState.Fling)
		{
			return;
		}
		float num = this.mDelta * this.mVelocity;
		this.onVerticalScrolled(num);
		this.mVelocity *= this.reduceSpeed;
		if (Mathf.Abs(num) < this.stopLimit)
		{
			this.mScrollState = ScrollDetector.ScrollState.Idle;
			base.enabled = false;
		}
	}

	/// <summary>
	/// Multiplied into the fling velocity each frame; a value below 1 makes the fling decay.
	/// </summary>
	public float reduceSpeed = 0.96f;

	public float stopLimit = 1f;

	public bool canScroll;

	private float mDelta;

	private Vector2 mRecentDragDelta;

	public ScrollDetector.ScrollDirection direction;

	private float mVelocity = 1f;

	[SerializeField]
	protected ScrollDetector.ScrollArrange mScrollArrange;

	protected bool isPressed;

	[SerializeField]
	protected ScrollDetector.ScrollState mScrollState;

	private float mPixelAdjustment;

	public enum ScrollState
	{
		Idle,
		Drag,
		Fling
	}

	public enum ScrollDirection
	{
		Horizontal,
		Vertical
	}

	[Serializable]
	public class ScrollArrange
	{
		public int start;

		public int end;
	}
}
