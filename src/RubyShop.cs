/*
 * Shows the ruby shop: the player's VIP level, progress toward the next level, and six purchase
 * buttons with fixed ruby amounts and first-purchase bonuses. onCreate wraps each child of
 * RudyList in a RubyButton and renames its buy button so the shared click handler can map it to a
 * goods index. Each show and each purchase callback reruns UpdatePopup. It first locates the
 * current and previous VipTbl rows, then draws the level, experience bar, amounts and bonuses from
 * them, and purchases go through BillingMgr.
 */
using UnityEngine;

public class RubyShop : BaseUI
{
	/// <summary>
	/// Wraps one shop entry's labels and buy button, found by fixed child names under the entry
	/// object.
	/// </summary>
	private class RubyButton
	{
		public int iBuyRubyAmount;
		public UILabel lbBuyRubyAmount;
		public GameObject btnBuy;
		public UILabel lbBuyRubyPrice;
		public GameObject goBonus;
		public UILabel lbBonus;

		public RubyButton ( GameObject parent )
		{
			lbBuyRubyAmount = Utils.GetGameObject ( parent, "lbAmount" ).GetComponent<UILabel> ();
			btnBuy = Utils.GetGameObject ( parent, "btnBuy" );
			lbBuyRubyPrice = Utils.GetGameObject ( btnBuy, "lbCost" ).GetComponent<UILabel> ();
			goBonus = Utils.GetGameObject ( parent, "Bonus" );
			lbBonus = Utils.GetGameObject ( goBonus, "lbTxt" ).GetComponent<UILabel> ();
		}

		public void SetButtonName(string name)
		{
			btnBuy.name = name;
		}

		public void SetBuyRubyAmount ( int amount )
		{
			iBuyRubyAmount = amount;
			string strRuby = Localize.Get ( "txt_ruby" );
			lbBuyRubyAmount.text = string.Format ( "{0} {1}", amount, strRuby );
		}

		public void SetBonus ( bool isActive )
		{
			ObjectUtils.SetActive ( goBonus, isActive );
		}

		public void SetBonusAmount ( int amount )
		{
			string strBonus = Localize.Get ( "txt_bonus_of_first_buying" );
			string strRuby = Localize.Get ( "txt_ruby" );
			// For amount 200 the label reads the bonus text, a space, "+200", then the ruby word
			// with no space before it.
			lbBonus.text = string.Format ( "{0} +{1:0}{2}", strBonus, ( int )amount, strRuby );
		}
	}

	private UILabel _lbVipLevel;
	private UILabel _lbRemainingRuby;
	private UILabel _lbExpValue;
	private UISlider _slVipExpBar;

	/// <summary>
	/// Sized for exactly six entries. RudyList needs six children, since more would index past the
	/// array and fewer would leave nulls that SetRubyAmount dereferences.
	/// </summary>
	private RubyButton[] _arRubyButtons = new RubyButton[6];

	private VipTbl _pCurrenVipTbl;
	private VipTbl _pBeforeVipTbl;

	private MoveNotice _pMoveNotice;

	protected override void onCreate ()
	{
		base.onCreate ();

		_lbVipLevel = Utils.GetGameObject ( obj, "Base/spVipMedal/lbVipLevel" ).GetComponent<UILabel> ();
		_slVipExpBar = Utils.GetGameObject ( obj, "slVipExpBar" ).GetComponent<UISlider> ();
		_lbExpValue = Utils.GetGameObject ( obj, "slVipExpBar/lbValue" ).GetComponent<UILabel> ();
		_lbRemainingRuby = Utils.GetGameObject ( obj, "Labels/lbRemainingRuby" ).GetComponent<UILabel> ();

		GameObject goRudyListPanel = Utils.GetGameObject ( obj, "RudyList" );
		int iIndex = 0;
		foreach ( Transform tr in goRudyListPanel.transform )
		{
			_arRubyButtons[iIndex] = new RubyButton ( tr.gameObject );
			UIEventListener.Get ( _arRubyButtons[iIndex].btnBuy ).onClick = OnClickEvent;
			// The pre-increment names the first child btnBuy1 and advances iIndex for the next
			// one, so names run from 1 to 6 in child order.
			_arRubyButtons[iIndex].SetButtonName ( string.Format ( "btnBuy{0}", ++iIndex ) );
		}

		GameObject goSpFade = Utils.GetGameObject ( obj, "Base/spFade" );
		UIEventListener.Get ( goSpFade ).onClick = OnClickEvent;

		GameObject goBtnPrivilege = Utils.GetGameObject ( obj, "btnPrivilege" );
		UIEventListener.Get ( goBtnPrivilege ).onClick = OnClickEvent;

		GameObject goBtnSubscriptionRules = Utils.GetGameObject ( obj, "btnSubscriptionRules" );
		UIEventListener.Get ( goBtnSubscriptionRules ).onClick = OnClickEvent;

		_pMoveNotice = Utils.GetGameObject ( obj, "MoveNotice" ).GetComponent<MoveNotice> ();
	}

