/*
 * Shows a popup for opening a supporter slot with ruby, priced by how many of the first team's
 * buff slots are already open. show stores the caller's callback and sets the price. The buy
 * button checks the account's cash against that price, then sends a slot-open request while a
 * loading indicator is shown. On success the reply updates cash and team data, the callback runs,
 * and the popup closes.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

public class BuySuppoterSlotPopup : BaseUI
{
	private enum eSUPPOTER_SLOT_COST
	{
		FRIST_SLOT = 100,
		SECOND_SLOT = 200,
		THIRD_SLOT = 300
	}

	private UILabel _lbCost;

	/// <summary>
	/// Price set by SetSlotCost on each show and read by CheckCanBuySlot, so show must run before a
	/// buy click.
	/// </summary>
	private int _iNeedRuby;

	private Action _cb;

	protected override void onCreate()
	{
		base.onCreate();
		this._lbCost = Utils.GetGameObject(this.obj, "Cost/lbCost").GetComponent<UILabel>();
		GameObject goFade = Utils.GetGameObject(this.obj, "Base/spFade");
		UIEventListener.Get(goFade).onJJClick = new UIEventListener.SoundDelegate(this.onJJSoundClick);
		GameObject goCancel = Utils.GetGameObject(this.obj, "btnCancel");
		UIEventListener.Get(goCancel).onJJClick = new UIEventListener.SoundDelegate(this.onJJSoundClick);
		GameObject goBuy = Utils.GetGameObject(this.obj, "btnBuy");
		UIEventListener.Get(goBuy).onJJClick = new UIEventListener.SoundDelegate(this.onJJSoundClick);
	}

	public void show(Action cb)
	{
		base.show();
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		this._cb = cb;
		this.SetSlotCost();
	}

	public override void hide()
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		base.hide();
	}

	public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
	{
		base.onJJSoundClick(go, UISound);
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		// The names match the objects wired in onCreate: the fade background and cancel close the
		// popup, while buy sends a request only when cash covers the price.
		switch (go.name)
		{
		case "spFade":
		case "btnCancel":
			this.hide();
			break;
		case "btnBuy":
			if (this.CheckCanBuySlot())
			{
				this.RequestOpenSuppoterSlot();
			}
			break;
		}
	}

	private void SetSlotCost()
	{
		TeamInfo teamInfo = InfoMgr.PTR._lsTeamInfo[0];
		if (teamInfo == null)
		{
			return;
		}
		int num = 0;
		// Counts first-team buff entries that differ from the locked marker, i.e. slots already
		// open; e.g. one open entry gives num 1 and a price of 200.
		for (int i = 0; i < teamInfo.lsTeamBuff.Count; i++)
		{
			if (teamInfo.lsTeamBuff[i] != Const.SuppoterSlotLockedServerId)
			{
				num++;
			}
		}
		if (num == 0)
		{
			this._iNeedRuby = 100;
		}
		else if (num == 1)
		{
			this._iNeedRuby = 200;
		}
		else if (num == 2)
		{
			this._iNeedRuby = 300;
		}
		this._lbCost.text = string.Format("{0}", this._iNeedRuby);
	}

	private bool CheckCanBuySlot()
	{
		int iCash = InfoMgr.PTR._kAccountInfo.iCash;
		if (iCash >= this._iNeedRuby)
		{
			return true;
		}
		string text = Localize.Get("msg_not_enough_ruby");
		LobbyUIController.Inst.showMsgWithBtn(text, null);
		return false;
	}

	private void RequestOpenSuppoterSlot()
	{
		LobbyUIController.Inst.mLoading.show();
		NetworkMain.Instance.TryTeamBuffSlotOpen(new NetworkMain.ReceiveEventRMI(this.CbRequestOpenSuppoterSlot));
	}

	private void CbRequestOpenSuppoterSlot(int Result, ByteArray Packet)
	{
		LobbyUIController.Inst.mLoading.hide();
		Networks.Log("CbRequestOpenSuppoterSlot result : " + Result);
		// A non-zero result is turned into its eSE_TYPE name, which is used as the localization
		// key for the error message; the popup stays open.
		if (Result != 0)
		{
			string text = Localize.Get(((eSE_TYPE)Result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(text, null);
			return;
		}
		// Fields are read in packet order, cash first and then the team list; the two reads cannot
		// be swapped.
		Message m = new Message(Packet);
		int icash;
		Marshaler.Read(m, out icash);
		InfoMgr.PTR._kAccountInfo.iCash = icash;
		InfoMgr.PTR.UpdateTopbar();
		List<TeamInfo> lsTeams;
		Epic.Marshaler.Read(m, out lsTeams);
		InfoMgr.PTR.UpdateTeam(lsTeams);
		this._cb();
		this.hide();
	}
}
