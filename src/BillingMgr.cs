/*
 * Drives an in-app purchase from the lobby through the store and then the game server.
 * PurchaseGoods asks the billing interface to buy, and the store result reaches cbPurcaseGoods,
 * which sends a buy or confirm request to NetworkMain. _cbBuyRuby or _cbBuyPackage then apply the
 * reply, request the consume and report back. m_bProcessing blocks a second purchase until a
 * server reply, a failed store call or Error clears it. With no GoogleBillingMgr on the same
 * object, Purchase and Consume answer at once with an empty string.
 */
using UnityEngine;

public class BillingMgr : MonoBehaviour
{

	public enum eGoodsType
	{
		eRUBY,
		ePACKAGE
	}

	// 빌링 인터페이스
	IBilling m_BillingInterface = null;
    
	/// <summary>
	/// A BillingMgr created here starts on a new bare GameObject, so its Awake finds no
	/// GoogleBillingMgr and the null-interface path applies.
	/// </summary>
	static BillingMgr _Mgr = null;
	public static BillingMgr PTR
	{
		get
		{
			if( _Mgr == null )
			{
				_Mgr = FindObjectOfType( typeof( BillingMgr ) ) as BillingMgr;
				if( _Mgr == null )
				{
					GameObject pObj = new GameObject( "BillingMgr" );
					_Mgr = pObj.AddComponent<BillingMgr>();
				}
			}
			return _Mgr;
		}
	}

	void Awake()
	{
		// The store backend must sit on this same GameObject; when it is absent the field stays
		// null and purchases reach the server without a store receipt.
		m_BillingInterface = gameObject.GetComponent<GoogleBillingMgr>();
		DontDestroyOnLoad( gameObject );

		if(m_BillingInterface != null)
		{
			m_BillingInterface.Init();
		}
        
	}

    public void VerifyError()
    {
        if(m_BillingInterface != null)
        {
            m_BillingInterface.VerifyError();
        }
    }

	/// <summary>
	/// Without an interface the callback runs synchronously with an empty string and true is
	/// returned, so callers continue as if the store had succeeded.
	/// </summary>
	public bool Purchase( string p_ItemKey, System.Action<string> p_ResultAction )
	{
		if(m_BillingInterface == null)
        {
            p_ResultAction( string.Empty );
			return true;
        }
        
		return m_BillingInterface.Purchase( p_ItemKey, p_ResultAction );
	}

	public bool Purchase( int p_ItemKeyID, System.Action<string> p_ResultAction )
	{
		if(m_BillingInterface == null)
		{
            p_ResultAction( string.Empty );
			return true;
		}

		return m_BillingInterface.Purchase( p_ItemKeyID, p_ResultAction );
	}
    

	public bool Consume( string p_ItemKey, System.Action<string> p_ResultAction )
	{
		if(m_BillingInterface == null)
		{
            p_ResultAction( string.Empty );
			return true;
		}

		return m_BillingInterface.Consume( p_ItemKey, p_ResultAction );
	}

	public bool Consume( int p_ItemKeyID, System.Action<string> p_ResultAction )
	{
		if(m_BillingInterface == null)
		{
            p_ResultAction( string.Empty );
			return true;
		}

		return m_BillingInterface.Consume( p_ItemKeyID, p_ResultAction );
	}

	public string GetItemPrice( int p_ItemKeyID )
	{
		if(m_BillingInterface == null)
		{
			return string.Empty;
		}

		return m_BillingInterface.GetItemPrice( p_ItemKeyID );
	}

	public bool HasBillingManager()
	{
		return (m_BillingInterface != null);
	}

	/// <summary>
	/// When true, failures are only logged instead of shown; PurchaseGoods clears it and
	/// RePurchaseGoods sets it.
	/// </summary>
	public bool m_bSilentMode = false;
	bool m_bProcessing = false;

	/// <summary>
	/// 1-based item index; store calls get it minus one, e.g. index 3 becomes store slot 2.
	/// </summary>
	int m_iBuyItemIndex = 0;
	System.Action<int> m_Result;

