/*
 * Shows the defence line-up of the plunder target held in FarmLobbyPanel.Inst.SelectedPlunderEnemy
 * and starts the plunder fight. onCreate binds the buttons and five mercenary slots, and
 * onAddStack fills them through SetData. The start button sends a request, and its callback reads
 * the enemy team from the reply and applies each returned item's stats to the mercenary wearing
 * it. The callback then stores the positioned mercenaries in InfoMgr.PTR._lsFarmEnemyTeam and
 * loads the farm stage. Going back clears the selected enemy, so a new selection is needed before
 * SetData runs again.
 */
using UnityEngine;
using System.Collections.Generic;

public class FarmEnemyPanel : UIBase.MainPanel
{
	private const int TEAM_MERCENARY_MAX = 5;
	/// <summary>
	/// Slot order is front 1, front 2, middle 1, middle 2, back, the same order SetDiffenceDeck
	/// fills them.
	/// </summary>
	private ItemSlot[] _arMercSlots = new ItemSlot[TEAM_MERCENARY_MAX];
	
	UISprite	_spMapBg;
	UILabel		_lbMapName;
	UISprite _spFarmClassIcon;
	UILabel _lbNotice;
	
	protected override void onCreate()
	{
		base.onCreate();

		_spMapBg = Utils.GetGameObject(obj, "Base/spBaseBg").GetComponent<UISprite>();
		_lbMapName = Utils.GetGameObject(obj, "lbMapName").GetComponent<UILabel>();
		_spFarmClassIcon = Utils.GetGameObject(obj, "spClassMark").GetComponent<UISprite>();
		_lbNotice = Utils.GetGameObject(obj, "Notice/Content/lbTxt").GetComponent<UILabel>();

		GameObject goButtons = Utils.GetGameObject(obj, "Buttons");
		foreach (Transform child in goButtons.transform)
		{
			UIEventListener.Get(child.gameObject).onJJClick = new UIEventListener.SoundDelegate(this.onJJSoundClick);
		}		
		
		goButtons = Utils.GetGameObject(obj, "MercSlotList");
		int index = 0;
		// Fills slots in child order; MercSlotList needs at most five children or the index runs
		// past the array.
		foreach (Transform child in goButtons.transform)
		{
			_arMercSlots[index] = ItemSlot.GetObject(child, 0.8f);
			_arMercSlots[index].SetDepth(10);
			_arMercSlots[index].name = string.Format("MercSlot{0:0}", index);
			++index;
		}
	}

	public override void onAddStack(UIKey topPanel)
	{
		base.onAddStack(topPanel);
		
		SetData();
	}

	public override bool onBackPressed()
	{
		// Clears the selection before leaving; SetData reads this field without a null check.
		FarmLobbyPanel.Inst.SelectedPlunderEnemy = null;
		return base.onBackPressed();
	}

	void SetData()
	{
        SetMapBg();
        _lbMapName.text = FarmLobbyPanel.Inst.SelectedPlunderEnemy._Nick;
        _spFarmClassIcon.spriteName = FarmLobbyPanel.GetFarmClassSpriteName(FarmLobbyPanel.Inst.SelectedPlunderEnemy._Level);

        SetDiffenceDeck();
    }

