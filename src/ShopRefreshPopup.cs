/*
 * Confirmation popup for refreshing a trade shop's list, which spends free refreshes before VIP
 * ones. Show loads the widgets once and picks the cost row for the shop type and the player's VIP
 * level. It then splits the remaining refreshes into free and VIP and shows one of the two panels.
 * Pressing OK runs CheckPossibleRequest, which only gates the VIP panel, on remaining count and
 * ruby. If the check passes, OK calls the callback given to Show and hides the popup.
 */
using UnityEngine;

public class ShopRefreshPopup : MonoBehaviour
{
    private enum eRefreshType
    {
        NONE    =   0,
        FREE    =   1,
        VIP     =   2,
    }

    private ShopRefreshCostTbl              m_pShopRefreshCostTbl;

    private GameObject                      m_goFreeRefresh;
    private UILabel                         m_lbFreeRefreshCount;
    private UILabel                         m_lbFreeRefreshConfirm;

    private GameObject                      m_goVipRefresh;
    private UILabel                         m_lbVipRefreshCount;
    private UILabel                         m_lbVipRefreshConfirm;
    private UILabel                         m_lbVipRefreshCost;

    private System.Action                   m_cb;

    private TradeShopType                   m_eShopType;

    /// <summary>
    /// Records which panel Show chose, and CheckPossibleRequest only checks anything in the VIP
    /// case.
    /// </summary>
    private eRefreshType                    m_eRefreshType;

    private int                             m_iFreeRefreshMaxCount;
    private int                             m_iRemainFreeRefreshCount;

    private int                             m_iVipRefreshMaxCount;
    private int                             m_iRemainVipRefreshCount;

    private int                             m_iRemainRefreshTotalCount;

    private int                             m_iVipRefreshCost;
    
    private bool                            m_isLoadedObject;

    private void LoadObject()
    {
        m_goFreeRefresh         = Utils.GetGameObject(gameObject, "FreeRefresh");
        m_lbFreeRefreshCount    = Utils.GetGameObject(m_goFreeRefresh, "lbCount").GetComponent<UILabel>();
        m_lbFreeRefreshConfirm  = Utils.GetGameObject(m_goFreeRefresh, "lbConfirm").GetComponent<UILabel>();

        m_goVipRefresh          = Utils.GetGameObject(gameObject, "VipRefresh");
        m_lbVipRefreshCount     = Utils.GetGameObject(m_goVipRefresh, "lbCount").GetComponent<UILabel>();
        m_lbVipRefreshConfirm   = Utils.GetGameObject(m_goVipRefresh, "lbConfirm").GetComponent<UILabel>();
        m_lbVipRefreshCost      = Utils.GetGameObject(m_goVipRefresh, "Cost/lbCost").GetComponent<UILabel>();

        GameObject btn          = Utils.GetGameObject(gameObject, "Buttons/btnOk");
        UIEventListener.Get(btn).onClick = OnClickButton;

        btn                     = Utils.GetGameObject(gameObject, "Buttons/btnCancel");
        UIEventListener.Get(btn).onClick = OnClickButton;
    }

    #region Public Functions
    public void Show(TradeShopType eShopType, int iUsedCount, System.Action cb)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

        ObjectUtils.SetActive( gameObject, true );

        // Widgets are looked up on the first Show only, so the buttons have no handlers before
        // then.
        if (m_isLoadedObject == false)
        {
            LoadObject();
            m_isLoadedObject = true;
        }

        // m_eShopType must be set before GetShopRefreshCostTbl, which filters on it.
        m_eShopType = eShopType;
        m_cb        = cb;

        int iVipLevel               = InfoMgr.PTR._VIPInfo._byVIPLv;

        m_pShopRefreshCostTbl       = GetShopRefreshCostTbl(iVipLevel);

        m_iFreeRefreshMaxCount      = m_pShopRefreshCostTbl.iRefresh_Normal;
        m_iVipRefreshMaxCount       = m_pShopRefreshCostTbl.iRefresh_Vip;

        // Used refreshes come out of the free allowance first. With 3 free, 5 VIP and 4 used, the
        // total remaining is 4 and free remaining is 4 - 5 = -1, clamped to 0, leaving VIP
        // remaining at 4. With 1 used, the total is 7, free is 2 and VIP is 5.
        m_iRemainRefreshTotalCount  = m_iFreeRefreshMaxCount + m_iVipRefreshMaxCount - iUsedCount;

        m_iRemainFreeRefreshCount   = m_iRemainRefreshTotalCount - m_iVipRefreshMaxCount;

        if (m_iRemainFreeRefreshCount < 0)
        {
            m_iRemainFreeRefreshCount = 0;
        }

        m_iRemainVipRefreshCount    = m_iRemainRefreshTotalCount - m_iRemainFreeRefreshCount;

        if( m_iRemainVipRefreshCount < 0 )
        {
            m_iRemainVipRefreshCount = 0;
        }

