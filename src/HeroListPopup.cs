/*
 * Lets the player pick the hero for one team deck from two fixed cards, Noo and Coon, and sends
 * the change to the server. show stores the deck type and two callbacks, caches the player's Noo
 * and Coon infos, fills the cards and ticks the toggle of the hero already on the deck. Tapping a
 * card records a selection and dims the select button when that hero is not owned; btnSelect sends
 * a PVP or normal team request. On success the team is updated and hide reports the chosen info
 * through the first callback, then always calls the second.
 */
using UnityEngine;
using System.Collections.Generic;

using SyriLix;

public class HeroListPopup : JJPopupBase
{
	/// <summary>
	/// Filled from the Grid's children in hierarchy order; index 0 is given Noo and index 1 Coon.
	/// </summary>
	private List<HeroListPopupWidget> _lsCard = new List<HeroListPopupWidget>();
	private GameObject _goNooWidget;
	private GameObject _goCoonWidget;
	private UIToggle _tgNooWidget;
	private UIToggle _tgCoonWidget;

	private HeroInfo _pNooInfo = null;
	private HeroInfo _pCoonInfo = null;
	/// <summary>
	/// Set by card taps to 1, 2 or 0 and compared with HeroInfo.iServerId; 0 means nothing
	/// selectable. show does not clear it.
	/// </summary>
	private int _iSelectedHeroServerId = 0;
	private int _iTeamDeckType = 0;

	private UISprite _spBtnDim;

	/// <summary>
	/// The second callback is invoked unconditionally in hide, so it must be set before hide runs.
	/// </summary>
	System.Action<HeroInfo> _cb1;
	System.Action _cb2;

	public override void JJInit()
	{
		base.JJInit();

		_goNooWidget = Utils.GetGameObject(obj, "ScrollView/Grid/NooWidget");
		_goCoonWidget = Utils.GetGameObject(obj, "ScrollView/Grid/CoonWidget");
		UIEventListener.Get(_goNooWidget).onJJClick = OnClickWidget;
		UIEventListener.Get(_goCoonWidget).onJJClick = OnClickWidget;

		_tgNooWidget = Utils.GetGameObject(obj, "ScrollView/Grid/NooWidget").GetComponent<UIToggle>();
		_tgCoonWidget = Utils.GetGameObject(obj, "ScrollView/Grid/CoonWidget").GetComponent<UIToggle>();
		_spBtnDim = Utils.GetGameObject(obj, "btnSelect/spDim").GetComponent<UISprite>();

		Transform tfGrid = Utils.GetGameObject(obj, "ScrollView/Grid").transform;
		foreach(Transform item in tfGrid)
		{
			HeroListPopupWidget card = item.GetComponent<HeroListPopupWidget>();
			if(card == null)
			{
				continue;
			}
			_lsCard.Add(card);
		}

		this.JJButtonEvent("btnSelect", UIEffectSound.NONE);
	}

	public void show(int teamDeckType, System.Action<HeroInfo> cb1, System.Action cb2)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

