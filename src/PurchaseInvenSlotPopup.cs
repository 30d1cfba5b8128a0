/*
 * Sells six extra item or mercenary inventory slots for cash. show records the kind and a refresh
 * callback, shows the current and next slot counts and the cost, and refuses at the cap. OK checks
 * local cash, then sends the matching expand request behind a loading indicator. The reply updates
 * cash, the topbar and the slot maximum of the same kind before the refresh callback runs.
 */
using Nettention.Proud;
using System;
using UnityEngine;

public class PurchaseInvenSlotPopup : SyriLix.JJPopupBase
{
	public enum ePopupType
	{
		INVENTORY,
		MERCENARY
	}

	private const int INCREASE_SLOT_COUNT = 6;
	private const int PURCHASE_SLOT_COST  = 100;
	private const int MAX_SLOT_COUNT = 200;

	public override void JJInit()
	{
		base.JJInit();

		m_lbPurchaseBeforeSlotCount	= Utils.GetGameObject(obj, "lbPurchaseBeforeSlotCount").GetComponent<UILabel>();
		m_lbPurchaseAfterSlotCount	= Utils.GetGameObject(obj, "lbPurchaseAfterSlotCount").GetComponent<UILabel>();
		m_lbCost					= Utils.GetGameObject(obj, "Cost/lbCount").GetComponent<UILabel>();

		JJButtonEvent( "btnCancel", UIEffectSound.NONE );
		JJButtonEvent( "btnOk", UIEffectSound.NONE );

		NoFadeBgTouchDestroy = true;
	}

	public void show( ePopupType eType, Action cb ) 
	{
		m_ePopupType = eType;
		m_cbUpdate   = cb;

		int slotCount = 0;
		int nextSlotCount = 0;

		if( ePopupType.INVENTORY == eType )
		{
			slotCount = InfoMgr.PTR._kAccountInfo.iItemInventoryMax;
			nextSlotCount = slotCount + INCREASE_SLOT_COUNT;
		}
		else
		{
			slotCount = InfoMgr.PTR._kAccountInfo.iMerInventoryMax;
			nextSlotCount = slotCount + INCREASE_SLOT_COUNT;
		}

		// At 200 or more slots a message is shown and the popup closes. Below that, 194 slots
		// shows 194 and 200.
		if( MAX_SLOT_COUNT <= slotCount )
		{
			string str = Localize.Get("msg_cant_buy");
			LobbyUIController.Inst.showMsgWithBtn( str, null );
			hide();
			return;
		}

		m_lbPurchaseBeforeSlotCount.text = string.Format( "{0:0}", slotCount );
		m_lbPurchaseAfterSlotCount.text  = string.Format( "{0:0}", nextSlotCount );

		m_lbCost.text = string.Format( "{0:0}", PURCHASE_SLOT_COST );
	}

	protected override void JJClickEvent( GameObject ButtonObj, UIEffectSound sound )
	{
        // Plays the button sound itself instead of calling the base handler.
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

		switch( ButtonObj.name )
		{
		case "btnCancel":
			hide();
			break;

		case "btnOk":
			RequestInvenExpand();
			break;
		}
	}

	private void RequestInvenExpand()
	{
		int cash = InfoMgr.PTR._kAccountInfo.iCash;
		// Checked against locally held cash; if cash is short, a message is shown and the popup
		// closes without sending a request.
		if( cash < PURCHASE_SLOT_COST )
		{
			string msg = Localize.Get( "msg_not_enough_ruby" );
			LobbyUIController.Inst.showMsgWithBtn( msg, null );
			hide();
			return;
		}

		if( ePopupType.INVENTORY == m_ePopupType )
		{
			LobbyUIController.Inst.mLoading.show();
			NetworkMain.Instance.BaseInfo_RequestItemInvenExpand( CbRequestInvenExpand );
		}
		else
		{
			LobbyUIController.Inst.mLoading.show();
			NetworkMain.Instance.BaseInfo_RequestMercenaryInvenExpand( CbRequestInvenExpand );
		}
	}

	private void CbRequestInvenExpand( int Result, ByteArray packet )
	{
		Networks.Log( "CbRequestInvenExpand result : " + Result );

		LobbyUIController.Inst.mLoading.hide();

		// A failure uses the result code's enum name as the localization key, and the popup stays
		// open.
		if( Result != (int)eSE_TYPE.eSE_OK )
		{
			string msg = Localize.Get( ( ( eSE_TYPE )Result ).ToString() );
			LobbyUIController.Inst.showMsgWithBtn( msg, null );
			return;
		}

		// The reply is read as new cash, then new slot count, in that order. m_cbUpdate is called
		// without a null check, so it must be set.
		Message msg1 = new Message( packet );
		int tCASH;
		Marshaler.Read( msg1, out tCASH );			// 갱신된 보유 cash
		InfoMgr.PTR._kAccountInfo.iCash = tCASH;	// 캐쉬 정보 갱신
		InfoMgr.PTR.UpdateTopbar();

		int iInvenCnt;
		Marshaler.Read( msg1, out iInvenCnt );

		if( ePopupType.INVENTORY == m_ePopupType )
		{
			InfoMgr.PTR._kAccountInfo.iItemInventoryMax = iInvenCnt;
		}
		else
		{
			InfoMgr.PTR._kAccountInfo.iMerInventoryMax = iInvenCnt;
		}

		m_cbUpdate();

		string _msg = Localize.Get( "msg_buy_completed" );
		LobbyUIController.Inst.showMsgWithBtn( _msg, null );

		hide();
	}

	private UILabel m_lbPurchaseBeforeSlotCount;
	private UILabel m_lbPurchaseAfterSlotCount;
	private UILabel m_lbCost;
	private ePopupType m_ePopupType;

	private Action m_cbUpdate;
}
