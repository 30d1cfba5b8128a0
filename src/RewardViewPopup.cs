/*
 * Shows a single reward in a popup: an item slot, a name label, and either an amount line or a
 * free-text message. JJInit looks up the child objects once. Each show overload then fills the
 * slot and name from an item, mercenary, hero or transformer source and switches which of the two
 * labels is visible. A callback handed to show is stored and run when the popup hides, which
 * happens through the OK button. JJInit must have run before any show call, because every overload
 * writes to the slot and labels it creates.
 */
using UnityEngine;
using System;
using SyriLix;

/// <summary>
/// 보상 연출 팝업에서 표시될 보상 정보.
/// </summary>
public class RewardViewPopup : JJPopupBase
{
	/// <summary>
	/// Only the ItemInfo overloads set this; the other overloads leave whatever an earlier ItemInfo
	/// call stored.
	/// </summary>
	private ItemInfo _pItemInfo;
	private Transform _tfItemSlotPivot;
	private ItemSlot _pItemSlot;
	private UILabel _lbItemName;
	private UILabel _lbItemAmount;
	private UILabel _lbMsg;

	/// <summary>
	/// Runs in hide. A show call replaces it only when given a non-null callback, so a call without
	/// one keeps an earlier callback in place.
	/// </summary>
	private Action _cbClose = null;

	public override void JJInit()
	{
		base.JJInit();

		_tfItemSlotPivot = Utils.GetGameObject(gameObject, "ItemSlotPivot").transform;
		// Builds the one slot under the pivot; every show overload refills this same slot rather
		// than creating a new one.
		_pItemSlot = ItemSlot.GetObject(_tfItemSlotPivot, 0.7f);
		_pItemSlot.SetDepth(10);
		_lbItemName = Utils.GetGameObject(gameObject, "lbItemName").GetComponent<UILabel>();
		_lbItemAmount = Utils.GetGameObject(gameObject, "lbItemAmount").GetComponent<UILabel>();
		_lbMsg = Utils.GetGameObject(gameObject, "lbMsg").GetComponent<UILabel>();

		JJButtonEvent("btnOk", UIEffectSound.NONE);

		NoFadeBgTouchDestroy = true;
	}

	/// <summary>
	/// ItemInfo로 보상 표시.
	/// </summary>
	/// <param name="info">Info.</param>
	public void show(ItemInfo info, Action cb = null)
	{
		// A null source logs and returns before any field or label changes, so the popup keeps
		// showing its previous content.
		if (info == null)
		{
			Debug.LogError("show: ItemInfo is null!");
			return;
		}

		_pItemInfo = info;
		_pItemSlot.SetSlotItem(info);
		string tempS = string.Empty;
		StringMgr.PTR.GetItemStr(info.iTableID, out tempS);
		_lbItemName.text = string.Format(tempS);

		// Amount variants hide the message label and show the amount label; the msg variants do
		// the reverse, so each call fixes the visibility of both.
		ObjectUtils.SetActive(_lbMsg, false);
		ObjectUtils.SetActive(_lbItemAmount, true);

		string strText = Localize.Get("txt_reward_item_amount");
		// The localized pattern receives the count as its first argument, e.g. iCount 5 becomes
		// the {0} of the amount text.
		_lbItemAmount.text = string.Format(strText, info.iCount);

		if (cb != null)
		{
			_cbClose = cb;
		}
	}

	public void show(int tableId, int count, Action cb = null)
	{
		// Only table id 0 is rejected here; any other id goes straight to the item table lookup.
		if (tableId == 0)
		{
			Debug.LogError("show: TableId is 0!");
			return;
		}

		ItemTbl temp = ItemTblMgr.PTR.Find(tableId);

		_pItemSlot.SetSlotItem(temp.i_id, 0, 0, 1);
		string tempS = string.Empty;
		StringMgr.PTR.GetItemStr(tableId, out tempS);
		// A name string that comes back null is replaced by the literal "None".
		if (tempS != null)
		{
			_lbItemName.text = string.Format(tempS);
		}
		else
		{
			_lbItemName.text = "None";
		}
		ObjectUtils.SetActive(_lbMsg, false);
		ObjectUtils.SetActive(_lbItemAmount, true);

		string strText = Localize.Get("txt_reward_item_amount");
		_lbItemAmount.text = string.Format(strText, count);

		if (cb != null)
		{
			_cbClose = cb;
		}
	}

