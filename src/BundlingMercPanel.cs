/*
 * Lets the player pick up to nine mercenaries that are not on a team and sell them together. The
 * scrolling grid lists candidates, and tapping one toggles it in m_lsSelectedMercInfos. That list
 * drives both the numbered highlights in the grid and the bundle slots. SetGridForBundling
 * recomputes the server ids, total price and high-grade flag from the selection, and the sell
 * popup and request then read them. A successful sell replaces the shared mercenary list with the
 * server's copy and runs UpdateUI again, which clears the selection and rebuilds everything in
 * order.
 */
using UnityEngine;
using System.Collections.Generic;

public class BundlingMercPanel : UIBase.MainPanel
{
    #region Const Properties
    /// <summary>
    /// Caps the selection and also sizes m_arSlotForBundling, so the bundle always has exactly this
    /// many display slots.
    /// </summary>
    private const int MAX_COUNT = 9;
    /// <summary>
    /// A mercenary whose table info grade is at least this value sets m_bIsHighGrade, which is
    /// passed to the confirmation popup.
    /// </summary>
    private const int HIGH_GRADE = 3;
    #endregion

    #region Sibling Components
    private UIReuseScrollView m_svReuseScrollView = null;
    private UIReuseGrid m_gdReuseGrid = null;
    #endregion

    /// <summary>
    /// The mercenary tapped most recently. SetSelectedSlots compares against it to un-highlight the
    /// entry that was just released.
    /// </summary>
    [SerializeField]
    private MercenaryInfo m_pSelectedMercInfo = null;
    [SerializeField]
    private List<MercenaryInfo> m_lsSelectedMercInfos = new List<MercenaryInfo>();

    /// <summary>
    /// Filled in onCreate from the children of SelectedItems, in child order. Every slot starts
    /// hidden.
    /// </summary>
    private ItemSlot[] m_arSlotForBundling = new ItemSlot[MAX_COUNT];

    private UILabel m_lbSelectedCount = null;
    private UILabel m_lbCost = null;
    private UISprite m_spCost = null;
    private GameObject m_btnSellDim = null;

    /// <summary>
    /// Rebuilt from scratch in every SetGridForBundling call, so it always mirrors the current
    /// selection when the sell request is sent.
    /// </summary>
    private List<int> m_lsServerIdForBundling = new List<int>();
    private bool m_bIsHighGrade = false;
    private int m_iSellPrice = 0;

    protected override void onCreate()
    {
        base.onCreate();
        m_svReuseScrollView = Utils.GetGameObject(obj, "ReuseScrollView").GetComponent<UIReuseScrollView>();
        m_gdReuseGrid = Utils.GetGameObject(obj, "ReuseScrollView/ReuseGrid").GetComponent<UIReuseGrid>();

        Transform tfSelectedItems = Utils.GetGameObject(obj, "BundlingItem/SelectedItems").transform;
        int i = 0;
        // Each child under SelectedItems becomes one bundle slot at half scale, drawn at depth 10
        // so it sits above the panel.
        foreach(Transform tfItem in tfSelectedItems)
        {
            ItemSlot slot = ItemSlot.GetObject(tfItem, 0.5f);
            slot.SetDepth(10);
            m_arSlotForBundling[i] = slot;
            ObjectUtils.SetActive(slot, false);
            ++i;
        }

        m_lbSelectedCount = Utils.GetGameObject(obj, "BundlingItem/SelectedCount/lbValue").GetComponent<UILabel>();
        m_lbCost = Utils.GetGameObject(obj, "BundlingItem/SellingPrice/lbValue").GetComponent<UILabel>();
        m_spCost = Utils.GetGameObject(obj, "BundlingItem/SellingPrice/lbValue/spIcon").GetComponent<UISprite>();

        GameObject obbyTab = Utils.GetGameObject(base.gameObject, "Tabs");
        foreach (Transform child in obbyTab.transform)
        {
            UIEventListener.Get(child.gameObject).onClick = onClickTabs;
        }

        GameObject goBtnSell = Utils.GetGameObject(obj, "BundlingItem/btnSell");
        UIEventListener.Get(goBtnSell, UIEffectSound.NONE).onJJClick = OnClickButton;
        m_btnSellDim = Utils.GetGameObject(obj, "BundlingItem/btnSell/spDim");
    }

