/*
 * Asks the player to confirm selling one mercenary, showing its slot, its table sell price and a
 * message with its name. The sale itself is left to the callback, which btnSell runs before
 * closing.
 */
using SyriLix;
using System;
using UnityEngine;

public class PurchaseSalesWithSlotPopup : JJPopupBase
{
	public override void JJInit()
	{
		base.JJInit();

		m_lbTitle = Utils.GetGameObject( obj, "Base/spTitle/lbTxt" ).GetComponent<UILabel>();

		// 판매 할 용병 정보
		m_goSalesMercenary		= Utils.GetGameObject( obj, "SalesMercenary" );
		// One half-scale slot at depth 10 is created once here and reused on every show.
		Transform items_pivot	= Utils.GetGameObject( m_goSalesMercenary, "SlotPivot" ).transform;
		ItemSlot item_slot		= ItemSlot.GetObject( items_pivot, 0.5f );
		m_pMercSlot				= item_slot;
		m_pMercSlot.SetDepth( 10 );

		m_lbSalesMercenaryPrice	= Utils.GetGameObject( m_goSalesMercenary, "Price/lbPrice" ).GetComponent<UILabel>();
		m_lbSalesMercenaryMsg	= Utils.GetGameObject( m_goSalesMercenary, "lbMessage" ).GetComponent<UILabel>();

		JJButtonsEvent( "Buttons", UIEffectSound.NONE );

		NoFadeBgTouchDestroy    = true;
	}

	public void show( MercenaryInfo pMercInfo, Action cb )
	{
		m_lbTitle.text = Localize.Get("txt_check_sale_item");
		m_cbRequest = cb;

		// 판매 할 용병 정보 설정
		m_pMercSlot.SetSlotMercenary( pMercInfo );
		// Price and name come from the table row for the info's table id, and the localized
		// message takes the name as its first format argument.
		MercenaryTbl mercenaryTbl = MercenaryTblMgr.PTR.Find( pMercInfo.iTableId );
		m_lbSalesMercenaryPrice.text = string.Format( "{0:0}", mercenaryTbl.iSell_price );
		
		string name;
		string desc;
		StringMgr.PTR.GetMercenaryStr( mercenaryTbl.i_id, out name, out desc );
		string msg = Localize.Get( "txt_ask_sales_mercenary" );
		m_lbSalesMercenaryMsg.text = string.Format( msg, name );
	}

	protected override void JJClickEvent( GameObject ButtonObj, UIEffectSound sound )
	{
		base.JJClickEvent( ButtonObj, sound );
		switch( ButtonObj.name )
		{
		case "btnCancel":
			hide();
			break;

		case "btnSell":
			m_cbRequest();
			hide();
			break;
		}
	}

	private UILabel m_lbTitle;

	// 판매 대상
	private GameObject m_goSalesMercenary;
	private ItemSlot m_pMercSlot;
	private UILabel m_lbSalesMercenaryPrice;
	private UILabel m_lbSalesMercenaryMsg;

	private Action m_cbRequest;
}
