using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Shows the event notice pages one after another (their URLs, in order). Closing the last page
/// destroys the panel and runs the callback.
/// </summary>
public class NoticePanel : BaseBehaviour
{
	private UILabel _lbUrl;
	private List<string> _lsUrl;
	private int _iPage;
	private Action _cbClose;

	/// <summary>
	/// True when there is an event page to show.
	/// </summary>
	public static bool GetEventURL(List<string> lsUrl)
	{
		return lsUrl != null && lsUrl.Count > 0;
	}

	protected override void onCreate()
	{
		base.onCreate();
		_lbUrl = ObjectUtils.GetChild<UILabel>(this, "lbUrl");
		GameObject btnClose = Utils.GetGameObject(obj, "btnClose");
		if (btnClose != null)
			UIEventListener.Get(btnClose).onClick = onClickClose;
	}

	public void ShowEvent(List<string> lsUrl, Action cbClose)
	{
		// A copy, since the caller clears its list when this closes.
		_lsUrl = new List<string>(lsUrl);
		_cbClose = cbClose;
		_iPage = 0;
		ObjectUtils.SetActive(obj, true);
		ShowPage();
	}

	void ShowPage()
	{
		if (_lbUrl != null)
			_lbUrl.text = _lsUrl[_iPage];
	}

	void onClickClose(GameObject btn)
	{
		_iPage++;
		if (_iPage < _lsUrl.Count)
		{
			ShowPage();
			return;
		}

		Destroy(obj);
		if (_cbClose != null)
			_cbClose();
	}
}