    public override void onTopRegistered(UIKey topPanel)
    {
        base.onTopRegistered(topPanel);

    }

    public override void onTopReleased(UIKey topPanel)
    {
        base.onTopReleased(topPanel);
        // Another panel now covers this one, so the pooled grid cells are emptied. show() refills
        // them.
        m_gdReuseGrid.ClearItem();
    }

    public override bool onBackPressed()
    {
        // Drops the selection before leaving, so reopening the panel does not carry over any
        // picks.
        Clear();
        LobbyUIController.Inst.setUI(UIKey.Merc, StackOption.ClearStack);
        return true;
    }

    public void show()
    {
        UpdateUI();
    }

    private void UpdateUI()
    {
        Clear();
        CollectingMercInfos();
        SetMercenarySlots();
        SetSelectedSlots();
        SetGridForBundling();
    }

    private void Clear()
    {
        m_gdReuseGrid.ClearItem();
        m_lsSelectedMercInfos.Clear();
        m_lsServerIdForBundling.Clear();
    }

    private void onClickTabs(GameObject btn)
    {
        switch (btn.name)
        {
            case "tabHero":
                LobbyUIController.Inst.setUI(UIKey.TEAMMANAGE, StackOption.HideBackStack);
                break;
            case "tabTransformer":
                LobbyUIController.Inst.setUI(UIKey.TRANSFORMERMANAGE, StackOption.HideBackStack);
                break;
            case "tabTeam":
                LobbyUIController.Inst.setUI(UIKey.Team, StackOption.HideBackStack);
                break;
            case "tabRebirth":
                LobbyUIController.Inst.setUI(UIKey.Rebirth, StackOption.HideBackStack);
                // The tutorial advances only when the player is in the Team tutorial group and
                // presses the rebirth tab. The other tabs only switch panels.
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
                break;
        }
    }

    private void CollectingMercInfos()
    {
        m_gdReuseGrid.ClearItem();
        List<MercenaryInfo> lsMercenaryInfos = InfoMgr.PTR._lsMercenaryInfos;
        // Sorts the shared InfoMgr list in place, so other readers of that list see it in grade
        // order too.
        lsMercenaryInfos.Sort(DescendingSortByGrade);

        for (int i = 0; i < lsMercenaryInfos.Count; ++i)
        {
            int iMercServerID = lsMercenaryInfos[i].iServerId;
            bool bIsInTeamMerc = InfoMgr.PTR.CheckTeamMercenary(iMercServerID);
            // Team members are skipped, so they can never be picked for selling.
            if (bIsInTeamMerc)
                continue;

            ItemCellData pCellData = new ItemCellData();
            // Index is the position in the full sorted list, team members included. The indexes of
            // the added cells can therefore have gaps.
            pCellData.Index = i;
            pCellData.m_pMercenaryInfo = lsMercenaryInfos[i];
            m_gdReuseGrid.AddItem(pCellData);
        }
        m_gdReuseGrid.UpdateAllCellData();
    }

    private void SetMercenarySlots()
    {
        // Runs over the reusable cell objects, not over the data. Each call sets scale and
        // position and rebinds the click handler.
        for (int i = 0, iCellSize = m_gdReuseGrid.CellListData.Length; i < iCellSize; ++i)
        {
            ItemSlot slot = m_gdReuseGrid.CellListData[i] as ItemSlot;
            slot.SetSlotScale(0.7f);
            slot.SetReuseSlotPosition();
            // The drag component is added only once, so repeated UpdateUI calls do not stack
            // copies on the same cell.
            if (slot.gameObject.GetComponent<UIReuseDragScrollView>() == null)
                slot.gameObject.AddComponent<UIReuseDragScrollView>();
            UIEventListener.Get(slot.gameObject, UIEffectSound.NONE).onJJClick = OnClickMercSlot;
        }
    }

