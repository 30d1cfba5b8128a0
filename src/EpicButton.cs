using System;
using UnityEngine;

/// <summary>
/// Button with a label and a sprite child, a selected state and an enabled flag. NGUI's click and
/// press messages go to onClick and onPress while it is enabled.
/// </summary>
public class EpicButton : BaseBehaviour
{
	public enum State
	{
		Normal,
		Selected,
		Disabled,
	}

	public Action<GameObject> onClick;
	public Action<GameObject, bool> onPress;

	private UILabel mLabel;
	private UISprite mSprite;
	private State mState = State.Normal;
	private bool mIsEnabled = true;

	public UILabel label
	{
		get
		{
			if (mLabel == null)
				mLabel = GetComponentInChildren<UILabel>(true);
			return mLabel;
		}
	}

	public UISprite sprite
	{
		get
		{
			if (mSprite == null)
				mSprite = GetComponentInChildren<UISprite>(true);
			return mSprite;
		}
	}

	public bool selected
	{
		get { return mState == State.Selected; }
		set { SetState(value ? State.Selected : State.Normal); }
	}

	public bool isEnabled
	{
		get { return mIsEnabled; }
	}

	public void SetState(State state)
	{
		mState = state;
	}

	/// <summary>
	/// A disabled button is drawn grey and ignores clicks and presses.
	/// </summary>
	public void setEnable(bool enable)
	{
		mIsEnabled = enable;
		if (sprite != null)
			sprite.color = enable ? Color.white : Color.gray;
	}

	void OnClick()
	{
		if (mIsEnabled && onClick != null)
			onClick(obj);
	}

	void OnPress(bool isPressed)
	{
		if (mIsEnabled && onPress != null)
			onPress(obj, isPressed);
	}
}