	eGoodsType m_eGoodsType;
	public void PurchaseGoods(int p_iIndex, eGoodsType p_eType, System.Action<int> p_Result )
	{
		bool bSuccess = false;
		m_iBuyItemIndex = p_iIndex;
		m_bSilentMode = false;
		m_Result = p_Result;
		m_eGoodsType = p_eType;
		if( m_bProcessing ) return;
		m_bProcessing = true;

		// 구글 마켓 연결 확인
		bSuccess = PTR.Purchase( p_iIndex-1, cbPurcaseGoods );

		if( bSuccess == false ) {
			if(m_bSilentMode == false) {
				LobbyUIController.Inst.showMsgWithBtn( Localize.Get( "billing_fail_0" ), null );
			}
			else
				Debug.Log( Localize.Get( "billing_fail_0" ) );

			m_bProcessing = false;
		}
	}
    
	/// <summary>
	/// Replays a receipt the store reports as owned, with the 1-based index from VerifyPurchase, no
	/// result callback and no popups. m_eGoodsType is not set here, so the type left by the last
	/// PurchaseGoods (eRUBY if none) picks the server call.
	/// </summary>
	public void RePurchaseGoods(int p_iIndex, string p_originalJson )
	{
        m_iBuyItemIndex = p_iIndex;
		m_bSilentMode = true;
        m_Result = null;
		if( m_bProcessing ) return;
		m_bProcessing = true;
		cbPurcaseGoods( p_originalJson );
	}

	public void cbPurcaseGoods(string p_ResultJson)
	{
		Debug.Log( p_ResultJson );
		
		// Hidden again by _cbBuyRuby or _cbBuyPackage when the server replies.
		LobbyUIController.Inst.mLoading.show();
		switch (m_eGoodsType) {
		// Without a store backend the plain buy request is sent; otherwise the store result JSON
		// goes to the server for confirmation.
		case eGoodsType.eRUBY:
			if( !PTR.HasBillingManager() )
				NetworkMain.Instance.Exshop_RequestBuyCash( m_iBuyItemIndex, _cbBuyRuby );
			else
			{

				Debug.Log( p_ResultJson );
				NetworkMain.Instance.Exshop_RequestBuyCashConfirm( m_iBuyItemIndex, p_ResultJson, _cbBuyRuby );
			}
			break;

		case eGoodsType.ePACKAGE:
			if( !PTR.HasBillingManager() )
				NetworkMain.Instance.Exshop_RequestExShopBuyPackage( m_iBuyItemIndex, _cbBuyPackage );
			else
			{
				Debug.Log( p_ResultJson );
				NetworkMain.Instance.Exshop_RequestExShopBuyPackageConfirm( m_iBuyItemIndex, p_ResultJson, _cbBuyPackage );
			}
			break;
		}
	}

	public void cbDeveloperPayLoad()
	{
		bool bSuccess = false;
		bSuccess = PTR.Consume( m_iBuyItemIndex-1, cbConsumeGoods );

		if( bSuccess == false )
		{
			if(m_bSilentMode == false)
			{
                LobbyUIController.Inst.showMsgWithBtn( Localize.Get( "billing_fail_1" ), null );
            }
            else
                Debug.Log( Localize.Get( "billing_fail_1" ) );

			m_bProcessing = false;
        }
	}
    
	public void cbConsumeGoods(string p_ResultJson)
	{
	}

