/*
 * Builds and runs a lobby shop panel with five tabbed lists (summon, ruby, gold, stamina and
 * package), each filled by cloning one template goods entry per shop table row of that type. When
 * the panel reaches the top, cached or freshly requested server shop info triggers UpdateUI, which
 * sorts table rows into per-type lists, fills the grids and shows held currencies. Releasing the
 * panel clears the grids and lists, so the next rebuild starts empty. Goods entries call back into
 * purchase handlers: store billing for rubies and packages, server purchases for gold and stamina
 * after a local cost check, and draw requests for summons. Draw replies are parsed in a fixed read
 * order, applied to the shared item and mercenary state in InfoMgr, and shown in single-result or
 * multi-result popups.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;


/// <summary>
/// Derives from UIBase.MainPanel and uses its obj and trf references as the root for all child
/// lookups and for placing popups.
/// </summary>
public class TotalShop : UIBase.MainPanel
{
    /// <summary>
    /// Filled in the child order of the Tabs object in onCreate. SetTabs assumes index 0 is summon,
    /// 1 ruby, 2 gold, 3 stamina and 4 package, so the hierarchy order must match and hold at most
    /// five toggles.
    /// </summary>
    UIToggle[] m_arrToggles = new UIToggle[5];

    /// <summary>
    /// Each tab has one scroll view, one grid, one row list and one empty placeholder, and the
    /// Set*Shop methods use them as matched sets.
    /// </summary>
    UIScrollView m_svPackageShopList;
    UIScrollView m_svRubyShopList;
    UIScrollView m_svGoldShopList;
    UIScrollView m_svStaminaShopList;
    UIScrollView m_svSummonShopList;
    /// <summary>
    /// CollectingTbls fills these by appending, and only ClearUI empties them, so they must be
    /// cleared before each UpdateUI or every row would appear twice.
    /// </summary>
    List<TotalShopTbl> m_lsPackageShopTbls = new List<TotalShopTbl>();
    List<TotalShopTbl> m_lsRubyShopTbls = new List<TotalShopTbl>();
    List<TotalShopTbl> m_lsGoldShopTbls = new List<TotalShopTbl>();
    List<TotalShopTbl> m_lsStaminaShopTbls = new List<TotalShopTbl>();
    List<TotalShopTbl> m_lsSummonShopTbls = new List<TotalShopTbl>();

    UIGrid m_gdPackageShopList;
    UIGrid m_gdRubyShopList;
    UIGrid m_gdGoldShopList;
    UIGrid m_gdStaminaShopList;
    UIGrid m_gdSummonShopList;

    /// <summary>
    /// Shown in place of a tab's scroll view when that tab's row list is empty.
    /// </summary>
    GameObject m_goEmptyPackageShop;
    GameObject m_goEmptyRubyShop;
    GameObject m_goEmptyGoldShop;
    GameObject m_goEmptyStaminaShop;
    GameObject m_goEmptySummonShop;

    /// <summary>
    /// Template entry that is cloned once per table row; the template itself is never added to a
    /// grid here.
    /// </summary>
    ShopGoods m_pOriginShopGoods;
    GameObject m_btnHelp;

    UILabel m_lbEquipmentPieceCount;
    UISprite m_spEquipmentPieceIcon;

    UILabel m_lbEquipmentTokenCount;
    UISprite m_spEquipmentTokenIcon;

    UILabel m_lbSoulStoneCount;
    UISprite m_spSoulStoneCount;

    /// <summary>
    /// Added as a component at creation rather than looked up. ShowBuyCheckPopup opens it, and
    /// onBackPressed closes it when it is open.
    /// </summary>
    BuyCheckPopup m_pBuyCheckPopup;

    /// <summary>
    /// onBackPressed also reaches the probability popup through this property.
    /// </summary>
    public SummonProbabilityPopup SummonProbabilityPopup { get { return m_pSummonProbabilityPopup; } }

    SummonProbabilityPopup m_pSummonProbabilityPopup;

    /// <summary>
    /// Equipment-token gain from the latest equipment draw. It is computed against the amount
    /// cached by SetHavingPayment and reset to zero when the equipment multi-result popup is
    /// closed.
    /// </summary>
    int m_iReceiveEquipmentToken;

    /// <summary>
    /// Resolves every child reference once by fixed path and wires tab and button clicks. Later
    /// methods use these fields without null checks, so the prefab must contain every path used
    /// here.
    /// </summary>
    protected override void onCreate()
    {
        base.onCreate();

        int iCount = 0;
        Transform trfTabs = Utils.GetGameObject(obj, "Tabs").transform;
        // Toggles are assigned in child order; a sixth child would overrun the five-slot array.
        foreach (Transform targetObj in trfTabs)
        {
            m_arrToggles[iCount] = targetObj.GetComponent<UIToggle>();
            UIEventListener.Get(m_arrToggles[iCount].gameObject).onClick = OnClickTabs;
            ++iCount;
        }

        m_svPackageShopList = Utils.GetGameObject(obj, "PackageShop/ScrollView").GetComponent<UIScrollView>();
        m_gdPackageShopList = Utils.GetGameObject(obj, "PackageShop/ScrollView/Grid").GetComponent<UIGrid>();
        m_svRubyShopList = Utils.GetGameObject(obj, "RubyShop/ScrollView").GetComponent<UIScrollView>();
        m_gdRubyShopList = Utils.GetGameObject(obj, "RubyShop/ScrollView/Grid").GetComponent<UIGrid>();
        m_svGoldShopList = Utils.GetGameObject(obj, "GoldShop/ScrollView").GetComponent<UIScrollView>();
        m_gdGoldShopList = Utils.GetGameObject(obj, "GoldShop/ScrollView/Grid").GetComponent<UIGrid>();
        m_svStaminaShopList = Utils.GetGameObject(obj, "StaminaShop/ScrollView").GetComponent<UIScrollView>();
        m_gdStaminaShopList = Utils.GetGameObject(obj, "StaminaShop/ScrollView/Grid").GetComponent<UIGrid>();
        m_svSummonShopList = Utils.GetGameObject(obj, "SummonShop/ScrollView").GetComponent<UIScrollView>();
        m_gdSummonShopList = Utils.GetGameObject(obj, "SummonShop/ScrollView/Grid").GetComponent<UIGrid>();

        m_goEmptyPackageShop = Utils.GetGameObject(obj, "PackageShop/EmptyShop");
        m_goEmptyRubyShop = Utils.GetGameObject(obj, "RubyShop/EmptyShop");
        m_goEmptyGoldShop = Utils.GetGameObject(obj, "GoldShop/EmptyShop");
        m_goEmptyStaminaShop = Utils.GetGameObject(obj, "StaminaShop/EmptyShop");
        m_goEmptySummonShop = Utils.GetGameObject(obj, "SummonShop/EmptyShop");

        m_pOriginShopGoods = Utils.GetGameObject(obj, "Child/ShopGoods").GetComponent<ShopGoods>();

        m_btnHelp = Utils.GetGameObject(obj, "Buttons/btnHelp");

        m_lbEquipmentPieceCount = Utils.GetGameObject(obj, "HavingPayment/lbEquipmentPieceCount").GetComponent<UILabel>();
        // Each icon is looked up under its own count label because SetHavingPayment positions the
        // icon relative to that label.
        m_spEquipmentPieceIcon = Utils.GetGameObject(m_lbEquipmentPieceCount.gameObject, "spIcon").GetComponent<UISprite>();
        m_lbEquipmentTokenCount = Utils.GetGameObject(obj, "HavingPayment/lbEquipmentTokenCount").GetComponent<UILabel>();
        m_spEquipmentTokenIcon = Utils.GetGameObject(m_lbEquipmentTokenCount.gameObject, "spIcon").GetComponent<UISprite>();
        m_lbSoulStoneCount = Utils.GetGameObject(obj, "HavingPayment/lbSoulStoneCount").GetComponent<UILabel>();
        m_spSoulStoneCount = Utils.GetGameObject(m_lbSoulStoneCount.gameObject, "spIcon").GetComponent<UISprite>();

        m_pBuyCheckPopup = Utils.GetGameObject(obj, "BuyCheckPopup").AddComponent<BuyCheckPopup>();
        m_pSummonProbabilityPopup = Utils.GetGameObject(obj, "SummonProbabilityPopup").GetComponent<SummonProbabilityPopup>();

        Transform trfButtons = Utils.GetGameObject(obj, "Buttons").transform;
        // Every child of Buttons shares one handler, which dispatches on the object's name.
        foreach (Transform targetObj in trfButtons)
        {
            UIEventListener.Get(targetObj.gameObject).onClick = OnClickButtons;
        }
    }

    /// <summary>
    /// Hides an active hero skill view before the base registration. It then shows the help button,
    /// matching what OnClickTabs sets for the summon tab, and loads the shop data.
    /// </summary>
    public override void onTopRegistered(UIKey topPanel)
    {
        if (HeroSkillManager.Inst != null && HeroSkillManager.Inst.GetActiveState())
        {
            HeroSkillManager.Inst.hide();
        }

        base.onTopRegistered(topPanel);

        ObjectUtils.SetActive(m_btnHelp, true);

        RequestGetTotalShopCount();
    }

    /// <summary>
    /// Selects the tab for a shop type by setting its toggle. A type outside the five cases leaves
    /// the selection unchanged, but all scroll views are still reset.
    /// </summary>
    public void SetTabs(eTotalShopType type)
    {
        switch (type)
        {
            case eTotalShopType.SUMMON:
                m_arrToggles[0].value = true;
                break;
            case eTotalShopType.RUBY:
                m_arrToggles[1].value = true;
                break;
            case eTotalShopType.GOLD:
                m_arrToggles[2].value = true;
                break;
            case eTotalShopType.STAMINA:
                m_arrToggles[3].value = true;
                break;
            case eTotalShopType.PACKAGE:
                m_arrToggles[4].value = true;
                break;
        }

        ResetPositionScrollView();
    }

    /// <summary>
    /// Clearing here is what lets the next onTopRegistered rebuild the lists from scratch without
    /// duplicates.
    /// </summary>
    public override void onTopReleased(UIKey topPanel)
    {
        base.onTopReleased(topPanel);

        ClearUI();
    }

    /// <summary>
    /// Handles back in priority order. The tutorial step advances first whenever the Gacha tutorial
    /// group is active, even if a later branch consumes the press. Then an open probability popup
    /// is hidden, open draw views swallow the press, an open buy-check popup is closed, and
    /// arriving from a trade shop or from this shop returns straight Home.
    /// </summary>
    public override bool onBackPressed()
    {
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Gacha)
        {
            TutorialMgr.PTR.TutorialNextStep();
        }

        if (SummonProbabilityPopup.isActive)
        {
            SummonProbabilityPopup.Hide();
            return true;
        }

        // Returning true without hiding the view leaves it open and stops the press here.
        if (_pGachaMercOneView != null && _pGachaMercOneView.IsShowing)
        {
            return true;
        }

        if (_pGachaOneView != null && _pGachaOneView.IsShowing)
        {
            return true;
        }

        if (_pGachaTenView != null && _pGachaTenView.IsShowing)
        {
            return true;
        }

        // Unlike the branches above, this tests the result view object itself rather than an
        // IsShowing flag, so any live result view consumes the press.
        if (_pGachaTenResultView != null && _pGachaTenResultView)
        {
            return true;
        }

        if (Utils.isOpen(m_pBuyCheckPopup))
        {
            ObjectUtils.SetActive(m_pBuyCheckPopup, false);
            return true;
        }

        // Coming from a trade shop or from this shop, the previous panel is not restored; the
        // stack is cleared down to Home instead.
        if (LobbyUIController.Inst.prevKey == UIKey.TRADE_SHOP_EQUIPMENT ||
            LobbyUIController.Inst.prevKey == UIKey.TRADE_SHOP_MAHON ||
            LobbyUIController.Inst.prevKey == UIKey.TOTAL_SHOP)
        {
            LobbyUIController.Inst.setUI(UIKey.Home, StackOption.ClearStack);
            return true;
        }

        return base.onBackPressed();
    }

    /// <summary>
    /// Shop info is fetched from the server only while InfoMgr's cached list is empty. A non-empty
    /// list skips the request and builds the UI at once.
    /// </summary>
    private void RequestGetTotalShopCount()
    {
        int iCount = InfoMgr.PTR.m_lsTotalShopInfos.Count;
        if (iCount > 0)
        {
            UpdateUI();
            return;
        }

        // The callback hides the loading indicator again on both success and failure.
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.BaseInfo_RequestGetTotalShopCount(CbResultGetTotalShopCount);
    }

    /// <summary>
    /// On a non-OK result, the localized error named after the result code is shown and the shop
    /// stays unbuilt with empty grids. On success, the reply replaces the cached shop info list.
    /// </summary>
    private void CbResultGetTotalShopCount(int result, object obj)
    {
        Networks.Log("CbResultGetTotalShopCount result : " + result);

        LobbyUIController.Inst.mLoading.hide();

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);

            return;
        }

        // The cast expects the network layer to pass a List<NetTotalShopInfoData> as the payload
        // object.
        InfoMgr.PTR.m_lsTotalShopInfos = (List<NetTotalShopInfoData>)obj;

        UpdateUI();
    }

    
    /// <summary>
    /// CollectingTbls must run first because each Set*Shop reads the lists it fills. The scroll
    /// views are reset after the grids are filled, and held currencies are shown last.
    /// </summary>
    private void UpdateUI()
    {
        CollectingTbls();

        SetSummonShop();
        SetRubyShop();
        SetGoldShop();
        SetStaminaShop();
        SetPackageShop();

        ResetPositionScrollView();

        SetHavingPayment();
    }

    /// <summary>
    /// Only the summon tab shows the help button, and that button opens the summon probability
    /// popup.
    /// </summary>
    private void OnClickTabs(GameObject go)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        ResetPositionScrollView();

        if (go.name == "tabSummon")
        {
            ObjectUtils.SetActive(m_btnHelp, true);
        }
        else
        {
            ObjectUtils.SetActive(m_btnHelp, false);
        }
    }

    /// <summary>
    /// Resets all five views, not just the visible one, so whichever tab is shown next starts at
    /// its start position.
    /// </summary>
    private void ResetPositionScrollView()
    {
        m_svSummonShopList.ResetPosition();
        m_svRubyShopList.ResetPosition();
        m_svGoldShopList.ResetPosition();
        m_svStaminaShopList.ResetPosition();
        m_svPackageShopList.ResetPosition();
    }

    /// <summary>
    /// Removes the grid children and empties the row lists. Both must be cleared together because
    /// UpdateUI recreates the children from the lists.
    /// </summary>
    private void ClearUI()
    {
        Utils.RemoveChild(m_gdPackageShopList.transform);
        Utils.RemoveChild(m_gdRubyShopList.transform);
        Utils.RemoveChild(m_gdGoldShopList.transform);
        Utils.RemoveChild(m_gdStaminaShopList.transform);
        Utils.RemoveChild(m_gdSummonShopList.transform);

        m_lsPackageShopTbls.Clear();
        m_lsRubyShopTbls.Clear();
        m_lsGoldShopTbls.Clear();
        m_lsStaminaShopTbls.Clear();
        m_lsSummonShopTbls.Clear();

        ResetPositionScrollView();
    }

    /// <summary>
    /// Copies every row from the table manager and appends each one to the list matching its
    /// iShopType; rows with any other shop type are dropped. It never clears the lists and relies
    /// on ClearUI having run.
    /// </summary>
    private void CollectingTbls()
    {
        List<TotalShopTbl> pTotalShopTbl = new List<TotalShopTbl>();
        pTotalShopTbl.AddRange(TotalShopTblMgr.PTR.LISTS.Values);

        for (int i = 0; i < pTotalShopTbl.Count; ++i)
        {
            switch (pTotalShopTbl[i].iShopType)
            {
                case (int)eTotalShopType.PACKAGE:
                    m_lsPackageShopTbls.Add(pTotalShopTbl[i]);
                    break;
                case (int)eTotalShopType.RUBY:
                    m_lsRubyShopTbls.Add(pTotalShopTbl[i]);
                    break;
                case (int)eTotalShopType.GOLD:
                    m_lsGoldShopTbls.Add(pTotalShopTbl[i]);
                    break;
                case (int)eTotalShopType.STAMINA:
                    m_lsStaminaShopTbls.Add(pTotalShopTbl[i]);
                    break;
                case (int)eTotalShopType.SUMMON:
                    m_lsSummonShopTbls.Add(pTotalShopTbl[i]);
                    break;
            }
        }
    }

    /// <summary>
    /// Unlike the other Set*Shop methods, an empty package list does not return early; the loop
    /// then adds nothing. The grid is laid out by setting repositionNow, which NGUI applies on a
    /// later update, whereas the other tabs call Reposition immediately.
    /// </summary>
    private void SetPackageShop()
    {
        if (m_lsPackageShopTbls.Count <= 0)
        {
            ObjectUtils.SetActive(m_goEmptyPackageShop, true);
            ObjectUtils.SetActive(m_svPackageShopList, false);
        }
        else
        {
            ObjectUtils.SetActive(m_goEmptyPackageShop, false);
            ObjectUtils.SetActive(m_svPackageShopList, true);
        }

        for (int i = 0; i < m_lsPackageShopTbls.Count; ++i)
        {
            // Each clone gets a UIDragScrollView pointing at this tab's scroll view, so dragging
            // on an entry scrolls the list.
            GameObject go = Instantiate(m_pOriginShopGoods.gameObject) as GameObject;
            go.AddComponent<UIDragScrollView>().scrollView = m_svPackageShopList;
            ShopGoods pShopGoods = go.GetComponent<ShopGoods>();
            Utils.AddChild(m_gdPackageShopList.gameObject, pShopGoods.gameObject);
            // ShowBuyCheckPopup takes the row plus an int action, matching the purchase handler
            // passed alongside it.
            pShopGoods.SetPackageGoods(m_lsPackageShopTbls[i], PurchasePackage, ShowBuyCheckPopup);
        }

        m_gdPackageShopList.repositionNow = true;
    }

    private void SetRubyShop()
    {
        if (m_lsRubyShopTbls.Count <= 0)
        {
            ObjectUtils.SetActive(m_goEmptyRubyShop, true);
            ObjectUtils.SetActive(m_svRubyShopList, false);
            return;
        }
        else
        {
            ObjectUtils.SetActive(m_goEmptyRubyShop, false);
            ObjectUtils.SetActive(m_svRubyShopList, true);
        }

        for (int i = 0; i < m_lsRubyShopTbls.Count; ++i)
        {
            GameObject go = Instantiate(m_pOriginShopGoods.gameObject) as GameObject;
            go.AddComponent<UIDragScrollView>().scrollView = m_svRubyShopList;
            ShopGoods pShopGoods = go.GetComponent<ShopGoods>();
            Utils.AddChild(m_gdRubyShopList.gameObject, pShopGoods.gameObject);
            pShopGoods.SetRubyGoods(m_lsRubyShopTbls[i], PurchaseRuby, ShowBuyCheckPopup);
        }

        m_gdRubyShopList.Reposition();
    }

    private void SetGoldShop()
    {
        if (m_lsGoldShopTbls.Count <= 0)
        {
            ObjectUtils.SetActive(m_goEmptyGoldShop, true);
            ObjectUtils.SetActive(m_svGoldShopList, false);
            return;
        }
        else
        {
            ObjectUtils.SetActive(m_goEmptyGoldShop, false);
            ObjectUtils.SetActive(m_svGoldShopList, true);
        }

        for (int i = 0; i < m_lsGoldShopTbls.Count; ++i)
        {
            GameObject go = Instantiate(m_pOriginShopGoods.gameObject) as GameObject;
            go.AddComponent<UIDragScrollView>().scrollView = m_svGoldShopList;
            ShopGoods pShopGoods = go.GetComponent<ShopGoods>();
            Utils.AddChild(m_gdGoldShopList.gameObject, pShopGoods.gameObject);
            // Gold and stamina rows buy through the server request methods, and those run
            // CheckEnoughCost before anything is sent.
            pShopGoods.SetGoldGoods(m_lsGoldShopTbls[i], RequestBuyGold, ShowBuyCheckPopup);
        }

        m_gdGoldShopList.Reposition();
    }

    private void SetStaminaShop()
    {
        if (m_lsStaminaShopTbls.Count <= 0)
        {
            ObjectUtils.SetActive(m_goEmptyStaminaShop, true);
            ObjectUtils.SetActive(m_svStaminaShopList, false);
            return;
        }
        else
        {
            ObjectUtils.SetActive(m_goEmptyStaminaShop, false);
            ObjectUtils.SetActive(m_svStaminaShopList, true);
        }

        for (int i = 0; i < m_lsStaminaShopTbls.Count; ++i)
        {
            GameObject go = Instantiate(m_pOriginShopGoods.gameObject) as GameObject;
            go.AddComponent<UIDragScrollView>().scrollView = m_svStaminaShopList;
            ShopGoods pShopGoods = go.GetComponent<ShopGoods>();
            Utils.AddChild(m_gdStaminaShopList.gameObject, pShopGoods.gameObject);
            pShopGoods.SetStaminaGoods(m_lsStaminaShopTbls[i], RequestBuyStamina, ShowBuyCheckPopup);
        }

        m_gdStaminaShopList.Reposition();
    }

    /// <summary>
    /// Besides UpdateUI, both draw callbacks rebuild this tab after a VIP reply.
    /// </summary>
    private void SetSummonShop()
    {
        if (m_lsSummonShopTbls.Count <= 0)
        {
            ObjectUtils.SetActive(m_goEmptySummonShop, true);
            ObjectUtils.SetActive(m_svSummonShopList, false);
            return;
        }
        else
        {
            ObjectUtils.SetActive(m_goEmptySummonShop, false);
            ObjectUtils.SetActive(m_svSummonShopList, true);
        }

        for (int i = 0; i < m_lsSummonShopTbls.Count; ++i)
        {
            GameObject go = Instantiate(m_pOriginShopGoods.gameObject) as GameObject;
            go.AddComponent<UIDragScrollView>().scrollView = m_svSummonShopList;
            ShopGoods pShopGoods = go.GetComponent<ShopGoods>();
            Utils.AddChild(m_gdSummonShopList.gameObject, pShopGoods.gameObject);

            // The row's draw rule decides which request path its entry uses: item draw types go to
            // RequestEquipmentSummon and mercenary types go to RequestMercenarySummon. For any
            // other draw type, the clone stays in the grid without SetSummonGoods being called.
            DrawRulesTbl pDrawTbl = DrawRulesTblMgr.PTR.Find(m_lsSummonShopTbls[i].iDrawRulesTbl_Id);
            eGachaType pType = (eGachaType)pDrawTbl.iDrawType;
            switch (pType)
            {
                case eGachaType.HERO_ITEM:
                case eGachaType.MERC_ITEM:
                case eGachaType.HERO_ITEM_VIP:
                case eGachaType.MERC_ITEM_VIP:
                    pShopGoods.SetSummonGoods(m_lsSummonShopTbls[i], RequestEquipmentSummon, ShowBuyCheckPopup);
                    break;
                case eGachaType.MERC:
                case eGachaType.MERC_VIP:
                    pShopGoods.SetSummonGoods(m_lsSummonShopTbls[i], RequestMercenarySummon, ShowBuyCheckPopup);
                    break;
                default:
                    break;
            }
        }

        m_gdSummonShopList.Reposition();
    }

    /// <summary>
    /// Shows the held counts of three special items, treating a missing item as 0, and places each
    /// icon beside its right-anchored label. The format {0:0} prints the integer without decimals,
    /// so 1250 gives "1250".
    /// </summary>
    private void SetHavingPayment()
    {
        int iAmount = 0;

        ItemInfo pEquipmentPieceItem = InfoMgr.PTR.GetItemInfoFromItemId((int)eSpecialItemKind.SK_EquipmentPiece);
        iAmount = pEquipmentPieceItem != null ? pEquipmentPieceItem.iCount : 0;
        m_lbEquipmentPieceCount.text = string.Format("{0:0}", iAmount);
        Vector3 pos = ObjectUtils.GetTextForwardPositionAnchorRight(m_spEquipmentPieceIcon, m_lbEquipmentPieceCount);
        m_spEquipmentPieceIcon.transform.localPosition = pos;

        ItemInfo pEquipmentTokenItem = InfoMgr.PTR.GetItemInfoFromItemId((int)eSpecialItemKind.SK_SiegeItem);
        iAmount = pEquipmentTokenItem != null ? pEquipmentTokenItem.iCount : 0;
        // Caching the token amount here gives CbResultEquipmentSummon the baseline it subtracts to
        // find how many tokens a draw gave. This must therefore run before a draw reply arrives.
        InfoMgr.PTR._pTradeShopCost.iEquipmentTokenAmount = iAmount;
        m_lbEquipmentTokenCount.text = string.Format("{0:0}", iAmount);
        pos = ObjectUtils.GetTextForwardPositionAnchorRight(m_spEquipmentTokenIcon, m_lbEquipmentTokenCount);
        m_spEquipmentTokenIcon.transform.localPosition = pos;

        ItemInfo pSoulStoneItem = InfoMgr.PTR.GetItemInfoFromItemId((int)eSpecialItemKind.SK_SoulStone);
        iAmount = pSoulStoneItem != null ? pSoulStoneItem.iCount : 0;
        m_lbSoulStoneCount.text = string.Format("{0:0}", iAmount);
        pos = ObjectUtils.GetTextForwardPositionAnchorRight(m_spSoulStoneCount, m_lbSoulStoneCount);
        m_spSoulStoneCount.transform.localPosition = pos;
    }

    /// <summary>
    /// Blocks the purchase when the server info says the cap is reached. For example, with
    /// _CurPurchaseCnt 3 and _MaxPurchaseCnt 3 the limit message shows and billing never starts.
    /// Rows with no server info entry are let through.
    /// </summary>
    private void PurchasePackage(int p_iIndex)
    {
        NetTotalShopInfoData pTotalShopInfoData = InfoMgr.PTR.GetTotalShopInfoData(p_iIndex);
        if (pTotalShopInfoData != null && pTotalShopInfoData._CurPurchaseCnt >= pTotalShopInfoData._MaxPurchaseCnt)
        {
            string msg = Localize.Get("msg_limited_buy_count");
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        // The parameter is reused: the shop table id is swapped for the row's billing id, which is
        // what the billing manager receives.
        TotalShopTbl pPackage = TotalShopTblMgr.PTR.Find(p_iIndex);
        p_iIndex = pPackage.iBilling_Id; 
        
        BillingMgr.PTR.PurchaseGoods(p_iIndex, BillingMgr.eGoodsType.ePACKAGE, cbPurchaseResult);
    }

    private void PurchaseRuby(int p_iIndex)
    {
        TotalShopTbl pPackage = TotalShopTblMgr.PTR.Find(p_iIndex);
        p_iIndex = pPackage.iBilling_Id;

        BillingMgr.PTR.PurchaseGoods(p_iIndex, BillingMgr.eGoodsType.eRUBY, cbPurchaseResult);
    }

    /// <summary>
    /// Billing reports back with a shop type. Only RUBY and PACKAGE recreate their tab's entries,
    /// from the rows already collected, and any other value is ignored.
    /// </summary>
    public void cbPurchaseResult(int p_ResultJson)
    {
        switch ((eTotalShopType)p_ResultJson)
        {
            case eTotalShopType.RUBY:
                Utils.RemoveChild(m_gdRubyShopList.transform);
                SetRubyShop();
                break;
            case eTotalShopType.PACKAGE:
                Utils.RemoveChild(m_gdPackageShopList.transform);
                SetPackageShop();
                break;
        }
    }

    /// <summary>
    /// The local cost check runs before the loading indicator is shown, so a failed check shows
    /// only its message and sends nothing.
    /// </summary>
    private void RequestBuyGold(int iTblId)
    {
        if (CheckEnoughCost(iTblId) == false)
        {
            return;
        }

        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Exshop_RequestBuyGoldByCash(iTblId, CbRequestBuyGold);
    }

    /// <summary>
    /// The payload is cash, then gold, read in that order and written straight into the account
    /// info before the top bar refreshes.
    /// </summary>
    private void CbRequestBuyGold(int result, Nettention.Proud.ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        Networks.Log("CbRequestBuyGold: " + result);

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);

            return;
        }

        // Each Read advances the message, so the reads must follow the order the server wrote the
        // values.
        Nettention.Proud.Message pMsg = new Nettention.Proud.Message(packet);
        int iCash;
        pMsg.Read(out iCash);
        InfoMgr.PTR._kAccountInfo.iCash = iCash;
        int iGold;
        pMsg.Read(out iGold);
        InfoMgr.PTR._kAccountInfo.iGold = iGold;

        InfoMgr.PTR.UpdateTopbar();

        string msgCompleted = Localize.Get("msg_buy_completed");
        LobbyUIController.Inst.showMsgWithBtn(msgCompleted, null);
    }

    private void RequestBuyStamina(int iTblId)
    {
        if (CheckEnoughCost(iTblId) == false)
        {
            return;
        }

        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Exshop_RequestBuyStaminaByCash(iTblId, CbRequestBuyStamina);
    }

    /// <summary>
    /// The payload order is cash, play point, stamina, then the stamina recovery time that goes to
    /// the timer. Reading out of this order would assign values to the wrong fields.
    /// </summary>
    private void CbRequestBuyStamina(int result, Nettention.Proud.ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        Networks.Log("CbRequestBuyStamina: " + result);

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);

            return;
        }

        Nettention.Proud.Message pMsg = new Nettention.Proud.Message(packet);
        int iCash;
        pMsg.Read(out iCash);
        InfoMgr.PTR._kAccountInfo.iCash = iCash;

        int iPlayPoint;
        pMsg.Read(out iPlayPoint);
        InfoMgr.PTR._kAccountInfo.iPlayPoint = iPlayPoint;

        int iStamina;
        pMsg.Read(out iStamina);
        InfoMgr.PTR._kAccountInfo.iStamina = iStamina;

        int iStaminaRecoveryTime;
        pMsg.Read(out iStaminaRecoveryTime);
        Timer.PTR._iStaminaRecoveryTime = iStaminaRecoveryTime;

        InfoMgr.PTR.UpdateTopbar();

        string msgCompleted = Localize.Get("msg_buy_completed");
        LobbyUIController.Inst.showMsgWithBtn(msgCompleted, null);
    }

    /// <summary>
    /// Checks only the first non-zero cost, in the order play point, ruby, gold. For example,
    /// iPlaypoint 0 and iRuby 50 with 30 cash shows the not-enough-ruby message and returns false,
    /// and gold is never checked. A row whose three costs are all zero passes.
    /// </summary>
    private bool CheckEnoughCost(int iTblId)
    {
        TotalShopTbl pTbl = TotalShopTblMgr.PTR.Find(iTblId);

        if (pTbl.iPlaypoint > 0)
        {
            int pNeedPlayPoint = pTbl.iPlaypoint;
            int pHavingPlayPoint = InfoMgr.PTR._kAccountInfo.iPlayPoint;

            if (pHavingPlayPoint < pNeedPlayPoint)
            {
                string msgNotEnough = Localize.Get("msg_not_enough_PlayPoint");
                LobbyUIController.Inst.showMsgWithBtn(msgNotEnough, null);

                return false;
            }
        }
        else if (pTbl.iRuby > 0)
        {
            int pNeedRuby = pTbl.iRuby;
            int pHavingRuby = InfoMgr.PTR._kAccountInfo.iCash;

            if (pHavingRuby < pNeedRuby)
            {
                string msgNotEnough = Localize.Get("msg_not_enough_ruby");
                LobbyUIController.Inst.showMsgWithBtn(msgNotEnough, null);

                return false;
            }
        }
        else if (pTbl.iGold > 0)
        {
            int pNeedGold = pTbl.iGold;
            int pHavingGold = InfoMgr.PTR._kAccountInfo.iGold;

            if (pHavingGold < pNeedGold)
            {
                string msgNotEnough = Localize.Get("msg_not_enough_gold");
                LobbyUIController.Inst.showMsgWithBtn(msgNotEnough, null);

                return false;
            }
        }

        return true;
    }

    /// <summary>
    /// This is the only place m_pTotalShopTbl is set. Both multi-draw coroutines later read its
    /// draw rule to size their result arrays, so a row must pass through here before such a draw.
    /// The cost type is picked as play point first, then gold, else ruby, so a row with neither
    /// play point nor gold cost is shown as a ruby cost.
    /// </summary>
    private void ShowBuyCheckPopup(TotalShopTbl pTbl, System.Action<int> cb)
    {
        m_pTotalShopTbl = pTbl;

        int iIndex = pTbl.i_id;
        string name;
        StringMgr.PTR.GetTotalShop(pTbl.istring, out name);

        if (m_pTotalShopTbl.iPlaypoint > 0)
        {
            int iPlayPoint = pTbl.iPlaypoint;
            m_pBuyCheckPopup.ShowCostTypePlayPoint(iIndex, name, iPlayPoint, cb);
        }
        else if (m_pTotalShopTbl.iGold > 0)
        {
            int iGold = pTbl.iGold;
            m_pBuyCheckPopup.ShowCostTypeGold(iIndex, name, iGold, cb);
        }
        else
        {
            int iRuby = pTbl.iRuby;
            m_pBuyCheckPopup.ShowCostTypeRuby(iIndex, name, iRuby, cb);
        }
    }

    /// <summary>
    /// Dispatches on the button's object name; an unknown name only plays the click sound.
    /// </summary>
    private void OnClickButtons(GameObject btn)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
        switch (btn.name)
        {
            case "btnEquipmentTradeShop":
                LobbyUIController.Inst.OpenTradeShop(UIKey.TRADE_SHOP_EQUIPMENT);
                break;
            case "btnMercenaryTradeShop":
                LobbyUIController.Inst.OpenTradeShop(UIKey.TRADE_SHOP_MAHON);
                break;
            case "btnHelp":
                m_pSummonProbabilityPopup.Show();
                break;
        }
    }

    /// <summary>
    /// During the Gacha tutorial, a player who already owns any mercenary gets nothing. Otherwise
    /// one tutorial mercenary draw is requested and the normal checks are skipped. Outside the
    /// tutorial, mercenary capacity for the rule's draw count is checked first, then ruby, then the
    /// daily VIP limit.
    /// </summary>
    private void RequestMercenarySummon(int iTblId)
    {
        string msg = string.Empty;

        TotalShopTbl pTbl = TotalShopTblMgr.PTR.Find(iTblId);
        int iRubyCost = pTbl.iRuby;

        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Gacha)
        {
            int mCount = InfoMgr.PTR._lsMercenaryInfos.Count;
            if (mCount > 0)
            {
                return;
            }

            LobbyUIController.Inst.mLoading.show();

            NetworkMain.Instance.RequestTutorialDraw((int)eItemType.MERCENARY, 1, cbTutorialDraw);
            return;
        }

        DrawRulesTbl pDrawTbl = DrawRulesTblMgr.PTR.Find(pTbl.iDrawRulesTbl_Id);
        int iDrawCount = pDrawTbl.iDrawCount;
        // A false result stops the request without any message from this method.
        bool result = InfoMgr.PTR.CheckiAvailableMercenaryCount(iDrawCount);
        if (result == false)
        {
            return;
        }

        if (UIRootShopPanel.checkEnougnCash(iRubyCost) == false)
        {
            msg = Localize.Get("msg_not_enough_ruby");
            LobbyUIController.Inst.showMsg(msg, true, null);
            return;
        }

        // Only draw rule id 11 consults the daily VIP counter, which CbResultMercenarySummon
        // overwrites from each VIP reply. Every other rule skips this limit.
        if (pTbl.iDrawRulesTbl_Id == 11)
        {
            int iVip = InfoMgr.PTR._pDailyInfo.byVIPDrawMercenaryCnt;
            if (iVip != 0)
            {
                msg = Localize.Get("msg_daily_buy_count_limited");
                LobbyUIController.Inst.showMsgWithBtn(msg, null);
                return;
            }
        }

        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Shop_RequestDrawMercenary(pTbl.iDrawRulesTbl_Id, CbResultMercenarySummon);
    }

    /// <summary>
    /// Reads the tutorial reply in server order. First comes a leading int whose value is not used
    /// below, then a count byte that must be 1 and a data type that must be mercenary. Then come
    /// the MercenaryInfo and an item's server id, table id and count. Any mismatch returns early
    /// without advancing the tutorial step.
    /// </summary>
    private void cbTutorialDraw(int result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log("cbTutorialDraw result : " + result);

        LobbyUIController.Inst.mLoading.hide();

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        Nettention.Proud.Message msgPacket = new Nettention.Proud.Message(packet);
        int ladderCnt;
        Nettention.Proud.Marshaler.Read(msgPacket, out ladderCnt);
        byte iGachaCount;
        Nettention.Proud.Marshaler.Read(msgPacket, out iGachaCount);
        // dataType; 1 : item, 2 : merc
        if (iGachaCount != 1)
        {
            return;
        }

        int iDataType;
        Nettention.Proud.Marshaler.Read(msgPacket, out iDataType);
        if (iDataType != (int)eResult.DRAW_RESULT_MERCENARY)
        {
            return;
        }

        MercenaryInfo pMercenaryInfo;
        Epic.Marshaler.Read(msgPacket, out pMercenaryInfo);

        InfoMgr.PTR.AddMercenaryInfo(pMercenaryInfo);

        MercenaryTbl pMercTbl2 = MercenaryTblMgr.PTR.Find(pMercenaryInfo.iTableId);
        if (pMercTbl2 == null)
        {
            return;
        }

        SummonResult pSkillItem;
        pSkillItem = new SummonResult();
        pSkillItem.pMercTbl = pMercTbl2;
        // The mercenary view opens before the trailing item is read. The item is then added to
        // inventory and marked new, and only after that does the tutorial step advance.
        showGachaOneViewMercenary(1, pSkillItem);

        ItemInfo pItemInfo = new ItemInfo();
        Nettention.Proud.Marshaler.Read(msgPacket, out pItemInfo.iServerId);
        Nettention.Proud.Marshaler.Read(msgPacket, out pItemInfo.iTableID);
        Nettention.Proud.Marshaler.Read(msgPacket, out pItemInfo.iCount);
        InfoMgr.PTR.AddItemInfo(pItemInfo);
        InfoMgr.PTR.AddNewItemInfo(pItemInfo);

        TutorialMgr.PTR.TutorialNextStep();
    }

    /// <summary>
    /// Loads the single-mercenary popup as a sibling of this panel, at unit scale and local z of
    /// -100, and initializes it with the drawn mercenary's table row. _pGachaMercOneView keeps it
    /// so onBackPressed can detect it.
    /// </summary>
    private void showGachaOneViewMercenary(int iItemCnt, SummonResult pSummonResult)
    {
        GameObject goPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GachaMercOneViewPopup");
        _pGachaMercOneView = ObjectUtils.AddComponent<GachaMercOneViewPopup>(goPopup);
        goPopup.transform.parent = trf.parent;
        goPopup.transform.localScale = Vector3.one;
        Vector3 pos = Vector3.zero;
        pos.z = -100;
        goPopup.transform.localPosition = pos;

        _pGachaMercOneView.Init(pSummonResult.pMercTbl, null);
    }

    /// <summary>
    /// Uses the same placement as the mercenary view but shows a single item result. Its button
    /// callback refreshes the held-currency labels so they catch up with the draw.
    /// </summary>
    private void showGachaOneViewMahon(int itemCnt, SummonResult summonResult)
    {
        GameObject goPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GachaOneViewPopup");
        _pGachaOneView = ObjectUtils.AddComponent<GachaOneViewPopup>(goPopup);

        goPopup.transform.parent = trf.parent;
        goPopup.transform.localScale = Vector3.one;
        Vector3 pos = Vector3.zero;
        pos.z = -100;
        goPopup.transform.localPosition = pos;

        GameObject goIcon;
        string name;
        GetShowingInfo(summonResult, out goIcon, out name);

        ItemTbl pItemTbl = ItemTblMgr.PTR.Find(summonResult.pItemInfo.iTableID);
        _pGachaOneView.Init(goIcon, name, pItemTbl.iInfoGrade, (GameObject btn) =>
        {
            SetHavingPayment();
        });
    }

    /// <summary>
    /// The reply order is: the VIP flag, a remaining-count byte for VIP draws only, current cash,
    /// the resource item list, a draw-count byte, and then for each draw a type byte followed by
    /// its payload. Every read advances the message, so they must run in exactly this order.
    /// </summary>
    private void CbResultMercenarySummon(int result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log("CbResultMercenarySummon result : " + result);

        LobbyUIController.Inst.mLoading.hide();

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        Nettention.Proud.Message msgPacket = new Nettention.Proud.Message(packet);

        bool isVIP;
        msgPacket.Read(out isVIP);
        if(isVIP == true)
        {
            byte remainVIPCnt;
            msgPacket.Read(out remainVIPCnt);
            InfoMgr.PTR._pDailyInfo.byVIPDrawMercenaryCnt = remainVIPCnt;

            // The summon tab is recreated so its entries reflect the new remaining VIP count.
            Utils.RemoveChild(m_gdSummonShopList.transform);
            SetSummonShop();
        }

        int iCurrentCash;
        msgPacket.Read(out iCurrentCash);
        InfoMgr.PTR._kAccountInfo.iCash = iCurrentCash;

        // topbar update
        InfoMgr.PTR.UpdateTopbar();

        // 자원정보 update
        List<ItemInfo> lsResourceInfo = new List<ItemInfo>();
        // Resource entries only update inventory counts; their gained amounts are not kept.
        Epic.Marshaler.Read(msgPacket, out lsResourceInfo);

        if (lsResourceInfo.Count != 0)
        {
            int iAddAmount;
            for (int i = 0; i < lsResourceInfo.Count; ++i)
            {
                AddItemInfo(lsResourceInfo[i], out iAddAmount);
            }
        }

        List<SummonResult> summonResults = new List<SummonResult>();
        byte dataType = 0;
        int mercenaryFlag = 0;
        int count = 0;

        byte iDrawCount;
        msgPacket.Read(out iDrawCount);

        for (byte iCount = 0; iCount < iDrawCount; ++iCount)
        {
            // count ends equal to iDrawCount and is passed to the single-result views.
            ++count;

            SummonResult pSummonResult;
            pSummonResult = new SummonResult();

            msgPacket.Read(out dataType);
            pSummonResult.iDrawType = dataType;

            // An item result stores the item with its count replaced by the amount gained, as
            // computed in AddItemInfo.
            if (dataType == (int)eResult.DRAW_RESULT_ITEM)
            {
                MarshalerItemInfo(msgPacket, ref pSummonResult);
                summonResults.Add(pSummonResult);
            }
            else if (dataType == (int)eResult.DRAW_RESULT_MERCENARY)
            {
                msgPacket.Read(out mercenaryFlag);

                // With DRAW_RESULT_ITEM_ON, the reply carries a mercenary table id plus two item
                // records, and both records are applied to inventory. With DRAW_RESULT_ITEM_OFF,
                // it carries a full MercenaryInfo that is added to the roster. Any other flag adds
                // no result, so summonResults can be shorter than iDrawCount.
                if (mercenaryFlag == (int)eResult.DRAW_RESULT_ITEM_ON)
                {
                    int iMercTableId;
                    msgPacket.Read(out iMercTableId);
                    MercenaryTbl pMercenaryTable = MercenaryTblMgr.PTR.Find(iMercTableId);
                    pSummonResult.pMercTbl = pMercenaryTable;
                    summonResults.Add(pSummonResult);

                    ItemInfo pOverlapItem;
                    MarshalerItemInfo(msgPacket, out pOverlapItem);

                    ItemInfo pReceiveItem;
                    MarshalerItemInfo(msgPacket, out pReceiveItem);
                }
                else if (mercenaryFlag == (int)eResult.DRAW_RESULT_ITEM_OFF)
                {
                    MercenaryInfo pReceiveMercenaryInfo;
                    pSummonResult.pMercTbl = MarshalerMercenaryInfo(msgPacket, out pReceiveMercenaryInfo);
                    summonResults.Add(pSummonResult);
                }
            }
        }

        // Zero results show nothing. One or two results show only the first one in a single view,
        // and three or more go to the multi-result coroutine.
        if (summonResults.Count == 0)
        {
            return;
        }

        if (summonResults.Count <= 2)
        {
            if (summonResults[0].iDrawType == (int)eResult.DRAW_RESULT_ITEM)
            {
                showGachaOneViewMahon(count, summonResults[0]);
            }
            else if (summonResults[0].iDrawType == (int)eResult.DRAW_RESULT_MERCENARY)
            {
                showGachaOneViewMercenary(count, summonResults[0]);
            }
        }
        else
        {
            StartCoroutine(MercenarySummonAction(summonResults));
        }
    }

    /// <summary>
    /// Overload for draw results: it applies the received item to inventory, then stores a copy in
    /// the summon result whose count is the gain rather than the new total.
    /// </summary>
    private void MarshalerItemInfo(Nettention.Proud.Message cPacket, ref SummonResult pSummonResult)
    {
        ItemInfo pReceiveItemInfo;
        Epic.Marshaler.Read(cPacket, out pReceiveItemInfo);

        int iAddAmount;
        AddItemInfo(pReceiveItemInfo, out iAddAmount);

        pSummonResult.pItemInfo = new ItemInfo(pReceiveItemInfo);
        pSummonResult.pItemInfo.iCount = iAddAmount;
    }

    /// <summary>
    /// Overload for items that are only applied to inventory, such as the two item records in a
    /// mercenary result.
    /// </summary>
    private void MarshalerItemInfo(Nettention.Proud.Message cPacket, out ItemInfo pReceiveItemInfo)
    {
        Epic.Marshaler.Read(cPacket, out pReceiveItemInfo);

        int iAddAmount;
        AddItemInfo(pReceiveItemInfo, out iAddAmount);
    }

    /// <summary>
    /// Received counts are totals, so the gain is the difference from the held item with the same
    /// server id. For example, held 5 and received 8 gives iAddAmount 3, and the held count becomes
    /// 8. An unknown server id is added whole, so received 4 gives 4.
    /// </summary>
    private void AddItemInfo(ItemInfo pReceiveItemInfo, out int iAddAmount)
    {
        iAddAmount = 0;

        ItemInfo pItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(pReceiveItemInfo.iServerId);
        if (pItemInfo != null)
        {
            iAddAmount = pReceiveItemInfo.iCount - pItemInfo.iCount;
            pItemInfo.iCount = pReceiveItemInfo.iCount;
        }
        else
        {
            iAddAmount = pReceiveItemInfo.iCount;
            InfoMgr.PTR.AddItemInfo(pReceiveItemInfo);
        }
    }

    /// <summary>
    /// Reads a MercenaryInfo, adds it to the roster, and returns its table row for display.
    /// </summary>
    private MercenaryTbl MarshalerMercenaryInfo(Nettention.Proud.Message cPacket, out MercenaryInfo pReceiveMercInfo)
    {
        Epic.Marshaler.Read(cPacket, out pReceiveMercInfo);
        InfoMgr.PTR.AddMercenaryInfo(pReceiveMercInfo);

        MercenaryTbl pMercTbl = MercenaryTblMgr.PTR.Find(pReceiveMercInfo.iTableId);
        return pMercTbl;
    }

    /// <summary>
    /// Builds a display icon and name from a summon result. Both outputs start null and stay null
    /// if the needed reference is missing, which is logged. Item icons show the amount in a larger
    /// font, and mercenary icons allow tooltips.
    /// </summary>
    private void GetShowingInfo(SummonResult pSummonResult, out GameObject goIcon, out string name)
    {
        goIcon = null;
        name = null;

        if (pSummonResult.iDrawType == (int)eResult.DRAW_RESULT_ITEM)
        {
            ItemInfo pItemInfo = pSummonResult.pItemInfo;
            if (pItemInfo == null)
            {
                Debug.LogError("MercenarySummon: ItemInfo is null!");
                return;
            }

            ItemSlot pItemSlot = ItemSlot.GetObject(null, 1f);
            pItemSlot.SetSlotItem(pItemInfo);
            pItemSlot.SetDepth(10);
            pItemSlot.SetAmountFontSize(50);
            goIcon = pItemSlot.obj;

            StringMgr.PTR.GetItemStr(pItemInfo.iTableID, out name);
        }

        if (pSummonResult.iDrawType == (int)eResult.DRAW_RESULT_MERCENARY)
        {
            MercenaryTbl pMercTbl = pSummonResult.pMercTbl;
            if (pMercTbl == null)
            {
                Debug.LogError("MercenarySummon: MercenaryTbl is null!");
                return;
            }

            ItemSlot pItemSlot = ItemSlot.GetObject(null, 1f);
            pItemSlot.SetSlotMercenary(pMercTbl.i_id, 0, 1);
            pItemSlot.SetDepth(10);
            pItemSlot.SetPossibleShowTooltip(true);
            goIcon = pItemSlot.obj;

            StringMgr.PTR.GetMonsterStr(pMercTbl.i_id, 0, out name);
        }
    }

    /// <summary>
    /// Runs the multi-result animation, then replaces it with the result popup. The per-index
    /// callback fills each slot and records the indexes of mercenary results, which get the extra
    /// effect. The result arrays are sized from m_pTotalShopTbl's draw rule, so that field must
    /// name the row whose draw produced these results.
    /// </summary>
    private IEnumerator MercenarySummonAction(List<SummonResult> lsSummonResult)
    {
        List<SummonResult> listItems = new List<SummonResult>();
        _pGachaTenView = GachaTenViewPopup.GetObject(trf.parent);
        _pGachaTenView.IsShowing = true;
        List<int> lsNeedEffectIndex = new List<int>();

        // The yield waits for the whole animation to finish before the result popup is built.
        yield return StartCoroutine(_pGachaTenView.show(lsSummonResult.Count, (p, index) =>
        {
            if (lsSummonResult[index].iDrawType == (int)eResult.DRAW_RESULT_ITEM)
            {
                p.SetData(lsSummonResult[index].pItemInfo);
                listItems.Add(lsSummonResult[index]);
            }
            else if (lsSummonResult[index].iDrawType == (int)eResult.DRAW_RESULT_MERCENARY)
            {
                p.SetData(lsSummonResult[index].pMercTbl);
                listItems.Add(lsSummonResult[index]);

                lsNeedEffectIndex.Add(index);
            }
        }));

        // The animation view is destroyed before the result popup is loaded as a child of this
        // panel.
        Destroy(_pGachaTenView.obj);

        GameObject goPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GachaTenViewResultPopup");
        Utils.AddChild(obj, goPopup);
        _pGachaTenResultView = ObjectUtils.AddComponent<GachaTenViewResultPopup>(goPopup);

        DrawRulesTbl pDrawTbl = DrawRulesTblMgr.PTR.Find(m_pTotalShopTbl.iDrawRulesTbl_Id);
        int iDrawCount = pDrawTbl.iDrawCount;
        GameObject[] arIcons = new GameObject[iDrawCount];
        string[] arNames = new string[iDrawCount];
        int i = 0;
        // listItems gets one entry per result with a known draw type, in the same order, which is
        // how it lines up with lsSummonResult here.
        while(i < lsSummonResult.Count) 
        {
            GetShowingInfo(listItems[i], out arIcons[i], out arNames[i]);
            ++i;
        }

        // Every button on the result popup refreshes the held currencies. btnOneMore re-requests
        // the same mercenary draw rule when cash covers its iRubyCost, checking only cash before
        // sending.
        _pGachaTenResultView.Init(arIcons, iDrawCount, (GameObject btn) =>
        {
            SetHavingPayment();

            if (btn.name.Equals("btnOneMore"))
            {
                if (UIRootShopPanel.checkEnougnCash(pDrawTbl.iRubyCost))
                {
                    LobbyUIController.Inst.mLoading.show();
                    NetworkMain.Instance.Shop_RequestDrawMercenary(pDrawTbl.i_id, CbResultMercenarySummon);
                }
            }
        }, lsNeedEffectIndex);
    }

    /// <summary>
    /// Uses the same tutorial gate as the mercenary path, including a mercenary tutorial draw.
    /// Otherwise it checks ruby, then inventory space for the rule's draw count, then routes by
    /// draw rule id. The VIP single rules first require their daily counter to be zero, and a rule
    /// id outside these cases sends nothing.
    /// </summary>
    private void RequestEquipmentSummon(int iTblId)
    {
        string msg = string.Empty;
        TotalShopTbl pTbl = TotalShopTblMgr.PTR.Find(iTblId);

        int iRubyCost = pTbl.iRuby;

        DrawRulesTbl pDrawTbl = DrawRulesTblMgr.PTR.Find(pTbl.iDrawRulesTbl_Id);
        int iDrawCount = pDrawTbl.iDrawCount;

        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Gacha)
        {
            int mCount = InfoMgr.PTR._lsMercenaryInfos.Count;
            if (mCount > 0)
            {
                return;
            }

            LobbyUIController.Inst.mLoading.show();

            NetworkMain.Instance.RequestTutorialDraw((int)eItemType.MERCENARY, 1, cbTutorialDraw);
            return;
        }

        if (UIRootShopPanel.checkEnougnCash(iRubyCost) == false)
        {
            msg = Localize.Get("msg_not_enough_ruby");
            LobbyUIController.Inst.showMsg(msg, true, null);

            return;
        }

        bool result = InfoMgr.PTR.CheckiAvailableInventoryCount(iDrawCount);
        if (result == false)
        {
            return;
        }


        // The draw rule id, not the shop row id, chooses the branch and is what gets sent to the
        // server.
        int iTblId2 = pTbl.iDrawRulesTbl_Id;
        switch (iTblId2)
        {
            case (int)eSUMMON_SHOP_PICK_ID.DRAW_RULEID_HERO_ITEM_1:
            case (int)eSUMMON_SHOP_PICK_ID.DRAW_RULEID_HERO_ITEM_10:
                {
                    LobbyUIController.Inst.mLoading.show();
                    NetworkMain.Instance.Shop_RequestDrawHeroItem(iTblId2, CbResultEquipmentSummon);
                }
                break;
            case (int)eSUMMON_SHOP_PICK_ID.DRAW_RULEID_MERC_ITEM_1:
            case (int)eSUMMON_SHOP_PICK_ID.DRAW_RULEID_MERC_ITEM_10:
                {
                    LobbyUIController.Inst.mLoading.show();
                    NetworkMain.Instance.Shop_RequestDrawMercenaryItem(iTblId2, CbResultEquipmentSummon);
                }
                break;
            case (int)eSUMMON_SHOP_PICK_ID.DRAW_RULEID_HERO_ITEM_VIP_1:
                {
                    int iVip = InfoMgr.PTR._pDailyInfo.byVIPDrawHeroItemCnt;
                    if (iVip != 0)
                    {
                        msg = Localize.Get("msg_daily_buy_count_limited");
                        LobbyUIController.Inst.showMsgWithBtn(msg, null);
                        return;
                    }

                    LobbyUIController.Inst.mLoading.show();
                    NetworkMain.Instance.Shop_RequestDrawHeroItem(iTblId2, CbResultEquipmentSummon);
                }
                break;
            case (int)eSUMMON_SHOP_PICK_ID.DRAW_RULEID_MERC_ITEM_VIP_1:
                {
                    int iVip = InfoMgr.PTR._pDailyInfo.byVIPDrawMercItemCnt;
                    if (iVip != 0)
                    {
                        msg = Localize.Get("msg_daily_buy_count_limited");
                        LobbyUIController.Inst.showMsgWithBtn(msg, null);
                        return;
                    }

                    LobbyUIController.Inst.mLoading.show();
                    NetworkMain.Instance.Shop_RequestDrawMercenaryItem(iTblId2, CbResultEquipmentSummon);
                }
                break;
        }
    }

    /// <summary>
    /// Single equipment result view, placed like the other one-result popups. itemId is used as an
    /// item table id, and the button callback does nothing extra.
    /// </summary>
    private void ShowOnceEquipmentGacha(int itemId)
    {
        GameObject goPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GachaOneViewPopup");
        _pGachaOneView = ObjectUtils.AddComponent<GachaOneViewPopup>(goPopup);

        goPopup.transform.parent = trf.parent;
        goPopup.transform.localScale = Vector3.one;
        Vector3 pos = Vector3.zero;
        pos.z = -100;
        goPopup.transform.localPosition = pos;

        GameObject goIcon;   
        string name;
        GetShowingInfo(itemId, out goIcon, out name);

        ItemTbl pItemTbl = ItemTblMgr.PTR.Find(itemId);
        _pGachaOneView.Init(goIcon, name, pItemTbl.iInfoGrade, (GameObject btn) =>
        {
        });
    }

    /// <summary>
    /// The reply order is: the VIP flag, two remaining-count bytes for VIP draws (hero items first,
    /// then merc items), current cash, the resource list, then the drawn item list. An empty drawn
    /// list ends the method here with nothing shown.
    /// </summary>
    private void CbResultEquipmentSummon(int result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log("CbResultRequestEquipmentSummon result : " + result);

        LobbyUIController.Inst.mLoading.hide();

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        Nettention.Proud.Message msgPacket = new Nettention.Proud.Message(packet);

        bool isVIP;
        msgPacket.Read(out isVIP);
        if (isVIP == true)
        {
            byte byRemainVIPCnt;
            msgPacket.Read(out byRemainVIPCnt);
            InfoMgr.PTR._pDailyInfo.byVIPDrawHeroItemCnt = byRemainVIPCnt;
            msgPacket.Read(out byRemainVIPCnt);
            InfoMgr.PTR._pDailyInfo.byVIPDrawMercItemCnt = byRemainVIPCnt;

            Utils.RemoveChild(m_gdSummonShopList.transform);
            SetSummonShop();
        }

        int iCurrentCash;
        msgPacket.Read(out iCurrentCash);
        InfoMgr.PTR._kAccountInfo.iCash = iCurrentCash;

        // topbar update
        InfoMgr.PTR.UpdateTopbar();

        // 자원정보 update
        List<ItemInfo> lsResourceInfo = new List<ItemInfo>();
        Epic.Marshaler.Read(msgPacket, out lsResourceInfo);

        if (lsResourceInfo.Count != 0)
        {
            for (int i = 0; i < lsResourceInfo.Count; ++i)
            {
                ItemInfo pItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(lsResourceInfo[i].iServerId);
                if (pItemInfo == null)
                {                    
                    InfoMgr.PTR.AddItemInfo(lsResourceInfo[i]);
                }
                else
                {
                    pItemInfo.iCount = lsResourceInfo[i].iCount;
                }
                // The equipment token gain is computed against the amount cached by
                // SetHavingPayment. For example, cached 20 and a new total of 25 gives
                // m_iReceiveEquipmentToken 5.
                if (lsResourceInfo[i].iTableID == (int)eSpecialItemKind.SK_SiegeItem)
                {
                    m_iReceiveEquipmentToken = InfoMgr.PTR._pTradeShopCost.iEquipmentTokenAmount;
                    m_iReceiveEquipmentToken = lsResourceInfo[i].iCount - m_iReceiveEquipmentToken;
                }
            }
        }

        List<ItemInfo> lsItemInfos = new List<ItemInfo>();

        Epic.Marshaler.Read(msgPacket, out lsItemInfos);
        if (lsItemInfos.Count == 0)
        {
            return;
        }

        // New server ids are added and marked new as received. An existing item takes the new
        // total and is marked new, and its list entry becomes the gain for display: held 3 with a
        // new total of 5 leaves the entry with count 2.
        for (int i = 0; i < lsItemInfos.Count; ++i)
        {
            ItemInfo pItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(lsItemInfos[i].iServerId);  
            if(pItemInfo == null)
            {
                InfoMgr.PTR.AddItemInfo(lsItemInfos[i]);
                InfoMgr.PTR.AddNewItemInfo(lsItemInfos[i]);
            }
            else
            {
                int iBeforeCount = pItemInfo.iCount;

                pItemInfo.iCount = lsItemInfos[i].iCount;
                InfoMgr.PTR.AddNewItemInfo(pItemInfo);

                lsItemInfos[i].iCount -= iBeforeCount;
            }
        }

        // A single item shows the one-result view by table id; anything more runs the multi-result
        // coroutine.
        if (lsItemInfos.Count == 1)
        {
            ShowOnceEquipmentGacha(lsItemInfos[0].iTableID);
        }
        else
        {
            StartCoroutine(EquipmentSummonAction(lsItemInfos));
        }
    }

    /// <summary>
    /// Builds an icon and name from an item table id. The slot is set up with fixed extra
    /// arguments, and the name comes from the row's string id.
    /// </summary>
    private void GetShowingInfo(int itemTblId, out GameObject goIcon, out string itemName)
    {
        ItemSlot pItemSlot = ItemSlot.GetObject(null, 1f);
        pItemSlot.SetSlotItem(itemTblId, 1, 0, 1);
        pItemSlot.SetDepth(10);
        goIcon = pItemSlot.obj;

        ItemTbl pSummonResultItem = ItemTblMgr.PTR.Find(itemTblId);
       StringMgr.PTR.GetItemStr(pSummonResultItem.iString, out itemName);
    }

    /// <summary>
    /// Equipment counterpart of MercenarySummonAction. Every slot gets its ItemInfo with no
    /// extra-effect indexes, and the result arrays are again sized from m_pTotalShopTbl's draw
    /// rule.
    /// </summary>
    private IEnumerator EquipmentSummonAction(List<ItemInfo> lsItemInfos)
    {
        _pGachaTenView = GachaTenViewPopup.GetObject(trf.parent);
        _pGachaTenView.IsShowing = true;

        yield return StartCoroutine(_pGachaTenView.show(lsItemInfos.Count, (p, index) =>
        {
            p.SetData(lsItemInfos[index]);
        }));

        Destroy(_pGachaTenView.obj);

        GameObject goPopup = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GachaTenViewResultPopup");
        Utils.AddChild(obj, goPopup);
        _pGachaTenResultView = ObjectUtils.AddComponent<GachaTenViewResultPopup>(goPopup);

        DrawRulesTbl pDrawTbl = DrawRulesTblMgr.PTR.Find(m_pTotalShopTbl.iDrawRulesTbl_Id);
        int iDrawCount = pDrawTbl.iDrawCount;
        GameObject[] arIcons = new GameObject[iDrawCount];
        string[] arNames = new string[iDrawCount];
        int i = 0;
        while (i < lsItemInfos.Count)
        {
            GetShowingInfo(lsItemInfos[i].iTableID, out arIcons[i], out arNames[i]);
            ++i;
        }

        // btnOneMore requires room for 10 items and refreshes the currency labels. When cash
        // covers iRubyCost, it repeats the draw only for the 10-draw hero or merc item rules;
        // other rules send nothing. btnClose resets the recorded token gain.
        _pGachaTenResultView.Init(arIcons, iDrawCount, (GameObject btn) =>
        {           
            if (btn.name.Equals("btnOneMore"))
            {
                bool result = InfoMgr.PTR.CheckiAvailableInventoryCount(10);
                if (result == false)
                {
                    return;
                }

                SetHavingPayment();
                if (UIRootShopPanel.checkEnougnCash(pDrawTbl.iRubyCost))
                {
                    switch (pDrawTbl.i_id)
                    {
                        case (int)eSUMMON_SHOP_PICK_ID.DRAW_RULEID_HERO_ITEM_10:
                            {
                                LobbyUIController.Inst.mLoading.show();
                                NetworkMain.Instance.Shop_RequestDrawHeroItem(pDrawTbl.i_id, CbResultEquipmentSummon);
                            }
                            break;
                        case (int)eSUMMON_SHOP_PICK_ID.DRAW_RULEID_MERC_ITEM_10:
                            {
                                LobbyUIController.Inst.mLoading.show();
                                NetworkMain.Instance.Shop_RequestDrawMercenaryItem(pDrawTbl.i_id, CbResultEquipmentSummon);
                            }
                            break;
                    }
                }
            }
            else if (btn.name.Equals("btnClose"))
            {
                m_iReceiveEquipmentToken = 0;
            }
        }, null);
    }

    /// <summary>
    /// Sets the popup's active state directly rather than through its Show or Hide methods.
    /// </summary>
    public void SetActiveSummonProbabilityPopup(bool isActive)
    {
        ObjectUtils.SetActive(m_pSummonProbabilityPopup, isActive);
    }

    /// <summary>
    /// iDrawType holds the eResult draw type read from the reply, and GetShowingInfo and the
    /// multi-result callback branch on it. Because this is a struct, MarshalerItemInfo takes it by
    /// ref so the stored item reaches the caller's copy.
    /// </summary>
    private struct SummonResult
    {
        public int iDrawType;
        public ItemInfo pItemInfo; // 아이템 뽑기 경우
        public MercenaryTbl pMercTbl; // 용병 뽑기 경우
    }

    /// <summary>
    /// Last row passed to ShowBuyCheckPopup; both multi-result coroutines read its draw rule.
    /// </summary>
    private TotalShopTbl m_pTotalShopTbl;

    /// <summary>
    /// Popup references kept after opening so onBackPressed can test them; each is replaced when a
    /// new popup of that kind opens.
    /// </summary>
    private GachaMercOneViewPopup _pGachaMercOneView;
    private GachaOneViewPopup _pGachaOneView;
    private GachaTenViewPopup _pGachaTenView;
    private GachaTenViewResultPopup _pGachaTenResultView;
}