    //방어
    void SetDiffenceDeck()
    {
        // A table id of 0 marks an empty position, which shows the EMPTY icon instead of a
        // mercenary.
        NetFarmPlunderInfo pInfo = FarmLobbyPanel.Inst.SelectedPlunderEnemy;

        int mercTblId = pInfo._MercTblIDFront1;
        int mercLv = pInfo._MercLvFront1;
        if (mercTblId != 0)
        {            
            _arMercSlots[0].SetSlotMercenary(mercTblId, 0, mercLv);
        }
        else
        {
            _arMercSlots[0].SetOnlyIcon(ItemSlot.eSlotType.EMPTY, 0.6f);
        }

        mercTblId = pInfo._MercTblIDFront2;
        mercLv = pInfo._MercLvFront2;
        if (mercTblId != 0)
        {
            _arMercSlots[1].SetSlotMercenary(mercTblId, 0, mercLv);
        }
        else
        {
            _arMercSlots[1].SetOnlyIcon(ItemSlot.eSlotType.EMPTY, 0.6f);
        }

        mercTblId = pInfo._MercTblIDMiddle1;
        mercLv = pInfo._MercLvMiddle1;
        if (mercTblId != 0)
        {
            _arMercSlots[2].SetSlotMercenary(mercTblId, 0, mercLv);
        }
        else
        {
            _arMercSlots[2].SetOnlyIcon(ItemSlot.eSlotType.EMPTY, 0.6f);
        }

        mercTblId = pInfo._MercTblIDMiddle2;
        mercLv = pInfo._MercLvMiddle2;
        if (mercTblId != 0)
        {
            _arMercSlots[3].SetSlotMercenary(mercTblId, 0, mercLv);
        }
        else
        {
            _arMercSlots[3].SetOnlyIcon(ItemSlot.eSlotType.EMPTY, 0.6f);
        }

        mercTblId = pInfo._MercTblIDBack;
        mercLv = pInfo._MercLvBack;
        if (mercTblId != 0)
        {
            _arMercSlots[4].SetSlotMercenary(mercTblId, 0, mercLv);
        }
        else
        {
            _arMercSlots[4].SetOnlyIcon(ItemSlot.eSlotType.EMPTY, 0.6f);
        }
    }
	
	void SetMapBg()
	{
		// Uses the local player's map id, not the enemy's; ids other than 1 to 3 leave the current
		// sprite in place.
		switch (InfoMgr.PTR._pFarmUserInfo._MapID)
		{
		case 1:
			_spMapBg.spriteName = "bg_farm_theme_01";
			break;
		case 2:
			_spMapBg.spriteName = "bg_farm_theme_02";
			break;
		case 3:
			_spMapBg.spriteName = "bg_farm_theme_03";
			break;
		}
	}