        // 무료 갱신.
        if( m_iRemainFreeRefreshCount > 0 )
        {
            SetFreeRefresh(m_iRemainFreeRefreshCount, m_iFreeRefreshMaxCount);
        }
        // VIP 갱신.
        else
        {
            SetVipRefresh(m_iRemainVipRefreshCount, m_iVipRefreshMaxCount);
        }
    }

    public void Hide()
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

        ObjectUtils.SetActive(gameObject, false);
    }
    #endregion

    #region Private Functions
    private ShopRefreshCostTbl GetShopRefreshCostTbl(int iVipLevel)
    {
        ShopRefreshCostTbl pCostTbl = null;

        // Returns the first row matching both shop type and VIP level in the table's enumeration
        // order, or null when none matches.
        var iter = ShopRefreshCostTblMgr.PTR.LISTS.Values.GetEnumerator();

        while (iter.MoveNext())
        {
            ShopRefreshCostTbl pTbl = (ShopRefreshCostTbl)iter.Current;

            if (pTbl.iShop_Type == (int)m_eShopType && pTbl.iGrade_Vip == iVipLevel)
            {
                pCostTbl = pTbl;
                break;
            }
        }

        return pCostTbl;
    }

    /// <summary>
    /// 무료 갱신.
    /// </summary>
    /// <param name="iUseCount">사용한 횟수</param>
    /// <param name="iMaxCount">최대 횟수</param>
    private void SetFreeRefresh(int iUseCount, int iMaxCount)
    {
        m_eRefreshType = eRefreshType.FREE;

		ObjectUtils.SetActive(m_goFreeRefresh, true);
		ObjectUtils.SetActive(m_goVipRefresh, false);

        // iUseCount receives the remaining free count from Show. It is capped at the max, so 4 of
        // 3 is shown as 3/3.
        if( iMaxCount <= iUseCount )
        {
            iUseCount = iMaxCount;
        }

        string sMessage             = Localize.Get("txt_free_refresh_count");

        // The bracketed hex codes are NGUI colour tags wrapping the caption and the count.
        m_lbFreeRefreshCount.text   = string.Format("[8692A0]{0}[-]   [B9C4D3]{1:0}/{2:0}[-]", sMessage, iUseCount, iMaxCount);
    }

    /// <summary>
    /// VIP 등급에 따른 갱신.
    /// </summary>
    /// <param name="iUseCount"></param>
    /// <param name="iMaxCount"></param>
    private void SetVipRefresh(int iUseCount, int iMaxCount)
    {
        m_eRefreshType = eRefreshType.VIP;

		ObjectUtils.SetActive(m_goFreeRefresh, false);
		ObjectUtils.SetActive(m_goVipRefresh, true);

        string sMessage = Localize.Get("txt_vip_refresh_count");

        m_lbVipRefreshCount.text = string.Format("[8692A0]{0}[-]   [B9C4D3]{1:0}/{2:0}[-]", sMessage, iUseCount, iMaxCount);

        // iUseCount is the remaining VIP count, so this difference is the number already used.
        // With max 5 and 4 remaining it is 1, which selects iPrice_2. Values 0 to 7 map to
        // iPrice_1 to iPrice_8, and any other value logs and leaves the cost at 0.
        int iRemainCount = iMaxCount - iUseCount;

        int iVipCost = 0;

        switch (iRemainCount)
        {
            case 0: iVipCost = m_pShopRefreshCostTbl.iPrice_1; break;
            case 1: iVipCost = m_pShopRefreshCostTbl.iPrice_2; break;
            case 2: iVipCost = m_pShopRefreshCostTbl.iPrice_3; break;
            case 3: iVipCost = m_pShopRefreshCostTbl.iPrice_4; break;
            case 4: iVipCost = m_pShopRefreshCostTbl.iPrice_5; break;
            case 5: iVipCost = m_pShopRefreshCostTbl.iPrice_6; break;
            case 6: iVipCost = m_pShopRefreshCostTbl.iPrice_7; break;
            case 7: iVipCost = m_pShopRefreshCostTbl.iPrice_8; break;
            default: Debug.Log("Error"); break;
        }

        m_iVipRefreshCost = iVipCost;

        m_lbVipRefreshCost.text = string.Format("{0:0}", iVipCost);
    }

    #region Event
    /// <summary>
    /// 버튼 클릭 처리.
    /// </summary>
    /// <param name="go"></param>
    private void OnClickButton(GameObject go)
    {
        switch (go.name)
        {
            case "btnOk":
                if (CheckPossibleRequest() == true)
                {
                    // The callback runs only when the check passes, and before Hide.
                    m_cb();
                    Hide();
                }
                break;

            case "btnCancel":
                Hide();
                break;
        }
    }
    #endregion

    #region Check
    /// <summary>
    /// 처리 가능 여부 확인.
    /// </summary>
    /// <returns></returns>
    private bool CheckPossibleRequest()
    {
        // The free panel passes without any check.
        bool bIsOk = true;

        if( m_eRefreshType == eRefreshType.VIP )
        {
            int iHaveRuby = InfoMgr.PTR._kAccountInfo.iCash;

            // VIP 횟수 없음.
            if( m_iRemainRefreshTotalCount <= 0 )
            {
                string sMessage = Localize.Get("msg_daily_buy_count_limited");
                LobbyUIController.Inst.showMsgWithBtn( sMessage, null );
                bIsOk = false;
            }
            // VIP 금액 부족.
            else if( iHaveRuby < m_iVipRefreshCost )
            {
                string sMessage = Localize.Get("msg_not_enough_ruby");
                LobbyUIController.Inst.showMsgWithBtn(sMessage, null);
                bIsOk = false;
            }
        }

        return bIsOk;
    }
    #endregion
    #endregion Functions
}