    private void OnClickMercSlot(GameObject go, UIEffectSound sound)
    {
        onJJSoundPlay(sound);
        ItemSlot pItemSlot = go.GetComponent<ItemSlot>();
        m_pSelectedMercInfo = pItemSlot.GetMercenaryInfo();
        int iMercServerID = m_pSelectedMercInfo.iServerId;
        bool bIsRelease = false;
        // If the tapped mercenary is already in the selection, the tap means release.
        for(int i = 0, iCount = m_lsSelectedMercInfos.Count; i < iCount; ++i)
        {
            int iServerID = m_lsSelectedMercInfos[i].iServerId;
            if (iMercServerID != iServerID)
                continue;
            bIsRelease = true;
            break;
        }

        if(bIsRelease)
        {
            RemoveSelectedMercInfoList(iMercServerID);
        }
        else
        {
            int iSelectedCount = m_lsSelectedMercInfos.Count;
            // When nine are already selected, a new pick is ignored and nothing on screen changes.
            if (iSelectedCount >= MAX_COUNT)
            {
                return;
            }
            AddSelectedMercInfoList(iMercServerID);
        }

        // Sorting after every change keeps the bundle slots in grade order, not in the order they
        // were tapped.
        m_lsSelectedMercInfos.Sort(DescendingSortByGrade);

        SetSelectedSlots(bIsRelease);
        SetGridForBundling();
    }

    /// <summary>
    /// Pick-up numbers come from ++iPickUp in the order the cells appear in the grid, not in
    /// selection order. For example, with selected cells in grid positions 2 and 5, they show 1 and
    /// 2.
    /// </summary>
    private void SetSelectedSlots(bool bIsRelease = false)
    {
        int iMercenarySize = m_gdReuseGrid.CellListData.Length;
        int iSelectedCount = m_lsSelectedMercInfos.Count;
        int iPickUp = 0;
        for (int i = 0; i < iMercenarySize; ++i)
        {
            ItemSlot slot = m_gdReuseGrid.CellListData[i] as ItemSlot;
            if (slot == null)
                continue;
            MercenaryInfo mercInfo = slot.GetMercenaryInfo();
            if (mercInfo == null)
                continue;
            // The released mercenary is no longer in the list, so its highlight must be turned off
            // here. The inner loop would never reach it.
            if (mercInfo.iServerId == m_pSelectedMercInfo.iServerId && bIsRelease)
            {
                slot.SetSelected(false);
                continue;
            }
            for (int j = 0; j < iSelectedCount; ++j)
            {
                MercenaryInfo pSelectedMercInfo = m_lsSelectedMercInfos[j];
                if (mercInfo.iServerId != pSelectedMercInfo.iServerId)
                    continue;
                slot.SetSelected(true, ++iPickUp);
                break;
            }
        }
    }

    private void AddSelectedMercInfoList(int iMercServerID)
    {
        // Stores the InfoMgr entry looked up by server id, not the instance held by the grid cell.
        MercenaryInfo pMercInfo = InfoMgr.PTR.GetMercenaryInfo(iMercServerID);
        m_lsSelectedMercInfos.Add(pMercInfo);
    }

    private void RemoveSelectedMercInfoList(int iMercServerID)
    {
        // Removes only the first match and stops, so one tap releases one entry.
        for (int i = 0; i < m_lsSelectedMercInfos.Count; ++i)
        {
            int iServerID = m_lsSelectedMercInfos[i].iServerId;
            if (iMercServerID != iServerID)
                continue;
            m_lsSelectedMercInfos.RemoveAt(i);
            break;
        }
    }

    private int DescendingSort(int iValueA, int iValueB)
    {
        // Swapping the operands reverses the order. For example, DescendingSort(5, 3) returns
        // 3.CompareTo(5) = -1, so the larger value sorts first.
        int iResult = iValueB.CompareTo(iValueA);
        return iResult;
    }

    private int DescendingSortByGrade(MercenaryInfo pValueA, MercenaryInfo pValueB)
    {
        //	1. 등급 내림차순 → 2. 레벨 내림차순 → 3. 강화레벨 내림차순 → 4. 테이블아이디 내림차순 → 5. 서버아이디 내림차순
        int iResult = DescendingSort(pValueA.iGrade, pValueB.iGrade);
        // Each later key is used only when all earlier keys tie. Server id is the last key, so two
        // mercenaries with different server ids never compare as equal.
        if(iResult == 0)
        {
            iResult = DescendingSort(pValueA.iLv, pValueB.iLv);
            if (iResult == 0)
            {
                iResult = DescendingSort(pValueA.iEnchantLv, pValueB.iEnchantLv);
                if (iResult == 0)
                {
                    iResult = DescendingSort(pValueA.iTableId, pValueB.iTableId);

                    if (iResult == 0)
                    {
                        iResult = DescendingSort(pValueA.iServerId, pValueB.iServerId);
                    }
                }
            }
        }

        return iResult;
    }