		_cb1 = cb1;
		_cb2 = cb2;
		_iTeamDeckType = teamDeckType;
		GetHeroInfos();
		SetHeroListData();
		InitListWidget();
	}

	public override void hide()
	{
		// The first callback fires only if the selection matches a cached hero's server id;
		// otherwise only the second one runs.
		if(_pNooInfo != null && _iSelectedHeroServerId == _pNooInfo.iServerId)
		{
			_cb1(_pNooInfo);
		}
		else if(_pCoonInfo != null && _iSelectedHeroServerId == _pCoonInfo.iServerId)
		{
			_cb1(_pCoonInfo);
		}

		// HeroListPopup을 꺼 주기 위해 부른다.
		_cb2();

		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		base.hide();
	}

	private void OnClickWidget(GameObject go, UIEffectSound sound)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		switch(go.name)
		{
			case "NooWidget":
			// Card names map to fixed ids: NooWidget 1, CoonWidget 2, UnkownWidget 0. The select
			// button is dimmed when InfoMgr has no hero with that id.
			_iSelectedHeroServerId = 1;
			bool isNoo = CheckHavingHero(_iSelectedHeroServerId);
			ObjectUtils.SetActive(_spBtnDim, !isNoo);
			break;
			case "CoonWidget":
			_iSelectedHeroServerId = 2;
			bool isCoon = CheckHavingHero(_iSelectedHeroServerId);
			ObjectUtils.SetActive(_spBtnDim, !isCoon);
			break;
			case "UnkownWidget":
			_iSelectedHeroServerId = 0;
			ObjectUtils.SetActive(_spBtnDim, true);
			break;
		}
	}

	protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

		switch(ButtonObj.name)
		{
			case "btnSelect":
			RequestHeroChange();
			break;
		}
	}

	private void GetHeroInfos()
	{
		List<HeroInfo> list = InfoMgr.PTR.HeroInfos;
		// If several infos share a table id the last one wins; other ids are skipped. Cached infos
		// are not reset between show calls.
		for(int i = 0; i < list.Count; ++i)
		{
			if(list[i].iTableId == (int)eHERO_TABLE_ID.NOO)
			{
				_pNooInfo = list[i];
			}
			else if(list[i].iTableId == (int)eHERO_TABLE_ID.COON)
			{
				_pCoonInfo = list[i];
			}
			else
			{
				// Save Error.
			}
		}
	}

	private void SetHeroListData()
	{
		for(int i = 0; i < _lsCard.Count; ++i)
		{
			int iTableId = 0;
			// Cards past the second get table id 0.
			switch(i)
			{
				case 0:
				iTableId = (int)eHERO_TABLE_ID.NOO;
				break;
				case 1:
				iTableId = (int)eHERO_TABLE_ID.COON;
				break;
			}

			_lsCard[i].SetData(iTableId);
		}		
	}

	private void InitListWidget()
	{
		_tgNooWidget.value = false;
		_tgCoonWidget.value = false;

		// Both toggles are cleared first so at most one ends up on; GetTeamInfo must return a team
		// for this deck type, since iHero is read directly.
		TeamInfo info = InfoMgr.PTR.GetTeamInfo(_iTeamDeckType);
		if(_pNooInfo != null && info.iHero == _pNooInfo.iServerId)
		{
			_tgNooWidget.value = true;
		}
		else if(_pCoonInfo != null && info.iHero == _pCoonInfo.iServerId)
		{
			_tgCoonWidget.value = true;
		}
	}

	private void RequestHeroChange()
	{
		// With no selection no request is sent and the popup stays open.
		if(_iSelectedHeroServerId == 0)
		{
			return;
		}
		LobbyUIController.Inst.mLoading.show();

		// PVP decks use a separate request that takes no deck type and answers with a serialized
		// byte array.
		if(_iTeamDeckType == (int)eTEAM_TYPE.PVP)
		{
			NetworkMain.Instance.BaseInfo_RequestPVPTeamHeroChange(_iSelectedHeroServerId, CbRequestPVPHeroChange);
		}
		else
		{
			NetworkMain.Instance.BaseInfo_RequestTeamHeroChange(_iTeamDeckType, _iSelectedHeroServerId, CbRequestHeroChange);
		}
	}

	private void CbRequestHeroChange(int result, object objTeam)
	{
		Networks.Log("CbRequestHeroChange result : " + result);
		LobbyUIController.Inst.mLoading.hide();

		// On failure the eSE_TYPE name is used as a localization key for the error box and the
		// popup stays open.
		if(result != (int)eSE_TYPE.eSE_OK)
		{
			string strErrorType = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(strErrorType, null);
			return;
		}

		TeamInfo teamInfo = (TeamInfo)objTeam;
		InfoMgr.PTR.UpdateTeam(teamInfo);
		hide();
	}

	void CbRequestPVPHeroChange(int Result, Nettention.Proud.ByteArray Item)
	{
		Networks.Log("CbRequestPVPHeroChange result : " + Result);
		LobbyUIController.Inst.mLoading.hide();

		if(Result != (int)eSE_TYPE.eSE_OK)
		{
			string strErrorType = Localize.Get(((eSE_TYPE)Result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(strErrorType, null);
			return;
		}



		// The reply is read in order, account info first and team info second; the account info
		// replaces the cached one before the team is updated.
		Nettention.Proud.Message packet = new Nettention.Proud.Message(Item);
		AccountInfo accountInfo;
		Epic.Marshaler.Read(packet, out accountInfo);
		InfoMgr.PTR._kAccountInfo = accountInfo;

		TeamInfo teamInfo = null;
		Epic.Marshaler.Read(packet, out teamInfo);

		InfoMgr.PTR.UpdateTeam(teamInfo);
		hide();
	}

	private bool CheckHavingHero(int serverId)
	{
		// True exactly when InfoMgr returns an info for the server id.
		HeroInfo info = InfoMgr.PTR.GetHeroInfo(serverId);
		if(info != null)
		{
			return true;
		}
		return false;
	}
}