	/// <summary>
	/// MercenaryInfo로 보상 표시.
	/// </summary>
	/// <param name="info">Info.</param>
	public void show(MercenaryInfo info, Action cb = null)
	{
		if (info == null)
		{
			Debug.LogError("show: MercenaryInfo is null!");
			return;
		}

		_pItemSlot.SetSlotMercenary(info);
		string strMercName = info.GetMercName();
		_lbItemName.text = string.Format(strMercName);

		ObjectUtils.SetActive(_lbMsg, false);
		ObjectUtils.SetActive(_lbItemAmount, true);

		string strText = Localize.Get("txt_reward_mercenary_amount");
		// Mercenary rewards always format the amount as 1.
		_lbItemAmount.text = string.Format(strText, 1);

		if (cb != null)
		{
			_cbClose = cb;
		}
	}

	/// <summary>
	/// MercenaryTbl로 보상 표시.
	/// </summary>
	/// <param name="tbl">Tbl.</param>
	public void show(MercenaryTbl tbl, Action cb = null)
	{
		if (tbl == null)
		{
			Debug.LogError("show: MercenaryTbl is null!");
			return;
		}

		_pItemSlot.SetSlotMercenary(tbl.i_id, 0, 1);
		string tempS = string.Empty;
		StringMgr.PTR.GetMonsterStr(tbl.i_id, 0, out tempS);
		_lbItemName.text = string.Format(tempS);

		ObjectUtils.SetActive(_lbMsg, false);
		ObjectUtils.SetActive(_lbItemAmount, true);

		string strText = Localize.Get("txt_reward_mercenary_amount");
		_lbItemAmount.text = string.Format(strText, 1);

		if (cb != null)
		{
			_cbClose = cb;
		}
	}

	/// <summary>
	/// ItemInfo로 보상 표시, msg 표시.
	/// </summary>
	/// <param name="info">Info.</param>
	/// <param name="msg">Message.</param>
	public void show(ItemInfo info, string msg, Action cb = null)
	{
		if (info == null)
		{
			Debug.LogError("show: ItemInfo is null!");
			return;
		}

		_pItemInfo = info;
		_pItemSlot.SetSlotItem(info);
		string tempS = string.Empty;
		StringMgr.PTR.GetItemStr(info.iTableID, out tempS);
		_lbItemName.text = string.Format(tempS);

		ObjectUtils.SetActive(_lbMsg, true);
		ObjectUtils.SetActive(_lbItemAmount, false);

		_lbMsg.text = msg;

		if (cb != null)
		{
			_cbClose = cb;
		}
	}

	public void show(int tableId, int count, string msg, Action cb = null)
	{
		if (tableId == 0)
		{
			Debug.LogError("show: TableId is 0!");
			return;
		}

		ItemTbl temp = ItemTblMgr.PTR.Find(tableId);

		_pItemSlot.SetSlotItem(temp.i_id, 0, 0, 0);
		string tempS = string.Empty;
		StringMgr.PTR.GetItemStr(tableId, out tempS);
		if (tempS != null)
		{
			_lbItemName.text = string.Format(tempS);
		}
		else
		{
			_lbItemName.text = "None";
		}

		ObjectUtils.SetActive(_lbMsg, true);
		ObjectUtils.SetActive(_lbItemAmount, false);

		_lbMsg.text = msg;

		if (cb != null)
		{
			_cbClose = cb;
		}
	}

	/// <summary>
	/// MercenaryInfo로 보상 표시, msg 표시.
	/// </summary>
	/// <param name="info">Info.</param>
	/// <param name="msg">Message.</param>
	public void show(MercenaryInfo info, string msg, Action cb = null)
	{
		if (info == null)
		{
			Debug.LogError("show: MercenaryInfo is null!");
			return;
		}

		_pItemSlot.SetSlotMercenary(info);
		string strMercName = info.GetMercName();
		_lbItemName.text = string.Format(strMercName);

		ObjectUtils.SetActive(_lbMsg, true);
		ObjectUtils.SetActive(_lbItemAmount, false);

		_lbMsg.text = msg;

		if (cb != null)
		{
			_cbClose = cb;
		}
	}

