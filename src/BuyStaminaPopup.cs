/*
 * Runs a popup that sells a stamina refill for ruby, offered as the account level's maximum
 * stamina. It wires the OK, Cancel and result-fade objects to one click handler that routes by
 * name, and show fills the price labels from the ExpTbl row for the current account level. OK
 * shows the loading indicator and sends a buy request. The reply updates cash, stamina and the
 * stamina recovery time, then shows the stamina gained on the result panel.
 */
using UnityEngine;

public class BuyStaminaPopup : BaseUI
{
	private UILabel _lbRemainBuyCount;
	private UILabel _lbRubyCount;
	private UILabel _lbStaminaCount;

	private GameObject _goResultPanel;
	private UILabel _lbResultBuyStaminaCount;

	protected override void onCreate ()
	{
		base.onCreate ();

		_lbRemainBuyCount = Utils.GetGameObject (obj, "RemainBuyCount/lbRemainBuyCount").GetComponent<UILabel> ();
		_lbRubyCount = Utils.GetGameObject (obj, "Price/lbRubyCount").GetComponent<UILabel> ();
		_lbStaminaCount = Utils.GetGameObject (obj, "Price/lbStaminaCount").GetComponent<UILabel> ();

		_goResultPanel = Utils.GetGameObject (obj, "ResultPanel");
		_lbResultBuyStaminaCount = Utils.GetGameObject (_goResultPanel, "lbStaminaCount").GetComponent<UILabel> ();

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
	}

	private void OnClickButton (GameObject go)
	{
		// Routing is by GameObject name, so renaming btnOk, btnCancel or spFadeResultPopup in the
		// prefab silently disables that action.
		switch (go.name)
		{
		case "btnCancel":
			{
				hide ();
				break;
			}
		case "btnOk":
			{
				RequestBuyStamina ();
				break;
			}
		case "spFadeResultPopup":
			{
				ObjectUtils.SetActive ( _goResultPanel, false );
				break;
			}
		}
	}

	private void SetBuyRemainCount ()
	{
		int vipLv = InfoMgr.PTR._VIPInfo._byVIPLv;
		VipTbl vipTbl = VipTblMgr.PTR.Find (vipLv + 1);
		int iStaminaBuyCount = vipTbl.iStaminaBuyCount;
	}
	
	private void SetBuyAmount ()
	{
		// The offered amount comes from the ExpTbl row keyed by account level; a level whose
		// iAccountLvStaminaMax is 120 shows "120 (MAX)". Find's result is used without a null
		// check, so every reachable level needs a row.
		int accountLv = ( int )InfoMgr.PTR._kAccountInfo.iAccountLv;
		ExpTbl expTbl = ExpTblMgr.PTR.Find ( accountLv );

		int rubyCount = 10;
		int staminaCount = ( int )expTbl.iAccountLvStaminaMax;

		_lbRubyCount.text = string.Format ( "{0:0}", rubyCount );

		_lbStaminaCount.text = string.Format ( "{0:0} (MAX)", staminaCount );
	}

	public void RequestBuyStamina ()
	{
		LobbyUIController.Inst.mLoading.show ();

		NetworkMain.Instance.Exshop_RequestBuyStaminaByCash ( 0, CbRequestBuyStamina );
	}

	private void CbRequestBuyStamina ( int result, Nettention.Proud.ByteArray packet )
	{
		LobbyUIController.Inst.mLoading.hide ();

		Networks.Log ( "CbRequestBuyStamina: " + result );

		LobbyUIController.Inst.mLoading.hide ();

		if ( result != ( int )eSE_TYPE.eSE_OK )
		{
			string msg = Localize.Get ( ( ( eSE_TYPE )result ).ToString () );
			LobbyUIController.Inst.showMsgWithBtn ( msg, null );
			return;
		}

		// The reply is read in this order: cash total, stamina total, then recovery time. The
		// reads must follow the order in which the server writes the fields.
		Nettention.Proud.Message Message = new Nettention.Proud.Message ( packet );

		int iCash;
		Message.Read ( out iCash );
		InfoMgr.PTR._kAccountInfo.iCash = iCash;

		int iStamina;
		Message.Read ( out iStamina );
		// The difference is taken before the stored stamina is replaced, so 40 stored and 120
		// received puts 80 on the result panel.
		int iResultStamina = iStamina - InfoMgr.PTR._kAccountInfo.iStamina;
		SetActiveResultPanel ( iResultStamina );
		InfoMgr.PTR._kAccountInfo.iStamina = iStamina;

		int iServerStaminaTime;
		Message.Read ( out iServerStaminaTime );
		Timer.PTR._iStaminaRecoveryTime = iServerStaminaTime;
		InfoMgr.PTR.UpdateTopbar ();

		UpdateUI ();
	}

	private void SetActiveResultPanel ( int staminaAmount )
	{
		// Unlike the gold popup, there is no leading "+"; the label shows the gained amount
		// followed by "(MAX)".
		_lbResultBuyStaminaCount.text = string.Format ( "{0:0} (MAX)", staminaAmount );
		ObjectUtils.SetActive ( _goResultPanel, isActive );
	}

	private bool CheckDailyCount ()
	{
		int vipLv = InfoMgr.PTR._VIPInfo._byVIPLv;
		VipTbl vipTbl = VipTblMgr.PTR.Find (vipLv + 1);

		return true;
	}
}