	public override void show ()
	{
		base.show ();

		UpdatePopup ();

		PlayMoveNotice ();
	}

	public override void hide ()
	{
		base.hide ();
	}

	private void PlayMoveNotice ()
	{
		string notice = Localize.Get ( "msg_notice_rubyshop" );
		_pMoveNotice.SetNoticeMessege ( notice, 10 );
	}

	private void OnClickEvent ( GameObject go )
	{
		switch ( go.name )
		{
		case "spFade":
			{
				hide ();
				break;
			}
		case "btnPrivilege":
			{
				LobbyUIController.Inst.ShowVIPBenefitPopup ();
				hide ();
				break;
			}
		case "btnSubscriptionRules":
			{
				LobbyUIController.Inst.ShowHelpPopupContents ( eSYSTEM_MSG_INDEX.WithdrawSubscription );
				break;
			}
		// Button names map to 1-based goods indices passed to BillingMgr.
		case "btnBuy1":
			{
				PurchaseRuby ( 1 );
				break;
			}
		case "btnBuy2":
			{
				PurchaseRuby ( 2 );
				break;
			}
		case "btnBuy3":
			{
				PurchaseRuby ( 3 );
				break;
			}
		case "btnBuy4":
			{
				PurchaseRuby ( 4 );
				break;
			}
		case "btnBuy5":
			{
				PurchaseRuby ( 5 );
				break;
			}
		case "btnBuy6":
			{
				PurchaseRuby ( 6 );
				break;
			}
		}
	}

	private void PurchaseRuby ( int p_iIndex )
	{
		BillingMgr.PTR.PurchaseGoods ( p_iIndex, BillingMgr.eGoodsType.eRUBY, cbPurchaseResult );
	}
	
	/// <summary>
	/// The result argument is not inspected, so the popup is redrawn whatever the outcome.
	/// </summary>
	public void cbPurchaseResult(int p_ResultJson)
	{
		UpdatePopup ();
	}

	private void UpdatePopup ()
	{
		SetVipTables ();
		SetLevel ();
		SetExpSlider ();
		SetRubyAmount ();
		SetBonus ();
	}

	/// <summary>
	/// Probes table keys 1, 2, 3 and so on until Find returns null, and yields the first row whose
	/// iVipLv equals vipLv, or null if the scan ends first.
	/// </summary>
	private void FindVipTable ( int vipLv, out VipTbl vipTbl )
	{
		int iIndex = 0;

		while ( true )
		{
			iIndex++;
			VipTbl table = VipTblMgr.PTR.Find ( iIndex );
			if ( table == null )
			{
				vipTbl = null;
				break;
			}

			if ( table.iVipLv != vipLv )
			{
				continue;
			}

			vipTbl = table;
			break;
		}
	}

	private void SetVipTables ()
	{
		int vipLv = InfoMgr.PTR._VIPInfo._byVIPLv;

		FindVipTable ( vipLv, out _pCurrenVipTbl );

		if ( _pCurrenVipTbl == null )
		{
			return;
		}

		// At VIP level 0 there is no previous row, so _pBeforeVipTbl is not assigned and keeps its
		// earlier value; SetExpSlider does not read it at that level.
		int beforeVipLv = vipLv - 1;

		if ( beforeVipLv >= 0 )
		{
			FindVipTable ( beforeVipLv, out _pBeforeVipTbl );

			if ( _pBeforeVipTbl == null )
			{
				return;
			}
		}

	}

