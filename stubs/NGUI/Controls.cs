// Replacement for the NGUI library: input field, toggle and slider.
using System.Collections.Generic;
using UnityEngine;

public class UIInput : MonoBehaviour
{
	public UILabel label;
	/// 0 means no limit.
	public int characterLimit;
	string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			string text = value ?? "";
			if (characterLimit > 0 && text.Length > characterLimit)
				text = text.Substring(0, characterLimit);
			mValue = text;
			if (label == null)
				label = GetComponentInChildren<UILabel>();
			if (label != null)
				label.text = mValue;
		}
	}
}

/// A toggle in a group (group != 0) turns the others of that group off when it turns on.
public class UIToggle : MonoBehaviour
{
	static List<UIToggle> list = new List<UIToggle>();

	public int group;
	bool mIsActive;

	public bool value
	{
		get { return mIsActive; }
		set
		{
			if (value && group != 0)
			{
				foreach (UIToggle other in list.ToArray())
					if (other != this && other.group == group)
						other.mIsActive = false;
			}
			mIsActive = value;
		}
	}

	// A tap flips it; the checked toggle of a group stays checked.
	void OnClick() { if (enabled && (group == 0 || !mIsActive)) value = !mIsActive; }

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }
}

public class UISlider : MonoBehaviour
{
	float mValue;
	public float value { get { return mValue; } set { mValue = Mathf.Clamp01(value); } }
}