	public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
	{
		base.onJJSoundClick(go, UISound);
		
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		
		switch (go.name)
		{
		case "btnClassInfo": FarmLobbyPanel.Inst.ShowFarmClassInfoPopup();break;
				
		case "btnTeamManage":
			LobbyUIController.Inst.setUI(UIKey.Team, StackOption.HideBackStack);
			break;
		// btnReady performs no action.
		case "btnReady":
			break;
		case "btnStart":
			// The tutorial step advances before the request is sent, whatever the server replies.
			if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.FARM) TutorialMgr.PTR.TutorialNextStep();
			C2SFarmPlunderStart();
			break;
		}
	}
	
	void C2SFarmPlunderStart()
	{
		// This loading overlay is hidden first thing in cbFarmPlunderStart, on both success and
		// failure.
		LobbyUIController.Inst.mLoading.show();
		NetworkMain.Instance.Farm_RequestFarmPlunderStart(FarmLobbyPanel.Inst.SelectedPlunderEnemy._ServerID,
			new NetworkMain.ReceiveEventRMI(cbFarmPlunderStart));
	}	
	
	private void cbFarmPlunderStart(int result, Nettention.Proud.ByteArray packet)
	{
		LobbyUIController.Inst.mLoading.hide();
		Networks.Log("_CbItemNew result : " + result);
		
		// A non-zero result is an eSE_TYPE code whose enum name serves as the localization key;
		// the packet is not read.
		if (result != 0)
		{
			string msg = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(msg, null);
			return;
		}
		
		// Reads must follow the packet layout: attack count byte, DB index, five position
		// mercenary ids, theme id, the equipment list, then the mercenary list.
		Nettention.Proud.Message mMessage = new Nettention.Proud.Message(packet);
		byte btAtkCount;
		mMessage.Read(out btAtkCount);
		InfoMgr.PTR._pFarmUserInfo._AttackCnt = btAtkCount;
		
		int iDBIndex;
		Nettention.Proud.Marshaler.Read(mMessage, out iDBIndex);
		
		int iPosition1MercId;
		Nettention.Proud.Marshaler.Read(mMessage, out iPosition1MercId);
		
		int iPosition2MercId;
		Nettention.Proud.Marshaler.Read(mMessage, out iPosition2MercId);
		
		int iPosition3MercId;
		Nettention.Proud.Marshaler.Read(mMessage, out iPosition3MercId);
		
		int iPosition4MercId;
		Nettention.Proud.Marshaler.Read(mMessage, out iPosition4MercId);
		
		int iPosition5MercId;
		Nettention.Proud.Marshaler.Read(mMessage, out iPosition5MercId);
		
		int iPlunderThemeId;
		Nettention.Proud.Marshaler.Read(mMessage, out iPlunderThemeId);
		
		
		List<ItemInfo> lstItemEquip;
		Epic.Marshaler.Read(mMessage, out lstItemEquip);

		List<MercenaryInfo> lstMercParam;
		Epic.Marshaler.Read(mMessage, out lstMercParam);  
		
		// Each item is matched by server id against helm, armor, left weapon, then right weapon,
		// and the else-if chain lets one item feed at most one slot of a mercenary.
		// FarmCalculateStats runs only after every item has been checked.
		for (int y = 0; y < lstMercParam.Count; y++)
		{
			for (int i = 0; i < lstItemEquip.Count; i++)
			{
				if (lstMercParam[y].pEquip.iHelm == lstItemEquip[i].iServerId)
				{
					lstMercParam[y].pEquip.EquipStats(lstItemEquip[i], ref lstMercParam[y].pStats.pEquip);
					lstMercParam[y].pEquip.iHelmTblId = lstItemEquip[i].iTableID;
				}
				
				else if (lstMercParam[y].pEquip.iArmor == lstItemEquip[i].iServerId)
				{
					lstMercParam[y].pEquip.EquipStats(lstItemEquip[i], ref lstMercParam[y].pStats.pEquip);
					lstMercParam[y].pEquip.iArmorTblId = lstItemEquip[i].iTableID;
				}
				
				else if (lstMercParam[y].pEquip.iWeaponL == lstItemEquip[i].iServerId)
				{
					lstMercParam[y].pEquip.EquipStats(lstItemEquip[i], ref lstMercParam[y].pStats.pEquip);
					lstMercParam[y].pEquip.iWeaponlTblId = lstItemEquip[i].iTableID;
				}

				else if (lstMercParam[y].pEquip.iWeaponR == lstItemEquip[i].iServerId)
				{
					lstMercParam[y].pEquip.EquipStats(lstItemEquip[i], ref lstMercParam[y].pStats.pEquip);
					lstMercParam[y].pEquip.iWeaponrTblId = lstItemEquip[i].iTableID;
				}
			}

            lstMercParam[y].FarmCalculateStats();
        }

		// The team always gets five entries in position order; a position id with no matching
		// mercenary adds null.
		InfoMgr.PTR._lsFarmEnemyTeam.Clear();
		InfoMgr.PTR._lsFarmEnemyTeam.Add(GetMercenaryPosition(iPosition1MercId, lstMercParam));
		InfoMgr.PTR._lsFarmEnemyTeam.Add(GetMercenaryPosition(iPosition2MercId, lstMercParam));
		InfoMgr.PTR._lsFarmEnemyTeam.Add(GetMercenaryPosition(iPosition3MercId, lstMercParam));
		InfoMgr.PTR._lsFarmEnemyTeam.Add(GetMercenaryPosition(iPosition4MercId, lstMercParam));
		InfoMgr.PTR._lsFarmEnemyTeam.Add(GetMercenaryPosition(iPosition5MercId, lstMercParam));

		// Stops the farm timer before loading the stage for the local player's map.
		Timer.PTR.Unregister(Timer.TimerType.FARM);
		StageSelector.LoadFarmStage(InfoMgr.PTR._pFarmUserInfo._MapID);
	}

	/// <summary>
	/// Returns the first mercenary whose iServerId equals posMercId, or null.
	/// </summary>
	MercenaryInfo GetMercenaryPosition(int posMercId, List<MercenaryInfo> list)
	{
		for (int i = 0; i < list.Count; i++)
		{
			if (posMercId == list[i].iServerId)
				return list[i];
		}
		return null;
	}
}
