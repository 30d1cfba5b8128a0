/*
 * Shows the account's play points against a cap of 1000 as text and a slider, with a system
 * message. It links to the stamina shop tab or the VIP level-up popup.
 */
using UnityEngine;

public class PlayPointPopup : SyriLix.JJPopupBase
{
	private const int MAX_COUNT = 1000;
	private const int PLAY_POINT_MSG_INDEX = 13;

	public override void JJInit()
	{
		base.JJInit();

		_lbMsg = Utils.GetGameObject( obj, "lbMsg" ).GetComponent<UILabel>();
		_lbCnt = Utils.GetGameObject( obj, "lbPlayPointCount" ).GetComponent<UILabel>();
		_slPoint = Utils.GetGameObject( obj, "slPoint" ).GetComponent<UISlider>();

		JJButtonEvent( "btnTrade", UIEffectSound.NONE );
		JJButtonEvent( "btnVIP", UIEffectSound.NONE );
	}

	protected override void JJClickEvent( GameObject ButtonObj, UIEffectSound sound )
	{
		base.JJClickEvent( ButtonObj, sound );
		switch( ButtonObj.name )
		{
		case "btnTrade":
			// If the total shop is already on top, only its tab is switched; otherwise the shop
			// opens on that tab. Either way this popup closes.
			if( LobbyUIController.Inst.topKey == UIKey.TOTAL_SHOP )
			{
				LobbyUIController.Inst.SetTotalShopOpenTab( eTotalShopType.STAMINA );
			}
			else 
			{
				LobbyUIController.Inst.CbOpenTotalShop( eTotalShopType.STAMINA );
			}
			hide();
			break;

		case "btnVIP":
			LobbyUIController.Inst.ShowVipLevelUpPopup();
			hide();
			break;
		}
	}

	public override void show()
	{
		base.show();

		int playPoint = InfoMgr.PTR._kAccountInfo.iPlayPoint;
		SetPlayPointCount( playPoint );
		SetPlayPointSlider( playPoint );

		int index = PLAY_POINT_MSG_INDEX;
		string msg = StringMgr.PTR.GetSystemMsgstr( index );
		SetMessage( msg );
	}

	public override void hide()
	{
		base.hide();
	}

	private void SetMessage( string str )
	{
		_lbMsg.text = str;
	}

	private void SetPlayPointCount( int count )
	{
		_lbCnt.text = string.Format( "{0}/{1}", count, MAX_COUNT );
	}

	private void SetPlayPointSlider( int count )
	{
		// Float division gives the fill ratio; 250 points gives 0.25, where integer division would
		// give 0 for any count below the cap.
		_slPoint.value = count / (float)MAX_COUNT;
	}

	private UILabel _lbMsg;
	private UILabel _lbCnt;
	private UISlider _slPoint;
}
