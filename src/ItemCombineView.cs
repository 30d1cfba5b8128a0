/*
 * Lets the player pick five equipment items of the same character and grade and send them to the
 * server to be combined into one reward item. SetItemSvrId starts the flow: it records the chosen
 * item and its table row, builds five material slots in a circle with the chosen item in the
 * first, fills the scrollable candidate list, and then auto-fills the other slots. Selection state
 * lives only in the Bundle list, where a slot counts as filled when its info is non-null; the
 * candidate filter, the counts and the button dimming all read it. The combine request sends the
 * five server ids, and its reply updates the item store, plays tweens on the reward, rebuilds the
 * slots and runs the back action and close callback.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Nettention.Proud;

public class ItemCombineView : UIRootInvenPanel.InvenChildPanel
{
    #region class variance
    /// <summary>
    /// Pairs one material slot's icon with the item it holds; a null info marks the slot empty,
    /// which _FindEmptySlot, _GetSelectItemCnt and _IsSelectedItem rely on.
    /// </summary>
    class Bundle
    {
        public ItemInfo info;
        public MercEnchantMaterials icon;

        public Bundle(ItemInfo info, MercEnchantMaterials icon)
        {
            this.info = info;
            this.icon = icon;
        }
        public void clear()
        {
            info = null;
            icon.reset();
        }
        public void setItem(ItemInfo info)
        {
            this.info = info;
            if (icon != null)
                icon.setItem(info, 0);
        }
        public void SetDim(bool isActive)
        {
            if (icon != null)
                icon.SetActiveDimIcon(isActive);
        }
    }

    const int NEED_ITEM_CNT = 5;                // 합성에 필요한 재료 개수
    const int COMBINE_PRICE = 5000;

    private Transform _tfResultItemSlotPivot = null;
    private ItemSlot _resultItemSlot = null;
    private Transform trfMaterialRoot = null;       // 합성 재료가 위치하는 곳
    private GameObject btnCombine;
    private GameObject btnCombineDim;
    private EpicRecycledScrollView mScrollView = null;
    private GameObject m_goActionLight;         // 아이템 합성 시 발생하는 빛 오브젝트
    /// <summary>
    /// The five slots in placement order; index 0 starts with the chosen item, and the combine
    /// request sends the ids in this order.
    /// </summary>
    private List<Bundle> lstMaterialIcon = new List<Bundle>();
    /// <summary>
    /// Candidates shown in the scroll view, rebuilt by _CollectMaterialList; it is not recollected
    /// on each click, so a row can point at an item already in a slot.
    /// </summary>
    private List<ItemInfo> lstShowingMaterials = new List<ItemInfo>();
    private GameObject _goListSlot;
    private GameObject _goEnchantMaterial;
    /// <summary>
    /// Grade of the chosen item; only candidates of exactly this grade are listed.
    /// </summary>
    private int iTargetQuality;
    private ItemInfo _pSelectedItemInfo;        // 강화시키고자 선택한 장비
    private ItemTbl _pSelectedItemTbl;          // 강화시키고자 선택한 장비 테이블 정보

    private UILabel _lbCombineCost;             // 합성 비용 라벨
    private UISprite _spGoldIcon;               // 합성 비용의 골드 아이콘
    #endregion

    #region system
    /// <summary>
    /// Looks up child objects by path and keeps the list row and slot icon objects as templates to
    /// clone later; clicks on btnCombine, btnAuto and spFadeBg all go to onClickEvent, which tells
    /// them apart by object name.
    /// </summary>
    protected override void onCreate()
    {
        base.onCreate();

        _goListSlot = Utils.GetGameObject(obj, "ScrollView/Child/ItemCombineSlot");
        _goEnchantMaterial = Utils.GetGameObject(obj, "ScrollView/Child/MercEhchantMaterials");

        _tfResultItemSlotPivot = Utils.GetGameObject(obj, "UseItems/ItemSlotPivot").transform;
        _resultItemSlot = ItemSlot.GetObject(_tfResultItemSlotPivot, 0.7f);
        trfMaterialRoot = ObjectUtils.GetChild(obj, "UseItems/MaterialRoot");

        btnCombine = Utils.GetGameObject(obj, "btnCombine");
        UIEventListener.Get(btnCombine).onClick = onClickEvent;
        btnCombineDim = Utils.GetGameObject(btnCombine, "spDim");

        mScrollView = obj.GetComponentInChildren<EpicRecycledScrollView>();
        int depth = obj.GetComponent<UIPanel>().depth;
        // The scroll view's panel sits one depth above this panel so the list draws over it;
        // setDepth keeps the same offset.
        mScrollView.setPanelDepth(depth + 1);

        GameObject autoSetBtn = Utils.GetGameObject(obj, "btnAuto");
        UIEventListener.Get(autoSetBtn).onClick = onClickEvent;

        GameObject goTouchEvnt = Utils.GetGameObject(obj, "Base/spFadeBg");
        UIEventListener.Get(goTouchEvnt).onClick = onClickEvent;

        m_goActionLight = Utils.GetGameObject(obj, "spActionLight");

        _lbCombineCost = Utils.GetGameObject(obj, "lbPrice").GetComponent<UILabel>();
        _spGoldIcon = Utils.GetGameObject(obj, "lbPrice/spCoinIcon").GetComponent<UISprite>();
    }

    System.Action _cbOnClose;
    /// <summary>
    /// The callback runs once when the panel is popped and is then cleared; the background tap and
    /// the end of the combine animation also call it directly.
    /// </summary>
    public void SetCloseCb(System.Action cb)
    {
        _cbOnClose = cb;
    }

    public override void setDepth(int depth)
    {
        base.setDepth(depth);

        if (mScrollView != null)
            mScrollView.setPanelDepth(depth + 1);
    }

    /// <summary>
    /// Drops the slot bundles and destroys their icon objects, so SetItemSvrId must run again
    /// before the panel is used.
    /// </summary>
    public override void onPopStack(UIRootInvenPanel.InvenUIKey topPanel)
    {
        base.onPopStack(topPanel);

        lstMaterialIcon.Clear();
        ObjectUtils.ClearChilds(trfMaterialRoot);

        if (_cbOnClose != null)
        {
            _cbOnClose.Invoke();
            _cbOnClose = null;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
    }

    /// <summary>
    /// Order matters: _SetMaterials puts the chosen item into slot 0 before _UpdateUI collects
    /// candidates, so the chosen item is left out of the list, and _AutoSetting then needs that
    /// list to fill slots 1 to 4.
    /// </summary>
    public void SetItemSvrId(int serverId)
    {
        _pSelectedItemInfo = InfoMgr.PTR.GetItemInfoFromServerId(serverId);
        _pSelectedItemTbl = ItemTblMgr.PTR.Find(_pSelectedItemInfo.iTableID);

        iTargetQuality = _pSelectedItemTbl.iInfoGrade;

        _SetMaterials(serverId);
        _UpdateUI();
        _AutoSetting();
    }

    private void _UpdateUI()
    {
        _CollectMaterialList();

        if (!_goListSlot.activeSelf)
            _goListSlot.SetActive(true);    // ItemCombineSlot 사이즈가 설정되는 문제로, 기동 시 활성화

        // Builds one row per candidate; _cbOnMakeItems fills each row and _cbOnClickItems handles
        // taps, both using the row index into lstShowingMaterials.
        mScrollView.make(_goListSlot, lstShowingMaterials.Count, _cbOnMakeItems, _cbOnClickItems);

        if (_goListSlot.activeSelf)
            _goListSlot.SetActive(false);

        // Runs CheckCanCombine, which also refreshes the price label.
        _UpdateBtnState();
    }
    
    private void _cbOnMakeItems(ListEventHandler listItem, int idx)
    {
        int iItemSvrId = lstShowingMaterials[idx].iServerId;
        ItemCombineSlot slot = listItem.GetComponent<ItemCombineSlot>();
        slot.setData(iItemSvrId);
        slot.selected = _IsSelectedItem(iItemSvrId);
    }

    /// <summary>
    /// Toggles a row. If its server id is already in a slot, that slot is cleared and the row
    /// unmarked. Otherwise the item goes into the first empty slot, unless all five are filled. Any
    /// result icon from an earlier combine is hidden first.
    /// </summary>
    private void _cbOnClickItems(GameObject listItem, int idx)
    {
        if (_resultItemSlot.gameObject.activeSelf)
            _resultItemSlot.gameObject.SetActive(false);

        ItemInfo item = lstShowingMaterials[idx];
        foreach (Bundle info in lstMaterialIcon)
        {
            if (info.info == null)
                continue;

            if (item.iServerId == info.info.iServerId)
            {
                info.clear();

                listItem.GetComponent<ItemCombineSlot>().selected = false;

                _UpdateBtnState();

                Debug.Log("already selected. check disabled");
                return;
            }
        }

        if (_GetSelectItemCnt() == NEED_ITEM_CNT)
        {
            Debug.Log("selected item cnt is full");
            return;
        }

        Bundle emptyData = _FindEmptySlot();

        if (emptyData != null)
        {
            emptyData.setItem(item);
            listItem.GetComponent<ItemCombineSlot>().selected = true;
            _UpdateBtnState();
        }

        // The dim state follows the enchant level of the chosen item, not of the clicked material.
        bool enchantCheck = CheckEnoughEnchant();

        if (!enchantCheck)
            emptyData.SetDim(true);
        else
            emptyData.SetDim(false);
    }

    /// <summary>
    /// Walks the candidates in list order, skipping those already in a slot, until five slots are
    /// filled. For example, with the chosen item in slot 0 and seven candidates, the first four go
    /// into slots 1 to 4. The redraw marks the chosen rows.
    /// </summary>
    private void _AutoSetting()
    {
        ObjectUtils.SetActive(_resultItemSlot, false);

        bool enchantCheck = CheckEnoughEnchant();
            
        foreach (ItemInfo item in lstShowingMaterials)
        {
            if (_GetSelectItemCnt() == NEED_ITEM_CNT)
                break;

            if (_IsSelectedItem(item.iServerId))
                continue;

            Bundle emptyData = _FindEmptySlot();
            if(emptyData!=null)
            emptyData.setItem(item);

            if (!enchantCheck)
                emptyData.SetDim(true);
            else
                emptyData.SetDim(false);
        }

        _UpdateBtnState();
        mScrollView.redraw();
    }

    /// <summary>
    /// Returns the first slot in placement order with no item, or null when all five are filled.
    /// </summary>
    private Bundle _FindEmptySlot()
    {
        foreach (Bundle info in lstMaterialIcon)
        {
            if (info.info == null)
                return info;
        }

        return null;
    }

    /// <summary>
    /// A linear scan over the slots, comparing server ids and skipping empty slots.
    /// </summary>
    private bool _IsSelectedItem(int serverId)
    {
        foreach (Bundle info in lstMaterialIcon)
        {
            if (info.info == null)
                continue;

            if (info.info.iServerId == serverId)
                return true;
        }

        return false;
    }

    private int _GetSelectItemCnt()
    {
        int cnt = 0;
        foreach (Bundle info in lstMaterialIcon)
        {
            if (info.info != null)
                ++cnt;
        }

        return cnt;
    }

    /// <summary>
    /// The dim overlay shows while combining is not allowed; onClickEvent checks CheckCanCombine
    /// again before sending.
    /// </summary>
    private void _UpdateBtnState()
    {
        if (CheckCanCombine() == true)
        {            
            ObjectUtils.SetActive(btnCombineDim, false);
        }
        else
        {
            ObjectUtils.SetActive(btnCombineDim, true);
        }
    }
    #endregion

    #region combine logic
    /// <summary>
    /// Rebuilds the list from every owned item. An item is kept only if it has a table row, is not
    /// equipped, is not already in a slot, has the same iuse_character and grade as the chosen
    /// item, and is not in one of the six excluded categories.
    /// </summary>
    void _CollectMaterialList()
    {
        lstShowingMaterials.Clear();

        lstShowingMaterials = InfoMgr.PTR._lsItemInfos.Where(item =>
        {
            ItemTbl tbl = ItemTblMgr.PTR.Find(item.iTableID);

            if (tbl == null)
                return false;

            if (item.isEquipped())
                return false;   // 장착 중인 장비는 승화 재료에서 제외

            if (_IsSelectedItem(item.iServerId))
                return false;

            if (tbl.iuse_character != _pSelectedItemTbl.iuse_character)
                return false;

            if (iTargetQuality != tbl.iInfoGrade)
                return false;

            ItemCategory category = (ItemCategory)tbl.iinfo_category;
            if (category == ItemCategory.WING ||
                category == ItemCategory.ACCESSORY ||
                category == ItemCategory.JEWEL1 ||
                category == ItemCategory.JEWEL2 ||
                category == ItemCategory.MATERIAL ||
                category == ItemCategory.ETC)
                return false;   // 해당 카테고리 아이템은 합성 재료에서 제외

            return true;
        }).ToList();
    }

    /// <summary>
    /// Overload taking a long id, with the same scan as the int version.
    /// </summary>
    private bool _IsSelectedItem(long serverId)
    {
        foreach (Bundle info in lstMaterialIcon)
        {
            if (info.info == null)
                continue;

            if (info.info.iServerId == serverId)
                return true;
        }

        return false;
    }

    /// <summary>
    /// Destroys and recreates the five slot icons on a circle of radius 160, starting at the top
    /// and stepping 72 degrees. For example, i=0 gives 90° and (0,160), and i=1 gives 162° and
    /// about (-152,49). Slot 0 gets the item with victimSvrId; when no item is found, as with -1
    /// after a combine, it stays empty.
    /// </summary>
    private void _SetMaterials(int victimSvrId)
    {
        ObjectUtils.ClearChilds(trfMaterialRoot);
        lstMaterialIcon.Clear();

        bool enchantCheck = CheckEnoughEnchant();
        // 동그란 마법진 모양으로 재료 슬롯을 배치한다

        int radius = 160;
        int degPerSlot = 72;    // 72도씩 5개 배치
        for (int i = 0 ; i < NEED_ITEM_CNT ; ++i)
        {
            float rad = ((degPerSlot * i) + 90) * Mathf.Deg2Rad;

            Vector3 pivotPos = Vector3.zero;
            pivotPos.x = radius * Mathf.Cos(rad);
            pivotPos.y = radius * Mathf.Sin(rad);

            // The template is active only while it is being cloned and is hidden again right
            // after.
            if (!_goEnchantMaterial.activeSelf)
                _goEnchantMaterial.SetActive(true);

            MercEnchantMaterials goUI = ObjectUtils.CreateObject<MercEnchantMaterials>(_goEnchantMaterial, trfMaterialRoot, pivotPos);

            goUI.transform.localScale = Vector3.one;

            if (_goEnchantMaterial.activeSelf)
                _goEnchantMaterial.SetActive(false);

            goUI.name = "item" + i;
            // A tap on a slot icon is routed to onClickMaterials on this panel's object.
            goUI.AddComponent<TouchEventHandler>().SetClick(obj, "onClickMaterials");

            Bundle info = new Bundle(null, goUI);
            lstMaterialIcon.Add(info);

            if (i == 0)
            {
                // 처음에는 선택한 장비를 채워준다
                ItemInfo victimInfo = InfoMgr.PTR.GetItemInfoFromServerId(victimSvrId);
                if (victimInfo != null)
                    info.setItem(victimInfo);
                else
                    info.clear();

                if (!enchantCheck)
                    info.SetDim(true);
                else
                    info.SetDim(false);
            }
            else
            {
                info.clear();
            }
        }
    }
    #endregion

    #region combine action
    public override void onClickEvent(GameObject btn)
    {
        base.onClickEvent(btn);

        switch (btn.name)
        {
            case "btnAuto":
                _AutoSetting();
                break;

            case "btnCombine":
                // CheckCanCombine guarantees all five slots are filled, so each info read below is
                // non-null; the loading indicator stays up until _CbCombine hides it.
                if (CheckCanCombine())
                {
                    LobbyUIController.Inst.mLoading.show();

                    NetworkMain.Instance.Item_RequestItemCompound(
                        lstMaterialIcon[0].info.iServerId
                        , lstMaterialIcon[1].info.iServerId
                        , lstMaterialIcon[2].info.iServerId
                        , lstMaterialIcon[3].info.iServerId
                        , lstMaterialIcon[4].info.iServerId
                        , _CbCombine);
                }
                break;

            case "spFadeBg":
                LobbyUIController.Inst.onBackPressed();
                _cbOnClose();
                break;
        }
    }

    /// <summary>
    /// A non-zero result is cast to eSE_TYPE, and its name is used as the localization key for the
    /// error message; the slots stay as they were. On success the reply is read as the reward item,
    /// which is added to the store, and every slot item, the chosen item included, is removed by
    /// server id.
    /// </summary>
    private void _CbCombine(int result, ByteArray packet)
    {
        Networks.Log("_CbCombine result : " + result);

        LobbyUIController.Inst.mLoading.hide();

        if (result != 0)
        {
            string strErrMsg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strErrMsg, null);

            return;
        }            

        Message msg = new Message(packet);
        ItemInfo rewardItem;
        Epic.Marshaler.Read(msg, out rewardItem);

        InfoMgr.PTR.AddItemInfo(rewardItem);

        foreach (Bundle info in lstMaterialIcon)
        {
            if (info == null)
                continue;

            InfoMgr.PTR.RemoveItemInfoFromServerId(info.info.iServerId);
        }

        _resultItemSlot.SetSlotItem(rewardItem);
        _resultItemSlot.SetDepth(10);
        _resultItemSlot.gameObject.SetActive(true);

        // Started by method name with the result icon's object as its argument.
        StartCoroutine("_CombineReactionCoroutine", _resultItemSlot.gameObject);
    }

    /// <summary>
    /// The result icon shrinks from 10x to 1x and fades in over 0.3s. The light fades out and grows
    /// to 10x over 0.5s after a 0.6s delay, with its values set one frame after its tween
    /// components are added.
    /// </summary>
    private IEnumerator _CombineReactionCoroutine(GameObject goResultIcon)
    {
        TweenScale ts = goResultIcon.AddComponent<TweenScale>();
        ts.from = new Vector3(10f, 10f, 10f);
        ts.to = new Vector3(1f, 1f, 1f);
        ts.duration = 0.3f;

        TweenAlpha ta = goResultIcon.AddComponent<TweenAlpha>();
        ta.from = 0f;
        ta.to = 1f;
        ta.duration = 0.3f;

        TweenAlpha actionTa = m_goActionLight.AddComponent<TweenAlpha>();
        TweenScale actionTs = m_goActionLight.AddComponent<TweenScale>();

        yield return null;

        actionTa.from = 1f;
        actionTa.to = 0f;
        actionTa.delay = 0.6f;
        actionTa.duration = 0.5f;

        actionTs.from = new Vector3(1f, 1f, 1f);
        actionTs.to = new Vector3(10f, 10f, 10f);
        actionTs.delay = 0.6f;
        actionTs.duration = 0.5f;

        yield return null;

        yield return new WaitForSeconds(.6f);

        // After the 0.6s wait the light's tween components are removed.
        Destroy(actionTa);
        Destroy(actionTs);

        // Rebuilds the five slots empty and refreshes the list, now without the consumed items;
        // the reward is read from the result slot and shown 0.3s later before the panel closes.
        _SetMaterials(-1);
        _UpdateUI();

        ItemInfo info = goResultIcon.GetComponent<ItemSlot>()._pItemInfo;
        yield return new WaitForSeconds(0.3f);
        LobbyUIController.Inst.DisplayRewardItem(info, null);

        LobbyUIController.Inst.onBackPressed();
        _cbOnClose();
    }

    /// <summary>
    /// Besides returning the verdict, this writes the cost label, colours it and moves the gold
    /// icon next to it, so each button refresh also refreshes the price display. Here combineCost
    /// is 0, so the gold test passes for any non-negative balance. All three checks must pass: the
    /// enchant level, the gold and five filled slots.
    /// </summary>
    private bool CheckCanCombine()
    {
        bool enchant = false;
        bool cost = false;
        bool isUpdatable = false;

        enchant = CheckEnoughEnchant();

        int accountGold = InfoMgr.PTR._kAccountInfo.iGold;
        int combineCost = 0;

        _lbCombineCost.text = string.Format("{0:0}", combineCost);

        if (accountGold >= combineCost)
        {
            cost = true;

            // Grey when the balance covers the cost, red otherwise.
            _lbCombineCost.color = (Color)new Color32(210, 210, 210, 255);
        }
        else
        {
            cost = false;

            _lbCombineCost.color = (Color)new Color32(210, 50, 50, 255);
        }

        Vector3 vSpPos = ObjectUtils.GetTextForwardPositionAnchorRight(_spGoldIcon, _lbCombineCost);
        _spGoldIcon.transform.localPosition = vSpPos;

        if (_GetSelectItemCnt() < NEED_ITEM_CNT)
            isUpdatable = false;
        else
            isUpdatable = true;

        if (!enchant || !cost || !isUpdatable)
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Only the chosen item's enchant level is tested, against a threshold set by its grade: second
    /// enchant for B, third for A, fourth for S, fifth for SS and sixth for SSS. Any other grade
    /// returns false, so such items can never be combined.
    /// </summary>
    private bool CheckEnoughEnchant()
    {       
        bool enchantCheck = false;

        switch(_pSelectedItemTbl.iInfoGrade)
        {
            case (int)GRADE.B_GRADE :
                if (_pSelectedItemInfo.iEnchant >= (int)ITEM_ENCHANT.SECOND_ENCHANT)
                    enchantCheck = true;
                break;

            case (int)GRADE.A_GRADE:
                if (_pSelectedItemInfo.iEnchant >= (int)ITEM_ENCHANT.THIRD_ENCHANT)
                    enchantCheck = true;
                break;

            case (int)GRADE.S_GRADE:
                if (_pSelectedItemInfo.iEnchant >= (int)ITEM_ENCHANT.FOURTH_ENCHANT)
                    enchantCheck = true;
                break;

            case (int)GRADE.SS_GRADE:
                if (_pSelectedItemInfo.iEnchant >= (int)ITEM_ENCHANT.FIFTH_ENCHANT)
                    enchantCheck = true;
                break;

            case (int)GRADE.SSS_GRADE:
                if (_pSelectedItemInfo.iEnchant >= (int)ITEM_ENCHANT.SIXTH_ENCHANT)
                    enchantCheck = true;
                break;
        }                    
        
        return enchantCheck;                     
    }
    #endregion
}
