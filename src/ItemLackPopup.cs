using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Lists the items that are lacking, each with the count held and the count needed. Closing it
/// runs the callback given with the data.
/// </summary>
public class ItemLackPopup : BaseUI
{
	/// <summary>
	/// One lacking item: table id, count held, count needed.
	/// </summary>
	public class I3
	{
		public int iItemId;
		public int iHave;
		public int iNeed;

		public static I3 Make(int itemId, int have, int need)
		{
			I3 data = new I3();
			data.iItemId = itemId;
			data.iHave = have;
			data.iNeed = need;
			return data;
		}
	}

	private UILabel _lbList;
	private Action _cbClose;

	protected override void onCreate()
	{
		base.onCreate();
		_lbList = ObjectUtils.GetChild<UILabel>(this, "lbList");
		GameObject btnClose = Utils.GetGameObject(obj, "btnClose");
		if (btnClose != null)
			UIEventListener.Get(btnClose).onClick = onClickClose;
	}

	public void SetOriginData(Action cbClose, params I3[] datas)
	{
		SetOriginData(cbClose, new List<I3>(datas));
	}

	public void SetOriginData(Action cbClose, List<I3> datas)
	{
		_cbClose = cbClose;
		string text = string.Empty;
		foreach (I3 data in datas)
		{
			string name = string.Empty;
			ItemTbl tbl = ItemTblMgr.PTR.Find(data.iItemId);
			if (tbl != null)
				StringMgr.PTR.GetItemStr(tbl.iString, out name);
			text += string.Format("{0} {1}/{2}\n", name, data.iHave, data.iNeed);
		}
		if (_lbList != null)
			_lbList.text = text.TrimEnd('\n');
	}

	void onClickClose(GameObject btn)
	{
		hide();
		Action cb = _cbClose;
		_cbClose = null;
		if (cb != null)
			cb();
	}
}