	private void SetLevel ()
	{
		_lbVipLevel.text = string.Format ( "{0}", _pCurrenVipTbl.iVipLv );

		int needRuby = 0;
		int remainRuby = 0;
		needRuby = _pCurrenVipTbl.iRubyGainExp;

		// A positive iRubyGainExp is the experience total for the next level: with 500 needed and
		// 320 earned, the label shows 180 and level iVipLv + 1. Zero or less shows the max-level
		// text.
		if ( needRuby > 0 )
		{
			remainRuby = _pCurrenVipTbl.iRubyGainExp - InfoMgr.PTR._VIPInfo._Exp;
			string strRemainingRuby = Localize.Get ( "txt_remaining_ruby_of_next_vip_level" );
			_lbRemainingRuby.text = string.Format ( strRemainingRuby, remainRuby, _pCurrenVipTbl.iVipLv + 1 );
		}
		else
		{
			remainRuby = 0;
			string strMaxVipLevel = Localize.Get ( "txt_max_vip_level" );
			_lbRemainingRuby.text = string.Format ( strMaxVipLevel );
		}
	}

	private void SetExpSlider ()
	{
		int needRuby = 0;
		int curRuby = 0;

		// Level 0 measures from zero, and higher levels measure within the band between the
		// previous and current thresholds. For example, 500 and 1500 with 800 exp give 300/1000
		// and a bar at 0.3.
		if ( InfoMgr.PTR._VIPInfo._byVIPLv <= 0 )
		{
			needRuby = _pCurrenVipTbl.iRubyGainExp;
			curRuby = InfoMgr.PTR._VIPInfo._Exp;
		}
		else
		{
			needRuby = _pCurrenVipTbl.iRubyGainExp - _pBeforeVipTbl.iRubyGainExp;
			curRuby = InfoMgr.PTR._VIPInfo._Exp - _pBeforeVipTbl.iRubyGainExp;
		}

		// A current threshold below the previous one shows the earned amount over MAX with a full
		// bar.
		if ( needRuby < 0 )
		{
			_lbExpValue.text = string.Format ( "{0}/MAX", curRuby );
			_slVipExpBar.value = 1;
			return;
		}

		_lbExpValue.text = string.Format ( "{0}/{1}", curRuby, needRuby );

		float value = ( float )curRuby / ( float )needRuby;

		// A full or overfull band is drawn as an empty bar rather than a full one.
		if ( value >= 1 )
		{
			value = 0;
		}

		_slVipExpBar.value = value;
	}

	private void SetRubyAmount ()
	{
		// Amounts are fixed in code, and indices 0 to 5 match btnBuy1 to btnBuy6.
		_arRubyButtons[0].SetBuyRubyAmount ( 100 );
		_arRubyButtons[1].SetBuyRubyAmount ( 200 );
		_arRubyButtons[2].SetBuyRubyAmount ( 400 );
		_arRubyButtons[3].SetBuyRubyAmount ( 1200 );
		_arRubyButtons[4].SetBuyRubyAmount ( 2000 );
		_arRubyButtons[5].SetBuyRubyAmount ( 4000 );
	}

	private void SetBonus()
	{
		_arRubyButtons[1].SetBonusAmount ( 200 );
		_arRubyButtons[2].SetBonusAmount ( 400 );
		_arRubyButtons[3].SetBonusAmount ( 1200 );
		_arRubyButtons[4].SetBonusAmount ( 2000 );
		_arRubyButtons[5].SetBonusAmount ( 4000 );

		// The cheapest entry gets no bonus amount and its bonus object is hidden. The others
		// advertise a first-purchase bonus equal to their base amount.
		_arRubyButtons[0].SetBonus ( false );
		_arRubyButtons[1].SetBonus ( true );
		_arRubyButtons[2].SetBonus ( true );
		_arRubyButtons[3].SetBonus ( true );
		_arRubyButtons[4].SetBonus ( true );
		_arRubyButtons[5].SetBonus ( true );
	}
}
