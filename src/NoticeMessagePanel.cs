using UnityEngine;

/// <summary>
/// A notice line shown over the screen for SHOW_TIME seconds.
/// </summary>
public class NoticeMessagePanel : BaseBehaviour
{
	const float SHOW_TIME = 5f;

	private UILabel _lbMsg;

	protected override void onCreate()
	{
		base.onCreate();
		_lbMsg = GetComponentInChildren<UILabel>();
	}

	/// <summary>
	/// A new message restarts the time.
	/// </summary>
	public void Show(string srMsg)
	{
		ObjectUtils.SetActive(obj, true);
		_lbMsg.text = srMsg;
		CancelInvoke("Hide");
		Invoke("Hide", SHOW_TIME);
	}

	void Hide()
	{
		ObjectUtils.SetActive(obj, false);
	}
}
