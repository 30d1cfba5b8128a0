/*
 * Lets the player pick one mercenary from a scrollable grid for a team slot, a buff slot, an exp
 * potion target or a farm slot, and returns the chosen server id through a callback. Each show
 * overload stores the callback, the team info and the mode, then fills _lsMerc and builds grid
 * cells from it. MakeMercenarySlots filters the cells by mode, and SetMercenarySlotsData marks
 * members and hooks clicks. A click stores the selection and relabels OK as entry or release. OK
 * passes the id to the callback and closes. _eType must be set before the label, filter and button
 * helpers run.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class MercListPopup : SyriLix.JJPopupBase
{
	public enum SelectMercPopupType
	{
		NONE,
		TEAM,
		BUFF,
		EXP_POTION,
		FARM,
	}

	/// <summary>
	/// Finds the scroll view, grid, labels and OK dim overlay by child path, and registers btnOk so
	/// its clicks reach JJClickEvent.
	/// </summary>
	public override void JJInit()
	{
		base.JJInit();

		_svReuseScrollView = Utils.GetGameObject( obj, "ReuseScrollView" ).GetComponent<UIReuseScrollView>();
		_gdReuseGrid = Utils.GetGameObject( obj, "ReuseScrollView/Grid" ).GetComponent<UIReuseGrid>();
		_lbPopupTitle = Utils.GetGameObject( obj, "Base/spTitleBg/lbTitle" ).GetComponent<UILabel>();
		_lbPopupContent = Utils.GetGameObject( obj, "Base/lbMsg" ).GetComponent<UILabel>();
		_lbBtnOk = Utils.GetGameObject( obj, "btnOk/lbTxt" ).GetComponent<UILabel>();
		_goBtnOkDim = Utils.GetGameObject( obj, "btnOk/spDim" );

		JJButtonEvent( "btnOk", UIEffectSound.NONE );
	}

	/// <summary>
	/// Takes team info from the farm team and uses the shared mercenary list as is, without
	/// CheckEntry or ResetMercenaryList. The exclusion checks therefore see only what the team and
	/// buff fields already hold. A null callback keeps the earlier one.
	/// </summary>
	public void show( Action<int> cb, SelectMercPopupType type = SelectMercPopupType.NONE )
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

		if( null != cb )
		{
			_cbClose = cb;
		}

        // During the Team tutorial group the scroll view is disabled, so the list cannot be
        // dragged.
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team)
        {
            _svReuseScrollView.enabled = false;
        }
        else
        {
            _svReuseScrollView.enabled = true;
        }

		_pTeamInfo	= InfoMgr.PTR.GetFarmTeamInfo();
		_eType		= type;

		SetLabelType();

		_lsMerc		= InfoMgr.PTR._lsMercenaryInfos;
		MakeMercenarySlots( _eType );

		SetButtonText();

		_goBtnOkDim.SetActive( true );
	}

	/// <summary>
	/// CheckEntry resolves the given team's members and ResetMercenaryList puts them at the front.
	/// Cells are then built for the requested mode, which defaults to TEAM.
	/// </summary>
	public void show( Action<int> cb, TeamInfo teamInfo, SelectMercPopupType type = SelectMercPopupType.TEAM )
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

		if( null != cb )
		{
			_cbClose = cb;
		}

        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team)
        {
            _svReuseScrollView.enabled = false;
        }
        else
        {
            _svReuseScrollView.enabled = true;
        }

		_pTeamInfo = teamInfo;
		_eType = type;

		SetLabelType();
		CheckEntry();
		ResetMercenaryList();
		MakeMercenarySlots( _eType );

		SetButtonText();

		_goBtnOkDim.SetActive( true );
	}

	public override void hide()
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

		base.hide();
	}

	/// <summary>
	/// Builds one grid cell per kept mercenary, and each cell keeps its index into _lsMerc. An
	/// empty list shows a message and closes the popup instead; a null list does nothing.
	/// </summary>
	private void MakeMercenarySlots( SelectMercPopupType type )
	{
		if( null == _lsMerc )
		{
			return;
		}

		_lsItemSlots.Clear();

		if( 0 >= _lsMerc.Count )
		{
			string msg = Localize.Get( "msg_none_mercenary" );
			LobbyUIController.Inst.showMsg( msg, true, null );
			this.hide();
			return;
		}

		for( int i = 0; i < _lsMerc.Count; i++ )
		{
			MercenaryTbl mercenaryTbl = MercenaryTblMgr.PTR.Find( _lsMerc[i].iTableId );
			if( null == mercenaryTbl )
			{
				return;
			}

			// TEAM mode skips buff members and BUFF mode skips team members. The match is by table
			// id, so any mercenary that shares a table id with a member is skipped too.
			if( type == SelectMercPopupType.TEAM )
			{
				if( null != _buffMercInfo1 && _lsMerc[i].iTableId == _buffMercInfo1.iTableId )
				{
					continue;
				}

				if( null != _buffMercInfo2 && _lsMerc[i].iTableId == _buffMercInfo2.iTableId )
				{
					continue;
				}

				if( null != _buffMercInfo3 && _lsMerc[i].iTableId == _buffMercInfo3.iTableId )
				{
					continue;
				}
			}
			else if( type == SelectMercPopupType.BUFF )
			{
				if( null != _teamMercInfo1 && _lsMerc[i].iTableId == _teamMercInfo1.iTableId )
				{
					continue;
				}

				if( null != _teamMercInfo2 && _lsMerc[i].iTableId == _teamMercInfo2.iTableId )
				{
					continue;
				}
			}
			else if( type == SelectMercPopupType.EXP_POTION )
			{
				// Exp potion targets must be below their table max level; with max 30, level 30 is
				// skipped and level 29 is kept.
				if( mercenaryTbl.iMaxLevel <= _lsMerc[i].iLv )
				{
					continue;
				}
			}


			ItemCellData item = new ItemCellData();
			item.Index = i;
			item.m_pMercenaryInfo = _lsMerc[i];
			item.m_iMercenaryTblId = mercenaryTbl.i_id;
			_gdReuseGrid.AddItem( item, false );
		}

		_gdReuseGrid.UpdateAllCellData();
		SetMercenarySlotsData();
	}

	/// <summary>
	/// Scales each grid cell, adds drag support and records it in _lsItemSlots for later
	/// deselection. DataList[i].Index maps a cell back to its entry in _lsMerc, so the
	/// participation marker follows the data.
	/// </summary>
	private void SetMercenarySlotsData()
	{
		for( int i = 0; i < _gdReuseGrid.CellListData.Length; i++ )
		{
			ItemSlot itemSlot = _gdReuseGrid.CellListData[i].GetComponent<ItemSlot>();
            itemSlot.SetReuseSlotPosition();
            itemSlot.SetSlotScale(0.7f);
			itemSlot.gameObject.AddComponent<UIReuseDragScrollView>();
			_lsItemSlots.Add( itemSlot );

			if( i < _lsMerc.Count )
			{
				bool bFlagEnter = CheckParticipationTeam( _lsMerc[_gdReuseGrid.DataList[i].Index].iServerId );
				itemSlot.SetActiveParticipation( bFlagEnter );

				// Runs after SetActiveParticipation, so in FARM mode the farm slot check replaces
				// the team flag.
				CheckSelectedFarmMercenary( itemSlot, _lsMerc[_gdReuseGrid.DataList[i].Index].iServerId );
			}

			UIEventListener.Get( itemSlot.gameObject ).onClick = _ => onClickItem(_);
		}
	}

	/// <summary>
	/// Server id 0 stands for an empty slot and never counts. Any other id counts when it is in
	/// either team slot or any of the three buff slots.
	/// </summary>
	private bool CheckParticipationTeam( int serverId )
	{
		if( 0 == serverId )
		{
			return false;
		}

		if( serverId == _pTeamInfo.lsMercenary[0] ||
			serverId == _pTeamInfo.lsMercenary[1] ||
			serverId == _pTeamInfo.lsTeamBuff[0] ||
			serverId == _pTeamInfo.lsTeamBuff[1] ||
			serverId == _pTeamInfo.lsTeamBuff[2] )
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Acts only in FARM mode, where the marker comes from the five farm position ids.
	/// </summary>
	private void CheckSelectedFarmMercenary( ItemSlot item, int serverId )
	{
		if( _eType != SelectMercPopupType.FARM )
		{
			return;
		}

		NetFarmRecordInfo farmInfo = InfoMgr.PTR._pFarmUserInfo;
		if( serverId == farmInfo._MercServerIDBack || serverId == farmInfo._MercServerIDFront1 || serverId == farmInfo._MercServerIDFront2 || serverId == farmInfo._MercServerIDMiddle1 || serverId == farmInfo._MercServerIDMiddle2 )
		{
			item.SetActiveParticipation( true );
		}
		else
        {
			item.SetActiveParticipation( false );
		}

	}

	/// <summary>
	/// Adds every owned non-member to _lsMerc and sorts them, then inserts the members at index 0
	/// one after another. The last insert ends up first: buff3, buff2, buff1, team2, team1, then
	/// the sorted rest.
	/// </summary>
	private void ResetMercenaryList()
	{
		List<MercenaryInfo> lsMercenaryInfo = InfoMgr.PTR._lsMercenaryInfos;
		for( int i = 0; i < lsMercenaryInfo.Count; i++ )
		{
			if( null != _teamMercInfo1 && _teamMercInfo1.iServerId == lsMercenaryInfo[i].iServerId )
			{
				continue;
			}

			if( null != _teamMercInfo2 && _teamMercInfo2.iServerId == lsMercenaryInfo[i].iServerId )
			{
				continue;
			}

			if( null != _buffMercInfo1 && _buffMercInfo1.iServerId == lsMercenaryInfo[i].iServerId )
			{
				continue;
			}

			if( null != _buffMercInfo2 && _buffMercInfo2.iServerId == lsMercenaryInfo[i].iServerId )
			{
				continue;
			}

			if( null != _buffMercInfo3 && _buffMercInfo3.iServerId == lsMercenaryInfo[i].iServerId )
			{
				continue;
			}

			_lsMerc.Add( lsMercenaryInfo[i] );
		}

		_lsMerc.Sort( DescendingSortByGrade );

		if( null != _teamMercInfo1 )
		{
			_lsMerc.Insert( 0, _teamMercInfo1 );
		}

		if( null != _teamMercInfo2 )
		{
			_lsMerc.Insert( 0, _teamMercInfo2 );
		}

		if( null != _buffMercInfo1 )
		{
			_lsMerc.Insert( 0, _buffMercInfo1 );
		}

		if( null != _buffMercInfo2 )
		{
			_lsMerc.Insert( 0, _buffMercInfo2 );
		}

		if( null != _buffMercInfo3 )
		{
			_lsMerc.Insert( 0, _buffMercInfo3 );
		}
	}

	/// <summary>
	/// Resolves the two team and three buff server ids to MercenaryInfo. A field is written only
	/// when the lookup succeeds, so a value from an earlier show stays when a slot resolves to
	/// nothing.
	/// </summary>
	private void CheckEntry()
	{
		int id1 = _pTeamInfo.lsMercenary[0];
		int id2 = _pTeamInfo.lsMercenary[1];
		int id3;

		MercenaryInfo info1 = InfoMgr.PTR.GetMercenaryInfo( id1 );
		MercenaryInfo info2 = InfoMgr.PTR.GetMercenaryInfo( id2 );

		if( null != info1 )
		{
			_teamMercInfo1 = info1;
		}

		if( null != info2 )
		{
			_teamMercInfo2 = info2;
		}

		id1 = _pTeamInfo.lsTeamBuff[0];
		id2 = _pTeamInfo.lsTeamBuff[1];
		id3 = _pTeamInfo.lsTeamBuff[2];

		info1 = InfoMgr.PTR.GetMercenaryInfo( id1 );
		info2 = InfoMgr.PTR.GetMercenaryInfo( id2 );
		MercenaryInfo info3 = InfoMgr.PTR.GetMercenaryInfo( id3 );

		if( null != info1 )
		{
			_buffMercInfo1 = info1;
		}

		if( null != info2 )
		{
			_buffMercInfo2 = info2;
		}

		if( null != info3 )
		{
			_buffMercInfo3 = info3;
		}
	}

	private int AscendingSort( int iValueA, int iValueB )
	{
		int iSort = iValueA.CompareTo( iValueB );
		return iSort;
	}

	private int DescendingSort( int iValueA, int iValueB )
	{
		int iSort = iValueB.CompareTo( iValueA );
		return iSort;
	}

	private int AscendingSortByGrade( MercenaryInfo iValueA, MercenaryInfo iValueB )
	{
		int iSort = AscendingSort( iValueA.iGrade, iValueB.iGrade );
		if( 0 == iSort )
		{
			iSort = AscendingSort( iValueA.iLv, iValueB.iLv );
			if( 0 == iSort )
			{
				iSort = AscendingSort( iValueA.iEnchantLv, iValueB.iEnchantLv );
				if( 0 == iSort )
				{
					iSort = AscendingSort( iValueA.iTableId, iValueB.iTableId );
					if( 0 == iSort )
					{
						iSort = AscendingSort( iValueA.iServerId, iValueB.iServerId );
					}
				}
			}
		}
		return iSort;
	}

	/// <summary>
	/// Orders by grade, then level, enchant level, table id and server id, all descending. Each key
	/// is used only on a tie in the one before. For example, of two grade 5 mercenaries at levels
	/// 10 and 12, the level 12 one sorts first.
	/// </summary>
	private int DescendingSortByGrade( MercenaryInfo iValueA, MercenaryInfo iValueB )
	{
		int iSort = DescendingSort( iValueA.iGrade, iValueB.iGrade );
		if( 0 == iSort )
		{
			iSort = DescendingSort( iValueA.iLv, iValueB.iLv );
			if( 0 == iSort )
			{
				iSort = DescendingSort( iValueA.iEnchantLv, iValueB.iEnchantLv );
				if( 0 == iSort )
				{
					iSort = DescendingSort( iValueA.iTableId, iValueB.iTableId );
					if( 0 == iSort )
					{
						iSort = DescendingSort( iValueA.iServerId, iValueB.iServerId );
					}
				}
			}
		}
		return iSort;
	}

	/// <summary>
	/// Clears every recorded slot's highlight so only the clicked one stays selected. It then
	/// stores the clicked id, lifts the OK dim, relabels the button and advances the tutorial.
	/// </summary>
	private void onClickItem( GameObject btn )
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

		for( int i = 0; i < _lsItemSlots.Count; i++ )
		{
			ItemSlot itemSlot = _lsItemSlots[i];
			itemSlot.SetSelected( false, 0 );
		}

		ItemSlot item = btn.GetComponent<ItemSlot>();
		item.SetSelected( true, 0 );

		_iSelectedServerId = item.GetMercenaryInfo().iServerId;

		_goBtnOkDim.SetActive( false );

		SetButtonText();

        TutorialMgr.PTR.TutorialNextStep();
	}

	/// <summary>
	/// Shows release when the selected id already fills a slot for this mode, and entry otherwise.
	/// EXP_POTION always shows use, and NONE leaves the text unchanged. Each check requires a
	/// non-zero slot id, because an unselected 0 would otherwise match an empty slot, which also
	/// holds 0.
	/// </summary>
	private void SetButtonText()
	{
		if( _eType == SelectMercPopupType.TEAM )
		{
			if( 0 != _pTeamInfo.lsMercenary[0] && _iSelectedServerId == _pTeamInfo.lsMercenary[0] )
			{
				_lbBtnOk.text = Localize.Get( "btn_team_release" );
				return;
			}

			if( 0 != _pTeamInfo.lsMercenary[1] && _iSelectedServerId == _pTeamInfo.lsMercenary[1] )
			{
				_lbBtnOk.text = Localize.Get( "btn_team_release" );
				return;
			}

			_lbBtnOk.text = Localize.Get( "btn_team_entry" );
		}
		else if( _eType == SelectMercPopupType.BUFF )
		{
			if( 0 != _pTeamInfo.lsTeamBuff[0] && _iSelectedServerId == _pTeamInfo.lsTeamBuff[0] )
			{
				_lbBtnOk.text = Localize.Get( "btn_team_release" );
				return;
			}

			if( 0 != _pTeamInfo.lsTeamBuff[1] && _iSelectedServerId == _pTeamInfo.lsTeamBuff[1] )
			{
				_lbBtnOk.text = Localize.Get( "btn_team_release" );
				return;
			}

			if( 0 != _pTeamInfo.lsTeamBuff[2] && _iSelectedServerId == _pTeamInfo.lsTeamBuff[2] )
			{
				_lbBtnOk.text = Localize.Get( "btn_team_release" );
				return;
			}

			_lbBtnOk.text = Localize.Get( "btn_team_entry" );
		}
		else if( _eType == SelectMercPopupType.EXP_POTION )
		{
			_lbBtnOk.text = Localize.Get( "btn_use" );
		}
		else if( _eType == SelectMercPopupType.FARM )
		{
			if( 0 != InfoMgr.PTR._pFarmUserInfo._MercServerIDFront1 && _iSelectedServerId == InfoMgr.PTR._pFarmUserInfo._MercServerIDFront1 )
			{
				_lbBtnOk.text = Localize.Get( "btn_team_release" );
				return;
			}

			if( 0 != InfoMgr.PTR._pFarmUserInfo._MercServerIDFront2 && _iSelectedServerId == InfoMgr.PTR._pFarmUserInfo._MercServerIDFront2 )
			{
				_lbBtnOk.text = Localize.Get( "btn_team_release" );
				return;
			}

			if( 0 != InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle1 && _iSelectedServerId == InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle1 )
			{
				_lbBtnOk.text = Localize.Get( "btn_team_release" );
				return;
			}

			if( 0 != InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle2 && _iSelectedServerId == InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle2 )
			{
				_lbBtnOk.text = Localize.Get( "btn_team_release" );
				return;
			}

			if( 0 != InfoMgr.PTR._pFarmUserInfo._MercServerIDBack && _iSelectedServerId == InfoMgr.PTR._pFarmUserInfo._MercServerIDBack )
			{
				_lbBtnOk.text = Localize.Get( "btn_team_release" );
				return;
			}

			_lbBtnOk.text = Localize.Get( "btn_team_entry" );
		}
	}

	protected override void JJClickEvent( GameObject ButtonObj, UIEffectSound sound )
	{
		base.JJClickEvent( ButtonObj, sound );
		switch( ButtonObj.name )
		{
			case "btnOk":
				// Ignored until an item is picked, since 0 means no selection.
				if( 0 == _iSelectedServerId )
				{
					return;
				}

				if( null != _cbClose )
				{
					_cbClose( _iSelectedServerId );
				}

                this.hide();
                TutorialMgr.PTR.TutorialNextStep();
                break;
		}
	}

	/// <summary>
	/// NONE, TEAM and FARM share the generic texts, and EXP_POTION has its own message.
	/// </summary>
	private void SetLabelType()
	{
		switch( _eType )
		{
			case SelectMercPopupType.NONE:
			case SelectMercPopupType.TEAM:
			case SelectMercPopupType.FARM:
				_lbPopupTitle.text = Localize.Get( "txt_select_merc" );
				_lbPopupContent.text = Localize.Get( "txt_msg_select_merc" );
				break;

			case SelectMercPopupType.BUFF:
				_lbPopupTitle.text = Localize.Get( "txt_select_team_buff" );
				_lbPopupContent.text = Localize.Get( "txt_msg_select_team_buff" );
				break;

			case SelectMercPopupType.EXP_POTION:
				_lbPopupTitle.text = Localize.Get( "txt_select_merc" );
				_lbPopupContent.text = Localize.Get( "txt_msg_select_use_exp_potion_target" );
				break;

		}
	}

	private List<MercenaryInfo> _lsMerc = new List<MercenaryInfo>();
	private List<ItemSlot> _lsItemSlots = new List<ItemSlot>();
	/// <summary>
	/// Id of the clicked mercenary; 0 blocks OK.
	/// </summary>
	private int _iSelectedServerId = 0;

	private UIReuseGrid _gdReuseGrid;
	private UIReuseScrollView _svReuseScrollView;
	private UILabel _lbPopupTitle;
	private UILabel _lbPopupContent;
	private UILabel _lbBtnOk;
	private GameObject _goBtnOkDim;
	private SelectMercPopupType _eType = SelectMercPopupType.NONE;
	private TeamInfo _pTeamInfo;
	/// <summary>
	/// Members resolved by CheckEntry; they drive exclusion and ordering.
	/// </summary>
	private MercenaryInfo _teamMercInfo1;
	private MercenaryInfo _teamMercInfo2;
	private MercenaryInfo _buffMercInfo1;
	private MercenaryInfo _buffMercInfo2;
	private MercenaryInfo _buffMercInfo3;
	private Action<int> _cbClose;
}