	/// <summary>
	/// Server reply for a cash purchase; a non-zero result is turned into its eSE_TYPE name and
	/// used as the localization key.
	/// </summary>
	void _cbBuyRuby( int result, Nettention.Proud.ByteArray packet )
	{
		m_bProcessing = false;
		Networks.Log("_cbBuyGoods result : " + result);
		LobbyUIController.Inst.mLoading.hide();
		if (result != 0)
		{
			string sResultMsg = Localize.Get(((eSE_TYPE)result).ToString());
			if (m_bSilentMode == false)
			{
				LobbyUIController.Inst.showMsgWithBtn(sResultMsg, null);
			}
			return;
		}
		// Fields must be read in the order the server wrote them: cash, VIP level, VIP exp, a
		// daily flag, then nine byte counters only when that flag is non-zero, and the shop data
		// last.
		Nettention.Proud.Message tmpMessage = new Nettention.Proud.Message(packet);
		int iGold; tmpMessage.Read(out	iGold);					InfoMgr.PTR._kAccountInfo.iCash = iGold;
		byte byLv; tmpMessage.Read(out byLv);					InfoMgr.PTR._VIPInfo._byVIPLv = byLv;
		int iEXP; tmpMessage.Read(out iEXP);						InfoMgr.PTR._VIPInfo._Exp = iEXP;	
		byte byUpdateDaily; tmpMessage.Read(out byUpdateDaily);
		if (byUpdateDaily != 0)
		{
			byte bySpecialLowEnterClearCnt; tmpMessage.Read( out bySpecialLowEnterClearCnt ); InfoMgr.PTR._pDailyInfo.bySpecialLowEnterClearCnt = bySpecialLowEnterClearCnt;
			byte bySpecialHighEnterClearCnt; tmpMessage.Read( out bySpecialHighEnterClearCnt ); InfoMgr.PTR._pDailyInfo.bySpecialHighEnterClearCnt = bySpecialHighEnterClearCnt;
			byte byDailyEnterClearCnt; tmpMessage.Read( out byDailyEnterClearCnt ); InfoMgr.PTR._pDailyInfo.byDailyEnterClearCnt = byDailyEnterClearCnt;
			byte byWorldUserBoss; tmpMessage.Read( out byWorldUserBoss ); InfoMgr.PTR._pDailyInfo.byWorldUserBoss = byWorldUserBoss;
			byte iEquipmentRFCount; tmpMessage.Read( out iEquipmentRFCount ); InfoMgr.PTR._pTradeShopCount.iEquipmentRFCount = iEquipmentRFCount;
			byte iMahonRFCount; tmpMessage.Read( out iMahonRFCount ); InfoMgr.PTR._pTradeShopCount.iMahonRFCount = iMahonRFCount;
			byte iNormalRFCount; tmpMessage.Read( out iNormalRFCount ); InfoMgr.PTR._pTradeShopCount.iNormalRFCount = iNormalRFCount;
			byte iPvpRFCount; tmpMessage.Read( out iPvpRFCount ); InfoMgr.PTR._pTradeShopCount.iPvpRFCount = iPvpRFCount;
			byte iWorldBossRFCount; tmpMessage.Read( out iWorldBossRFCount ); InfoMgr.PTR._pTradeShopCount.iWorldBossRFCount = iWorldBossRFCount;
			LobbyUIController.Inst.UpdateVipRelatedContents();
		}
		NetTotalShopInfoData netTotalShopInfoData; Epic.Marshaler.Read( tmpMessage, out netTotalShopInfoData );

		InfoMgr.PTR.UpdateTotalShopInfoData( netTotalShopInfoData );
		InfoMgr.PTR.UpdateTopbar();

		string strPurchaseMessage = Localize.Get("msg_buy_completed");
		LobbyUIController.Inst.showMsgWithBtn(strPurchaseMessage, null);

		// Consume runs only after the server accepted the purchase; the caller then gets 2 here,
		// while the package path passes 1.
		cbDeveloperPayLoad();
        Debug.Log( "Consume Complete" );
        int resultValue = 2;
        if( m_Result != null )
            m_Result( resultValue );
	}
    
	void _cbBuyPackage( int result, object obj )
	{
		m_bProcessing = false;
		Networks.Log("_cbBuyPackage result : " + result);
		LobbyUIController.Inst.mLoading.hide();
		if (result != 0)
		{
			string sResultMsg = Localize.Get(((eSE_TYPE)result).ToString());
			if (m_bSilentMode == false)
			{
				LobbyUIController.Inst.showMsgWithBtn(sResultMsg, null);
			}
			return;
		}
        
		// The package reply arrives already decoded, so it is cast instead of read from a packet.
		NetTotalShopInfoData netTotalShopInfoData = (NetTotalShopInfoData)obj;

		InfoMgr.PTR.UpdateTotalShopInfoData( netTotalShopInfoData );

		string strPurchaseMessage = Localize.Get("msg_buy_completed");
		LobbyUIController.Inst.showMsgWithBtn(strPurchaseMessage, null);

		cbDeveloperPayLoad();
        Debug.Log( "Consume Complete" );
        int resultValue = 1;
        if( m_Result != null )
            m_Result( resultValue );
	}
    
    
	/// <summary>
	/// Failure sink for both managers, including the store timeout; it releases the busy flag in
	/// every case so a new purchase can start.
	/// </summary>
	public void Error( string p_Error )
	{
		if(m_bSilentMode == false && LobbyUIController.Inst != null) {
			LobbyUIController.Inst.showMsgWithBtn( p_Error, null );
		}
		m_bProcessing = false;
		Debug.Log( p_Error );
	}
}