	/// <summary>
	/// MercenaryTbl로 보상 표시, msg 표시.
	/// </summary>
	/// <param name="tbl">Tbl.</param>
	/// <param name="msg">Message.</param>
	public void show(MercenaryTbl tbl, string msg, Action cb = null)
	{
		if (tbl == null)
		{
			Debug.LogError("show: MercenaryTbl is null!");
			return;
		}

		_pItemSlot.SetSlotMercenary(tbl.i_id, 0, 1);
		string tempS = string.Empty;
		StringMgr.PTR.GetMonsterStr(tbl.i_id, 0, out tempS);
		_lbItemName.text = string.Format(tempS);

		ObjectUtils.SetActive(_lbMsg, true);
		ObjectUtils.SetActive(_lbItemAmount, false);

		_lbMsg.text = msg;

		if (cb != null)
		{
			_cbClose = cb;
		}
	}

	/// <summary>
	/// HeroInfo로 보상 표시, msg 표시.
	/// </summary>
	/// <param name="info">Info.</param>
	/// <param name="msg">Message.</param>
	public void show(HeroInfo info, string msg, Action cb = null)
	{
		if (info == null)
		{
			Debug.LogError("show: HeroInfo is null!");
			return;
		}

		// The slot is set before the table lookup, so when no hero row exists the slot shows the
		// new hero while the name, labels and callback stay as the previous call left them.
		_pItemSlot.SetSlotHero(info);
		HeroTbl temp = HeroTblMgr.PTR.Find(info.iTableId);

		if (temp == null)
		{
			return;
		}
		string tempS;
		StringMgr.PTR.GetHeroStr(temp.iname_string, out tempS);
		_lbItemName.text = string.Format(tempS);

		ObjectUtils.SetActive(_lbMsg, true);
		ObjectUtils.SetActive(_lbItemAmount, false);

		_lbMsg.text = msg;

		if (cb != null)
		{
			_cbClose = cb;
		}
	}

	/// <summary>
	/// TransformerInfo로 보상 표시, msg 표시.
	/// </summary>
	/// <param name="info">Info.</param>
	/// <param name="msg">Message.</param>
	public void show(TransformerInfo info, string msg, Action cb = null)
	{
		if (info == null)
		{
			Debug.LogError("show: TransformerInfo is null!");
			return;
		}

		// As with heroes, the slot updates first; a missing transformer row returns with the rest
		// of the popup unchanged.
		_pItemSlot.SetSlotTransformer(info);
		TransformerTbl tmpTransformerTbl = TransformerTblMgr.PTR.Find(info.iTableId);

		if (tmpTransformerTbl == null)
		{
			return;
		}

		string monsterName = string.Empty;
		StringMgr.PTR.GetChangeMonStr(tmpTransformerTbl.iString, out monsterName);
		_lbItemName.text = string.Format(monsterName);

		ObjectUtils.SetActive(_lbMsg, true);
		ObjectUtils.SetActive(_lbItemAmount, false);

		_lbMsg.text = msg;

		if (cb != null)
		{
			_cbClose = cb;
		}
	}

	public override void hide()
	{
		// The callback runs before the base hide and is not cleared, so it fires again on a later
		// hide unless a show call replaces it.
		if (_cbClose != null)
		{
			_cbClose();
		}

		base.hide();
	}

	/// <summary>
	/// Clicks the event.
	/// </summary>
	/// <param name="ButtonObj">Button object.</param>
	protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
	{
		switch (ButtonObj.name)
		{
		case "btnOk":
			// While the SoulStone tutorial group is active, OK advances the tutorial one step
			// before the popup closes.
			if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.SoulStone)
			{
				TutorialMgr.PTR.TutorialNextStep();
			}

			hide();
			break;
		}
	}

	public void SwitchFadeBg(bool isOn)
	{
		// Toggles the fade background object that the popup base class supplies.
		ObjectUtils.SetActive(fadeBg, isOn);
	}
}
