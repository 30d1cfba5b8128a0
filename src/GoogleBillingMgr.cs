/*
 * Google Play billing backend that BillingMgr reaches through IBilling. Init attaches a
 * GoogleIABEventListener pointing back here, loads the encrypted key and item list, and starts
 * GoogleIAB. Each purchase or consume runs as a coroutine: it clears m_ReulstBillingJson, calls
 * GoogleIAB, then polls for up to eight seconds until ResponseBillingMessageJson stores a reply.
 * DeveloperPayLoad decrypts that reply and either hands it to the one pending BillingProcessEnd
 * callback or reports through BillingMgr.Error. Product ids stay encrypted in two parallel lists
 * and are decrypted only when needed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;

[SerializeField]
public class GoogleBillingMgr : IBilling
{
    /// <summary>
    /// Holds one pending callback: a new Purchase or Consume replaces it, and a successful reply
    /// clears it.
    /// </summary>
    public static System.Action<string> BillingProcessEnd = null;
    [SerializeField]
    string m_IABKey;
    [SerializeField]
    List<string> m_KeyItemList;
    [SerializeField]
    List<string> m_CodeItemList;
    /// <summary>
    /// Prices in the order of matched items, filled by RegistItem(List).
    /// </summary>
    List<string> m_CodePriceList;

    /// <summary>
    /// Empty means no store reply yet; the wait loop and the payload parser both test its length.
    /// </summary>
    string m_ReulstBillingJson = string.Empty;

    public override void Init()
    {
        Debug.Log( "Google Billing Init" );
        GoogleIABEventListener mgr = gameObject.AddComponent<GoogleIABEventListener>();
        mgr.m_Mgr = this;
        LoadBilling();
        StartBilling();
    }

    public override void VerifyError()
    {
        RegistItem();
    }

    public void StartBilling()
    {
        GoogleIAB.init(CSecurityWrapper.DecryptStrongSimple("Billing_Key", m_IABKey));
    }
    
    /// <summary>
    /// Outside play mode the file is read from the Resources folder on disk; in play mode the
    /// TextAsset is loaded and strPath then holds the file text itself, not a path.
    /// </summary>
    void LoadBilling()
    {
        string strPath = string.Empty;
        if (!Application.isPlaying)
        {
            strPath = Application.dataPath + "/Resources/BillingItems.bytes";
            if (File.Exists(strPath) == false)
            {
                Debug.LogWarning("Billing Info load Fail");
                return;
            }
        }
        else 
        {
            TextAsset textAsset = Resources.Load("BillingItems") as TextAsset;
            strPath = textAsset.text;
        }
        
        try
        {
            TextReader textReader;
            if (!Application.isPlaying)
            {
                textReader = new StreamReader( strPath );
            }
            else
            {
                textReader = new StringReader( strPath );
            }
            // Format: first line the encrypted key, then one key,code line per item; the first
            // empty line or end of text stops reading, and each item line needs a comma.
            m_IABKey = textReader.ReadLine();
            while (true)
            {
                string strLine = textReader.ReadLine();
                if (strLine != null && strLine.Length > 0)
                {
                    string[] arrToken = strLine.Split(',');
                    if(arrToken != null && arrToken.Length > 0 )
                    {
                        m_KeyItemList.Add( arrToken[0] );
                        m_CodeItemList.Add( arrToken[1] );
                    }
                }
                else
                {
                    break;
                }
            }
            textReader.Close();
        }
        catch (IOException)
        {
            Debug.Log("Purcase Data Load Fail");
        }
        
    }

    /// <summary>
    /// Decrypts every product id and queries the store inventory for them; returns early on an
    /// empty list.
    /// </summary>
    public void RegistItem()
    {
        if(m_KeyItemList == null || m_KeyItemList.Count == 0)
            return;

        Debug.Log( "Check purchase items" );
        string[] arrayItem = new string[m_KeyItemList.Count];
        for(int i=0; i < m_KeyItemList.Count; ++i)
        {
            arrayItem[i] = CSecurityWrapper.DecryptStrongSimple( m_KeyItemList[i], m_CodeItemList[i] );
        }

        GoogleIAB.queryInventory(arrayItem);
        
    }
    
    /// <summary>
    /// Walks the configured items in order and adds the price of each matching SKU. An item with no
    /// SKU adds nothing, so later prices shift: with items A, B, C and SKUs only for A and C, C's
    /// price lands at index 1.
    /// </summary>
    public override void RegistItem( List<GoogleSkuInfo> p_skus)
    {
        if(m_CodePriceList == null)
        {
            m_CodePriceList = new List<string>();
        }
        m_CodePriceList.Clear();

        List<string> listItem = new List<string>();
        for(int i=0; i < m_KeyItemList.Count; ++i)
        {
            listItem.Add( CSecurityWrapper.DecryptStrongSimple( m_KeyItemList[i], m_CodeItemList[i] ) );
        }
        for(int i = 0; i < listItem.Count; ++i)
        {
            for(int j=0; j < p_skus.Count; ++j)
            {
                if(listItem[i].Equals(p_skus[j].productId) == true)
                {
                    m_CodePriceList.Add( p_skus[j].price );
                }
            }
        }
    }

    /// <summary>
    /// Passes i+1 because BillingMgr uses 1-based indices and subtracts one itself.
    /// </summary>
    public override void VerifyPurchase( string p_ProductID, string p_originalJson )
    {
        for(int i=0; i < m_KeyItemList.Count; ++i )
        {
            if(p_ProductID.Equals( CSecurityWrapper.DecryptStrongSimple( m_KeyItemList[i], m_CodeItemList[i] ) ) == true)
            {
                Debug.Log( "Req RePurchase" + m_KeyItemList[i] );
                BillingMgr.PTR.RePurchaseGoods( i+1, p_originalJson );
            }
        }
    }
    
    /// <summary>
    /// Matches the stored encrypted key, not the decrypted product id.
    /// </summary>
    public override bool Purchase( string p_ItemKey, System.Action<string> p_ResultAction )
    {
		bool bResult = false;

        if(m_KeyItemList == null || m_KeyItemList.Count <= 0)
            return bResult;

        for(int i=0; i < m_KeyItemList.Count; ++i )
        {
            if(m_KeyItemList[i].Equals( p_ItemKey ) == true)
            {
                BillingProcessEnd = p_ResultAction;
                StartCoroutine( EPurchase( m_KeyItemList[i], m_CodeItemList[i] ) );
				bResult = true;
                break;
            }
        }

		return bResult;
    }

    /// <summary>
    /// 0-based slot; false when it is past the end of the list.
    /// </summary>
    public override bool Purchase( int p_ItemKeyID, System.Action<string> p_ResultAction )
    {
        if(m_KeyItemList == null || m_KeyItemList.Count <= p_ItemKeyID)
            return false;
        
        BillingProcessEnd = p_ResultAction;
        StartCoroutine( EPurchase( m_KeyItemList[p_ItemKeyID], m_CodeItemList[p_ItemKeyID] ) );

        return true;
    }

    public override bool Consume( string p_ItemKey, System.Action<string> p_ResultAction )
    {
		bool bResult = false;
        if(m_KeyItemList == null || m_KeyItemList.Count <= 0)
            return bResult;

        for(int i=0; i < m_KeyItemList.Count; ++i )
        {
            if(m_KeyItemList[i].Equals( p_ItemKey ) == true)
            {
                BillingProcessEnd = p_ResultAction;
                StartCoroutine( EConsume( m_KeyItemList[i], m_CodeItemList[i] ) );
				bResult = true;
                break;
            }
        }

		return bResult;
    }

    public override bool Consume( int p_ItemKeyID, System.Action<string> p_ResultAction )
    {
        if(m_KeyItemList == null || m_KeyItemList.Count <= p_ItemKeyID)
            return false;
        
        BillingProcessEnd = p_ResultAction;
        StartCoroutine( EConsume( m_KeyItemList[p_ItemKeyID], m_CodeItemList[p_ItemKeyID] ) );

        return true;
    }

    public override string GetItemPrice( int p_ItemKeyID )
    {
        if(m_CodePriceList == null || m_CodePriceList.Count <= p_ItemKeyID)
            return string.Empty;
        
        return m_CodePriceList[p_ItemKeyID];
    }

    public void ResponseBillingMessageJson( string p_Msg )
    {
        m_ReulstBillingJson = p_Msg;
    }

    void DeveloperPayLoad()
    {
        // The reply is decrypted and parsed; text that parses and is non-empty takes the JSON
        // path, otherwise the decrypted text is read as a bare numeric error code.
        var jsonString = SimpleJSON.JSON.Parse( CSecurityWrapper.DecryptStrongSimple( "MSG", m_ReulstBillingJson ) );
        int iError = 0;
        if( jsonString != null && m_ReulstBillingJson.Length > 0 )
        {
            // The status field name is itself decrypted. Status 0 passes the decrypted reply to
            // the pending callback, 1 and 2 go to BillingMgr.Error, and a missing field becomes
            // error -1.
            if(jsonString[CSecurityWrapper.DecryptStrongSimple( "check", "B8NQ93Vt81TanYX+5S7+VKXm/gd7g8ZUB2C8CXPtfpc=")] != null)
            {
                int iResult = int.Parse( jsonString[CSecurityWrapper.DecryptStrongSimple( "check", "B8NQ93Vt81TanYX+5S7+VKXm/gd7g8ZUB2C8CXPtfpc=")] );
                if(iResult == 0)
                {
                    if(BillingProcessEnd != null)
                    {
                        BillingProcessEnd( CSecurityWrapper.DecryptStrongSimple( "MSG", m_ReulstBillingJson ) );
                    }
                    BillingProcessEnd = null;
                }
                else
                {
                    string errMsg = (string)SimpleJSON.JSON.Parse( CSecurityWrapper.DecryptStrongSimple( "MSG", m_ReulstBillingJson ) );
                    if(iResult == 1)
                    {
                        BillingMgr.PTR.Error( errMsg );
                    }
                    else if(iResult == 2)
                    {
                        BillingMgr.PTR.Error( errMsg );
                    }
                }
            }
            else
            {
                iError = -1;
            }
        }
        else
        {
            iError = int.Parse( CSecurityWrapper.DecryptStrongSimple( "MSG", m_ReulstBillingJson ) );
        }

        string strResultMessage = string.Empty;
        // Codes map to localized texts; unlisted codes such as -1 leave the text empty. Any
        // non-zero code is reported, e.g. -1005 gives the cancel text followed by (-1005).
        switch(iError)
        {
        case 1 : strResultMessage = Localize.Get( "billing_cancel" )	; break;	        // 사용자 취소
        case 2 : strResultMessage = Localize.Get( "billing_fail_2" ); break;	        // 알 수 없는 에러
        case 3 : strResultMessage = Localize.Get( "billing_fail_3" ); break;	        // 사용자가 로그인 하지 않았습니다.
        case 4 : strResultMessage = Localize.Get( "billing_fail_4" ); break;	        // 사용자가 소유한 아이템입니다.
        case 5 : strResultMessage = Localize.Get( "billing_fail_5" ); break;	        // 사용자가 소유하지 않은 아이템입니다.
        case 6 : strResultMessage = Localize.Get( "billing_fail_6" ); break;	        // 서버의 오류로 결제가 실패하였습니다.
        case 7 : strResultMessage = Localize.Get( "billing_fail_7" ); break;	        // 검증 실패
        case 8 : strResultMessage = Localize.Get( "billing_fail_1" ); break;	        // 이미 구매 한 아이템(소모하지 못함)
        case -1005 : strResultMessage = Localize.Get( "billing_cancel" )	; break;	// 사용자 취소
        default : 
            break;
        }

        if(iError != 0)
        {
            BillingMgr.PTR.Error( strResultMessage + "(" + iError.ToString() + ")" );
        }

        // Leaves an empty reply so the next request's wait starts fresh.
        m_ReulstBillingJson = string.Empty;
    }

    void _cbPayLoadResult()
    {

    }

    /// <summary>
    /// Waits one frame, clears any old reply, starts the store purchase, then waits until Time.time
    /// plus 8 seconds; a reply that arrived is parsed, and an empty one has already been reported
    /// as a timeout.
    /// </summary>
    IEnumerator EPurchase( string p_Key, string p_Code )
    {
        yield return null;
        m_ReulstBillingJson = string.Empty;

        GoogleIAB.purchaseProduct( CSecurityWrapper.DecryptStrongSimple( p_Key, p_Code ) );
        float fTimeOut = Time.time + 8.0f;
        yield return StartCoroutine( EWaitForTimeOut( fTimeOut ) );

        if(m_ReulstBillingJson != null && m_ReulstBillingJson.Length > 0)
        {
            DeveloperPayLoad();
        }
    }

    /// <summary>
    /// Same flow as EPurchase, but consumes the product.
    /// </summary>
    IEnumerator EConsume( string p_Key, string p_Code )
    {
        yield return null;
        m_ReulstBillingJson = string.Empty;

        GoogleIAB.consumeProduct( CSecurityWrapper.DecryptStrongSimple( p_Key, p_Code ) );
        float fTimeOut = Time.time + 8.0f;
        yield return StartCoroutine( EWaitForTimeOut( fTimeOut ) );

        if(m_ReulstBillingJson != null && m_ReulstBillingJson.Length > 0)
        {
            DeveloperPayLoad();
        }
    }

    /// <summary>
    /// Polls every 0.3 seconds and returns quietly once a reply appears; otherwise it calls Error
    /// with Time Over after the deadline, e.g. started at time 10.0 the deadline is 18.0.
    /// </summary>
    IEnumerator EWaitForTimeOut( float p_fTime )
    {
        yield return null;
        while(p_fTime > Time.time)
        {
            if(m_ReulstBillingJson != null && m_ReulstBillingJson.Length > 0)
            {
                yield break;
            }

            yield return new WaitForSeconds( 0.3f );
        }

        BillingMgr.PTR.Error( "Time Over" );
    }
}