    private void SetGridForBundling()
    {
        int iGridSize = m_arSlotForBundling.Length;
        int iSelectedCount = m_lsSelectedMercInfos.Count;
        int iSold = 0;

        m_bIsHighGrade = false;
        m_lsServerIdForBundling.Clear();

        for(int i = 0; i < iGridSize; ++i)
        {
            ItemSlot slot = m_arSlotForBundling[i];
            // Slots past the selection are cleared and hidden. For example, with 3 selected, slots
            // 0 to 2 are filled and slots 3 to 8 are hidden.
            if(i >= iSelectedCount)
            {
                slot.ClearAll();
                ObjectUtils.SetActive(slot, false);
                continue;
            }
            MercenaryInfo pMercInfo = m_lsSelectedMercInfos[i];
            slot.SetSlotMercenary(pMercInfo);
            // Price and grade come from the mercenary table row, not from the MercenaryInfo. Each
            // selected mercenary adds its table iSell_price to iSold.
            MercenaryTbl pMercTbl = MercenaryTblMgr.PTR.Find(pMercInfo.iTableId);
            iSold += pMercTbl.iSell_price;
            m_lsServerIdForBundling.Add(pMercInfo.iServerId);
            if(pMercTbl.iinfo_grade >= HIGH_GRADE)
            {
                m_bIsHighGrade = true;
            }
            ObjectUtils.SetActive(slot, true);
        }
        // With 3 picks the label shows "3/9".
        m_lbSelectedCount.text = string.Format("{0:0}/{1:0}", iSelectedCount, MAX_COUNT);
        m_lbCost.text = string.Format("{0:0}", iSold);
        m_iSellPrice = iSold;

        // The label's text width changes with the price, so the currency icon is moved to stay
        // next to the text.
        Vector3 pos = ObjectUtils.GetTextForwardPositionAnchorRight(m_spCost, m_lbCost);
        m_spCost.transform.localPosition = pos;

        // The dim overlay on the sell button shows only while nothing is selected.
        if (iSelectedCount > 0)
        {
            ObjectUtils.SetActive(m_btnSellDim, false);
        }
        else
        {
            ObjectUtils.SetActive(m_btnSellDim, true);
        }
    }

    private void RequestMercenarySell()
    {
        LobbyUIController.Inst.mLoading.show();
        // Sends the ids gathered by the last SetGridForBundling. The loading indicator stays up
        // until CbRequestMercenarySell hides it.
        NetworkMain.Instance.Character_RequestMercenarySell(m_lsServerIdForBundling, CbRequestMercenarySell);
    }

    private void CbRequestMercenarySell(int result, Nettention.Proud.ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        Networks.Log("CbRequestMercenarySell result : " + (eSE_TYPE)result);

        // On failure, the result enum's name is used as the localization key. The selection and
        // grid stay as they were.
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string strMsg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strMsg);
            return;
        }

        Nettention.Proud.Message req = new Nettention.Proud.Message(packet);

        // Fields are read in packet order, gold first and then the mercenary list. Reading them in
        // a different order would misread the packet.
        int iGold;
        req.Read(out iGold);

        InfoMgr.PTR._kAccountInfo.iGold = iGold;
        InfoMgr.PTR.UpdateTopbar();

        List<MercenaryInfo> lsMercInfo;
        Epic.Marshaler.Read(req, out lsMercInfo);

        // The local list is replaced entirely by the server's list, so sold mercenaries disappear.
        // UpdateUI then clears the selection and rebuilds the grid from it.
        InfoMgr.PTR._lsMercenaryInfos.Clear();
        InfoMgr.PTR._lsMercenaryInfos.AddRange(lsMercInfo);

        UpdateUI();
    }

    private void OnClickButton(GameObject go, UIEffectSound sound)
    {
        onJJSoundPlay(sound);
        CheckSellingPopup.ePopupType ePopupType = CheckSellingPopup.ePopupType.MERCENARY;
        // Selling happens only when the popup invokes RequestMercenarySell. The popup gets the
        // price and high-grade flag that SetGridForBundling computed last.
        LobbyUIController.Inst.ShowCheckSellingPopup(ePopupType, m_iSellPrice, RequestMercenarySell, m_bIsHighGrade);
    }
}
