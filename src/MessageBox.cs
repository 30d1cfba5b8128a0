using System;
using UnityEngine;

/// <summary>
/// Message dialog, either without a button (closed by a touch when canTouchHide is set) or with
/// one OK button. The callback of the last show runs once, when the box closes.
/// </summary>
public class MessageBox : BaseAlert
{
	private UILabel lbMsg;
	private GameObject btnOk;
	private Action mCallback;

	public bool canTouchHide
	{
		get { return allowHideOnTouchOutside; }
		set { allowHideOnTouchOutside = value; }
	}

	protected override void onCreate()
	{
		base.onCreate();
		lbMsg = ObjectUtils.GetChild<UILabel>(this, "lb_msg");
		btnOk = Utils.GetGameObject(obj, "btn_ok");
		if (btnOk != null)
			UIEventListener.Get(btnOk).onClick = onClickEvent;
	}

	public void showOnlyMsg(string msg, Action cb)
	{
		setMsg(msg, cb);
		ObjectUtils.SetActive(btnOk, false);
	}

	public void showWithButton(string msg, Action cb)
	{
		setMsg(msg, cb);
		ObjectUtils.SetActive(btnOk, true);
	}

	void setMsg(string msg, Action cb)
	{
		show();
		mCallback = cb;
		if (lbMsg != null)
			lbMsg.text = msg;
	}

	public override void onTouchOutside()
	{
		close();
	}

	public override void onClickEvent(GameObject btn)
	{
		base.onClickEvent(btn);
		close();
	}

	/// <summary>
	/// Hides first, so the callback may show the box again.
	/// </summary>
	void close()
	{
		Action cb = mCallback;
		mCallback = null;
		hide();
		if (cb != null)
			cb();
	}
}
