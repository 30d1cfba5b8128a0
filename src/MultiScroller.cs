/*
 * Moves several sprites horizontally together from one drag or fling delta, each scaled by its own
 * ratio. The first target's x is clamped to the start to end range, and reset returns every sprite
 * to the local position saved in onCreate.
 */
using System;
using UnityEngine;

public class MultiScroller : ScrollDetector
{
	protected override void onCreate()
	{
		base.onCreate();
		for (int i = 0; i < this.m_scrollTarget.Length; i++)
		{
			this.m_scrollTarget[i].saveStartPosition();
		}
	}

	protected override void onHorizontalScrolled(float delta)
	{
		float num = 0f;
		float x = this.m_scrollTarget[0].pos.x;
		float num2 = x + delta;
		// The clamp is worked out from the first target alone: e.g. x 90, end 100 and delta 25
		// give 115, so only 10 is applied to every target.
		if (num2 < (float)base.mScrollArrange.start)
		{
			num = (float)base.mScrollArrange.start - x;
		}
		else if (num2 > (float)base.mScrollArrange.end)
		{
			num = (float)base.mScrollArrange.end - x;
		}
		else
		{
			num = delta;
		}
		for (int i = 0; i < this.m_scrollTarget.Length; i++)
		{
			this.m_scrollTarget[i].moveX(num);
		}
	}

	public void reset()
	{
		for (int i = 0; i < this.m_scrollTarget.Length; i++)
		{
			this.m_scrollTarget[i].reset();
		}
	}

	[SerializeField]
	private MultiScroller.MultiScrollObject[] m_scrollTarget;

	[Serializable]
	public class MultiScrollObject
	{
		public Vector3 pos
		{
			get
			{
				return this.target.cachedTransform.localPosition;
			}
		}

		public void moveX(float posX)
		{
			Vector3 localPosition = this.target.cachedTransform.localPosition;
			// Scales the shared delta for this sprite, e.g. ratio 0.5 moves it 5 when the delta is
			// 10.
			localPosition.x += posX * this.ratio;
			this.target.cachedTransform.localPosition = localPosition;
		}

		public void reset()
		{
			this.target.cachedTransform.localPosition = this.startPos;
		}

		public void saveStartPosition()
		{
			this.startPos = this.target.cachedTransform.localPosition;
		}

		public UISprite target;

		public float ratio;

		private Vector3 startPos;
	}
}
