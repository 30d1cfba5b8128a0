/*
 * Runs a popup that sells a fixed gold bundle for ruby. onCreate caches the labels and wires the
 * OK, Cancel and result-panel fade objects to one click handler, and show fills the price labels.
 * OK shows the lobby loading indicator and sends a buy request. The reply callback writes the new
 * cash and gold totals into InfoMgr, shows the gold gained on the result panel and refreshes the
 * top bar.
 */
using UnityEngine;

public class BuyGoldPopup : BaseUI
{
	private UILabel _lbRemainBuyCount;
	private UILabel _lbRubyCount;
	private UILabel _lbGoldCount;

	private GameObject _goResultPanel;
	private UILabel _lbResultBuyGoldCount;

	protected override void onCreate ()
	{
		base.onCreate ();

		_lbRemainBuyCount = Utils.GetGameObject (obj, "RemainBuyCount/lbRemainBuyCount").GetComponent<UILabel> ();
		_lbRubyCount = Utils.GetGameObject (obj, "Price/lbRubyCount").GetComponent<UILabel> ();
		_lbGoldCount = Utils.GetGameObject (obj, "Price/lbGoldCount").GetComponent<UILabel> ();

		_goResultPanel = Utils.GetGameObject (obj, "ResultPanel");
		_lbResultBuyGoldCount = Utils.GetGameObject (_goResultPanel, "lbGoldCount").GetComponent<UILabel> ();

		GameObject goBtnOk = Utils.GetGameObject (obj, "Buttons/btnOk");
		UIEventListener.Get (goBtnOk).onClick = OnClickButton;

		GameObject goBtnCancel = Utils.GetGameObject (obj, "Buttons/btnCancel");
		UIEventListener.Get (goBtnCancel).onClick = OnClickButton;

		GameObject goSpFadeResultPopup = Utils.GetGameObject (_goResultPanel, "spFadeResultPopup");
		UIEventListener.Get (goSpFadeResultPopup).onClick = OnClickButton;
	}

	public override void show ()
	{
		base.show ();

		UpdateUI ();
	}

	public override void hide ()
	{
		base.hide ();
	}

	private void UpdateUI ()
	{
		SetBuyAmount ();
		SetBuyRemainCount ();
	}

	private void OnClickButton (GameObject go)
	{
		// All three clickables share this handler, which routes by GameObject name, so the prefab
		// objects must keep the names btnOk, btnCancel and spFadeResultPopup or their action is
		// silently lost.
		switch (go.name)
		{
		case "btnCancel":
			{
				hide ();
				break;
			}
		case "btnOk":
			{
				RequestBuyGold ();
				break;
			}
		case "spFadeResultPopup":
			{
				ObjectUtils.SetActive (_goResultPanel, false);
				break;
			}
		}
	}

	private void SetBuyRemainCount ()
	{
		int vipLv = InfoMgr.PTR._VIPInfo._byVIPLv;
		VipTbl vipTbl = VipTblMgr.PTR.Find (vipLv + 1);
		int iGoldBuyCnt = vipTbl.iGoldBuyCnt;
	}

	private void SetBuyAmount ()
	{
		// Price and bundle size are fixed here rather than read from a table; "{0:0}" prints the
		// whole number with no digit grouping, so 50000 shows as "50000".
		int rubyCount = 10;
		int goldCount = 50000;

		_lbRubyCount.text = string.Format ( "{0:0}", rubyCount );
		_lbGoldCount.text = string.Format ( "{0:0}", goldCount );
	}

	public void RequestBuyGold ()
	{
		LobbyUIController.Inst.mLoading.show ();

		int productID = 4;
		NetworkMain.Instance.Exshop_RequestBuyGoldByCash ( productID, CbRequestBuyGold );
	}

	private void CbRequestBuyGold ( int result, Nettention.Proud.ByteArray packet )
	{
		LobbyUIController.Inst.mLoading.hide ();

		Networks.Log ( "CbRequestBuyGold: " + result );

		LobbyUIController.Inst.mLoading.hide ();

		// Any non-OK code is shown as the localized text keyed by the enum member's name, and the
		// account values are left unchanged.
		if ( result != ( int )eSE_TYPE.eSE_OK )
		{
			string msg = Localize.Get ( ( ( eSE_TYPE )result ).ToString () );
			LobbyUIController.Inst.showMsgWithBtn ( msg, null );
			return;
		}

		// Fields are read in the order the server writes them: the new ruby cash total first, then
		// the new gold total.
		Nettention.Proud.Message Message = new Nettention.Proud.Message ( packet );

		int iCash;
		Message.Read ( out iCash );
		InfoMgr.PTR._kAccountInfo.iCash = iCash;

		int iGold;
		Message.Read ( out iGold );
		// The gain is computed before the stored gold is overwritten; with 120000 stored and
		// 170000 received the panel shows "+50000", and swapping these steps would always show +0.
		int iResultGold = iGold - InfoMgr.PTR._kAccountInfo.iGold;
		SetActiveResultPanel ( iResultGold );
		InfoMgr.PTR._kAccountInfo.iGold = iGold;

		InfoMgr.PTR.UpdateTopbar ();

		// Re-runs the label setup so the popup stays current while it remains open after the
		// purchase.
		UpdateUI ();
	}

	private void SetActiveResultPanel ( int goldAmount )
	{
		_lbResultBuyGoldCount.text = string.Format ( "+{0:0}", goldAmount );
		ObjectUtils.SetActive ( _goResultPanel, isActive );
	}

	private bool CheckDailyCount ()
	{
		int vipLv = InfoMgr.PTR._VIPInfo._byVIPLv;
		VipTbl vipTbl = VipTblMgr.PTR.Find ( vipLv + 1 );
		int iGoldBuyCnt = vipTbl.iGoldBuyCnt;

		return true;
	}
}
