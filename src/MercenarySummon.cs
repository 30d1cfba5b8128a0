/*
 * Drives the mercenary summon panel of a summon shop. It reads draw prices from the draw-rule
 * table and shows them on three buttons. On a click it checks cash, asks for confirmation and
 * sends a draw request; every paid reply goes to _CbBuyResult. That callback parses the packet in
 * a fixed order, updates the cached data in InfoMgr and builds a list of SummonResult entries. Two
 * or fewer entries open a single-result popup, more start BuyMultipleActionCoroutine. The VIP path
 * sets _bIsVipDraw first so the reply is read with an extra leading byte.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Epic;
using Nettention.Proud;

/// <summary>
/// Panel component under a SummonShop. SetDrawCost must run before any click, since the cost fields
/// start at zero and the cash checks and confirmation texts use them.
/// </summary>
public class MercenarySummon : BaseUI
{
    /// <summary>
    /// Ruby costs are cached from the table so the cash checks use the same values the labels show.
    /// </summary>
    private int     _iOnceDrawCost = 0;
    /// <summary>
    /// Sizes the icon and name arrays of the multi-draw result popup; set to the table's draw count
    /// plus one.
    /// </summary>
    private int     _iMultipleDrawCount = 0;
    private int     _iMultipleDrawCost = 0;
    private int     _iVipDrawCost = 0;
    private UILabel _lbOnceDrawCost;
    private UILabel _lbMultipleDrawCost;
    private UILabel _lbVipDrawCost;
    private UISprite _spDrawVipLock;
    private UILabel _lbVipDrawCnt;
    /// <summary>
    /// Accumulates the mahon argument each time a multi-draw result popup reports a button click.
    /// </summary>
    private int		_iRewardMahon = 0;
    /// <summary>
    /// Set just before a VIP request and cleared in _CbBuyResult, on failure or after use, so it
    /// marks that the next reply starts with the VIP draw count byte.
    /// </summary>
    private bool	_bIsVipDraw = false;

    /// <summary>
    /// Owning shop found on the parent transform in onCreate; used to refresh the shown money when
    /// popup buttons fire.
    /// </summary>
    private SummonShop parent = null;

    /// <summary>
    /// One revealed reward. type holds an eCASH_ACTION_TYPE value and decides whether itemInfo or
    /// mercTbl is the filled field.
    /// </summary>
    private struct SummonResult
    {
        public int type;
        public ItemInfo	itemInfo;
        public MercenaryTbl mercTbl;
    }

    /// <summary>
    /// Wires all three buttons to onClickEvent, which switches on the GameObject name, so renaming
    /// the objects under Buttons breaks that dispatch. Also caches the cost labels, the VIP lock
    /// sprite and the VIP count label.
    /// </summary>
    protected override void onCreate()
    {
        base.onCreate();

        GameObject go;
        go = Utils.GetGameObject(gameObject, "Buttons/btnOnceMercenary");
        UIEventListener.Get(go).onClick = onClickEvent;
        go = Utils.GetGameObject(gameObject, "Buttons/btnMultiMercenary");
        UIEventListener.Get(go).onClick = onClickEvent;
        go = Utils.GetGameObject(gameObject, "Buttons/btnVIPMercenary");
        UIEventListener.Get(go).onClick = onClickEvent;

        _lbOnceDrawCost = Utils.GetGameObject(gameObject, "Buttons/btnOnceMercenary/lbCost").GetComponent<UILabel>();
        _lbMultipleDrawCost = Utils.GetGameObject(gameObject, "Buttons/btnMultiMercenary/lbCost").GetComponent<UILabel>();
        _lbVipDrawCost = Utils.GetGameObject(gameObject, "Buttons/btnVIPMercenary/lbCost").GetComponent<UILabel>();
        _spDrawVipLock = Utils.GetGameObject(gameObject, "Buttons/btnVIPMercenary/spLock").GetComponent<UISprite>();
        _lbVipDrawCnt = Utils.GetGameObject(obj, "Buttons/btnVIPMercenary/DrawCount/lbVipDrawCnt").GetComponent<UILabel>();

        // The panel must sit directly under a GameObject carrying SummonShop, otherwise parent is
        // null.
        parent = this.transform.parent.GetComponent<SummonShop>();
    }

    /// <summary>
    /// Reads the single, multi and VIP rows of the draw-rule table by the fixed ids 5, 6 and 11,
    /// stores their ruby costs, writes them to the labels and then redraws the VIP button.
    /// </summary>
    public void SetDrawCost()
    {
        DrawRulesTbl tblInfo = DrawRulesTblMgr.PTR.Find(5);
        _iOnceDrawCost = tblInfo.iRubyCost;
        _lbOnceDrawCost.text = string.Format("{0}", _iOnceDrawCost);
        tblInfo = DrawRulesTblMgr.PTR.Find(6);
        // Example: a table draw count of 9 gives 10 result slots.
        _iMultipleDrawCount = tblInfo.iDrawCount + 1;
        _iMultipleDrawCost = tblInfo.iRubyCost;
        _lbMultipleDrawCost.text = string.Format("{0}", _iMultipleDrawCost);
        tblInfo = DrawRulesTblMgr.PTR.Find(11);
        _iVipDrawCost = tblInfo.iRubyCost;
        _lbVipDrawCost.text = string.Format("{0}", _iVipDrawCost);
        SetVipButton();
    }

    /// <summary>
    /// Shows remaining over maximum daily VIP draws and hides the lock sprite only when the VIP
    /// level meets the requirement and draws remain; a missing table row leaves the button
    /// unchanged.
    /// </summary>
    private void SetVipButton()
    {
        DrawRulesTbl tblInfo = DrawRulesTblMgr.PTR.Find(11);
        if (tblInfo == null) {
            return;
        }

        int vipLevel = InfoMgr.PTR._VIPInfo._byVIPLv;
        int vipRequireLevel = tblInfo.iReqVIPLv;

        int drawed = InfoMgr.PTR._pDailyInfo.byVIPDrawMercenaryCnt;
        int maxDraw = tblInfo.iDailyCnt;
        // Example: iDailyCnt 3 with 1 draw used shows "2/3"; the {0:0} format prints whole
        // numbers.
        int remaind = maxDraw - drawed;
        _lbVipDrawCnt.text = string.Format("{0:0}/{1:0}", remaind, maxDraw);

        // Both conditions must hold to unlock: VIP level 5 against a requirement of 3, but with 3
        // of 3 draws used, keeps the lock shown.
        if (vipLevel >= vipRequireLevel && drawed < maxDraw) {
            ObjectUtils.SetActive(_spDrawVipLock, false);
        }
        else {
            ObjectUtils.SetActive(_spDrawVipLock, true);
        }
    }

    /// <summary>
    /// Builds a MonsterItem thumbnail and the localized name for a mercenary table id; both outputs
    /// stay null when the id is not in MercenaryTblMgr.
    /// </summary>
    private void getShowingInfo(int tblId, out GameObject goIcon, out string monName)
    {
        goIcon = null;
        monName = null;

        MonsterItem mon = MonsterItem.GetObject();
        MercenaryTbl merc = MercenaryTblMgr.PTR.Find(tblId);

        if (merc == null) {
            return;
        }

        mon.SetThumbnail(merc.srIcon, merc.iinfo_grade, 0);

        ObjectUtils.SortWidgetDepth(mon, 10);

        goIcon = mon.obj;
        StringMgr.PTR.GetMonsterStr(merc.i_id, 0, out monName);
    }
    /// <summary>
    /// Turns one SummonResult into an icon and display name for the result popup: an item becomes
    /// an ItemSlot with the item and a larger amount font, a mercenary an ItemSlot with a tooltip.
    /// A null payload logs an error and leaves both outputs null, as does a type matching neither.
    /// </summary>
    private void getShowingInfo(SummonResult summonResult, out GameObject goIcon, out string name)
    {
        goIcon = null;
        name = null;

        if(summonResult.type == (int)eCASH_ACTION_TYPE.ACTION_TYPE_ITEM) {
            ItemInfo ii = summonResult.itemInfo;
            if(ii == null) {
                Debug.LogError( "MercenarySummon: ItemInfo is null!" );
                return;
            }
            ItemSlot itemSlot = ItemSlot.GetObject(null, 1f);
            itemSlot.SetSlotItem(ii);
            itemSlot.SetDepth( 10 );
            itemSlot.SetAmountFontSize( 50 );
            goIcon = itemSlot.obj;

            StringMgr.PTR.GetItemStr(ii.iTableID, out name);
        }

        if(summonResult.type == (int)eCASH_ACTION_TYPE.ACTION_TYPE_MERCENARY) {
            MercenaryTbl mercInfo = summonResult.mercTbl;
            if(mercInfo == null) {
                Debug.LogError( "MercenarySummon: MercenaryTbl is null!" );
                return;
            }
            ItemSlot itemSlot = ItemSlot.GetObject(null, 1f);
            itemSlot.SetSlotMercenary(mercInfo.i_id, 0, 1);
            itemSlot.SetDepth( 10 );
            itemSlot.SetPossibleShowTooltip(true);
            goIcon = itemSlot.obj;

            StringMgr.PTR.GetMonsterStr(mercInfo.i_id, 0, out name);
        }
    }

    /// <summary>
    /// Name-only lookup used by ShowGachaOneViewMercenary.
    /// </summary>
    private void getShowingInfo(int tableId, out string monName)
    {
        MercenaryTbl mercInfo = MercenaryTblMgr.PTR.Find(tableId);
        StringMgr.PTR.GetMonsterStr(mercInfo.i_id, 0, out monName);
    }

    /// <summary>
    /// Plays the reveal popup over all results, destroys it when it ends, then opens the result
    /// popup with one icon and name per result. The reveal delegate fills listItems in reveal order
    /// and records mercenary indices, which are passed to the result popup's Init as
    /// lsNeedEffectIndex.
    /// </summary>
    IEnumerator BuyMultipleActionCoroutine(List<SummonResult> lsSummonResult, int mahon)
    {
        List<SummonResult> listItems = new List<SummonResult>();
        GachaTenViewPopup popup = GachaTenViewPopup.GetObject(trf.parent);
        List<int> lsNeedEffectIndex = new List<int>();

        // Yielding on StartCoroutine suspends this coroutine until popup.show finishes, so the
        // lists filled by the per-index delegate are complete before the code below uses them.
        yield return	StartCoroutine( popup.show(lsSummonResult.Count,
            delegate(GachaTenViewPopup p, int index) {
                if( lsSummonResult[index].type == (int)eCASH_ACTION_TYPE.ACTION_TYPE_ITEM ) {
                    p.SetData( lsSummonResult[index].itemInfo );
                    listItems.Add(lsSummonResult[index]);
                }
                else if( lsSummonResult[index].type == (int)eCASH_ACTION_TYPE.ACTION_TYPE_MERCENARY ) {
                    p.SetData( lsSummonResult[index].mercTbl );
                    listItems.Add(lsSummonResult[index]);
                    
                    lsNeedEffectIndex.Add(index);
                }
            })
            );

        Destroy( popup.obj );

        GameObject popupObj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GachaTenViewResultPopup");
        GachaTenViewResultPopup resultPopup = ObjectUtils.AddComponent<GachaTenViewResultPopup>(popupObj);
        // Parented to this panel's parent with unit scale and z of -100, the same placement both
        // single-result popups use.
        popupObj.transform.parent = trf.parent;
        popupObj.transform.localScale = Vector3.one;
        Vector3 localPos = Vector3.zero;
        localPos.z = -100.0f;
        popupObj.transform.localPosition = localPos;

        // Arrays have _iMultipleDrawCount slots while the loop fills one per result, so slots past
        // the result count stay null.
        GameObject[] arIcons = new GameObject[_iMultipleDrawCount];
        string[] arNames = new string[_iMultipleDrawCount];
        for ( int i = 0; i < lsSummonResult.Count; i++ ) {
            getShowingInfo(listItems[i], out arIcons[i], out arNames[i] );
        }

        // The callback refreshes money and adds mahon to _iRewardMahon. Only for btnOneMore with
        // enough cash does it show loading and send another ten-draw request, whose reply returns
        // to _CbBuyResult and starts the cycle again.
        resultPopup.Init(arIcons, _iMultipleDrawCount,
            delegate(GameObject btn) {
                parent.UpdateMoneyValue();
                _iRewardMahon += mahon;
                string btnName = btn.name;
                if( btnName.Equals( "btnOneMore" ) ) {
                    if( UIRootShopPanel.checkEnougnCash( _iMultipleDrawCost ) == false ) {
                    }
                    else {
                        LobbyUIController.Inst.mLoading.show();
                        NetworkMain.Instance.Shop_RequestDrawMercenary(
                            (int)eServerReceiveType.INFORMATION_REQUEST_MERCENARY_GACHA_TEN, _CbBuyResult);
                    }
                }
                else {
                }
            }, lsNeedEffectIndex);

        popup = null;
        resultPopup = null;
    }

    /// <summary>
    /// Each paid branch checks cash against the cached cost and shows a not-enough-ruby message
    /// when short; otherwise it asks a yes/no question, and only a positive answer sends the
    /// request.
    /// </summary>
    public void onClickEvent( GameObject btn )
    {
        string name = string.Empty;
        switch(btn.name) {
            case "btnOnceMercenary":
                // During the gacha tutorial the single button becomes a tutorial draw, allowed
                // only while the player owns no mercenaries; with any mercenary the click does
                // nothing.
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Gacha) {
                    int mercenaryUnitCnt = InfoMgr.PTR._lsMercenaryInfos.Count;
                    if (mercenaryUnitCnt > 0)
                        return;

                    //튜토리얼 뽑기
                    LobbyUIController.Inst.mLoading.show();
                    NetworkMain.Instance.RequestTutorialDraw(
                        (int)eServerReceiveType.INFORMATION_REQUEST_MERCENARY_REGEN_TUTORIAL,
                        (int)ePLAYER_TUTORIAL_KIND.PLAYER_KIND_MERCENARY,
                        cbTutorialDraw
                    );
                }
                else {
                    if( UIRootShopPanel.checkEnougnCash( _iOnceDrawCost ) == false ) {
                        name = Localize.Get("msg_not_enough_ruby");
                        LobbyUIController.Inst.showMsg(name, true);
                    }
                    else {
                        name = Localize.Get("msg_ask_using_ruby");
                        // Example: cost 300 and prompt T give "300T", the number written directly
                        // before the prompt.
                        name = string.Format( "{0}{1}", _iOnceDrawCost, name );
                        LobbyUIController.Inst.showYesNoQuestion(name,
                            delegate(QuestionBox.Select sel) {
                                if (sel == QuestionBox.Select.Positive) {
                                    LobbyUIController.Inst.mLoading.show();
                                    NetworkMain.Instance.Shop_RequestDrawMercenary( (int)eServerReceiveType.INFORMATION_REQUEST_MERCENARY_GACHA_SINGLE, _CbBuyResult );
                                }
                            }
                        );
                    }
                }
            break;

            case "btnMultiMercenary":
                if( UIRootShopPanel.checkEnougnCash( _iMultipleDrawCost ) == false ) {
                    name = Localize.Get("msg_not_enough_ruby");
                    LobbyUIController.Inst.showMsg(name, true);
                }
                else {
                    name = Localize.Get("msg_ask_using_ruby");
                    name = string.Format( "{0}{1}", _iMultipleDrawCost, name );
                    LobbyUIController.Inst.showYesNoQuestion( name,
                        delegate(QuestionBox.Select sel) {
                            if( sel == QuestionBox.Select.Positive ) {
                                NetworkMain.Instance.Shop_RequestDrawMercenary(
                                    (int)eServerReceiveType.INFORMATION_REQUEST_MERCENARY_GACHA_TEN, _CbBuyResult );
                            }
                        }
                        );
                }
            break;

            case "btnVIPMercenary":
                if (UIRootShopPanel.checkEnougnCash(_iVipDrawCost) == false) {
                    name = Localize.Get("msg_not_enough_ruby");
                    LobbyUIController.Inst.showMsg(name, true);
                }
                else {
                    name = Localize.Get("msg_ask_using_ruby");
                    name = string.Format("{0}{1}", _iVipDrawCost, name);
                    LobbyUIController.Inst.showYesNoQuestion(name,
                        delegate(QuestionBox.Select sel) {
                            if (sel == QuestionBox.Select.Positive) {
                                // Set only after confirmation, right before sending, so a declined
                                // question leaves the next reply parsed as a normal draw.
                                _bIsVipDraw = true;
                                LobbyUIController.Inst.mLoading.show();
                                NetworkMain.Instance.Shop_RequestDrawMercenaryVIP( (int)eServerReceiveType.INFORMATION_REQUEST_MERCENARY_GACHA_VIP, _CbBuyResult );
                            }
                        }
                    );
                }
            break;
        }
    }

    /// <summary>
    /// Handles the tutorial draw reply. It reads the tutorial kind, a count that must be 1, a type
    /// that must be mercenary, the MercenaryInfo, then the cost item, and advances the tutorial.
    /// Any mismatch, or a mercenary missing from the table, returns before TutorialNextStep.
    /// </summary>
    private void cbTutorialDraw(int result, ByteArray packet)
    {
        Networks.Log("cbTutorialDraw result : " + result);
        LobbyUIController.Inst.mLoading.hide();

        if (result != (int)eRESULT.R_OK) {
            // The result code is cast to eSE_TYPE and its enum name is used as the localization
            // key.
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        Message msgRecv = new Message(packet);

        int tutorialKind;
        msgRecv.Read(out tutorialKind);

        byte cnt;
        msgRecv.Read(out cnt);
        if (cnt != 1) {
            return;
        }

        int type;
        msgRecv.Read(out type);
        if (type != (int)eCASH_ACTION_TYPE.ACTION_TYPE_MERCENARY) {
            return;
        }

        MercenaryInfo info;
        Epic.Marshaler.Read(msgRecv, out info);
        InfoMgr.PTR.AddMercenaryInfo(info);

        MercenaryTbl tblInfo = MercenaryTblMgr.PTR.Find(info.iTableId);
        if (tblInfo == null) {
            return;
        }

        SummonResult result2;
        result2 = new SummonResult();
        result2.mercTbl = tblInfo;

        // The popup opens before the cost item is read; the cost item follows the mercenary in the
        // packet, so this read order must stay.
        ShowGachaOneViewMercenary(1, result2);

        ItemInfo item4; // Cost item
        item4 = new ItemInfo();
        msgRecv.Read(out item4.iServerId);
        msgRecv.Read(out item4.iTableID);
        msgRecv.Read(out item4.iCount);
        InfoMgr.PTR.AddItemInfo(item4);
        InfoMgr.PTR.AddNewItemInfo(item4);

        TutorialMgr.PTR.TutorialNextStep();
    }

    /// <summary>
    /// Loads the single-mercenary popup prefab, places it over this panel and initialises it from
    /// the result's mercTbl, which must be non-null.
    /// </summary>
    private void ShowGachaOneViewMercenary(int itemCnt, SummonResult summonResult)
    {
        GameObject popupObj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GachaMercOneViewPopup");
        GachaMercOneViewPopup popup = ObjectUtils.AddComponent<GachaMercOneViewPopup>(popupObj);
        popupObj.transform.parent = trf.parent;
        popupObj.transform.localScale = Vector3.one;
        Vector3 localPos = Vector3.zero;
        localPos.z = -100.0f;
        popupObj.transform.localPosition = localPos;

        string monsterName;
        getShowingInfo(summonResult.mercTbl.i_id, out monsterName);
        popup.Init(summonResult.mercTbl, null);
    }

    /// <summary>
    /// Single-result popup for an item entry. The grade comes from ItemTblMgr via
    /// itemInfo.iTableID, so the entry must carry an itemInfo; any popup button refreshes money.
    /// </summary>
    private void ShowGachaOneViewMahon(int itemCnt, SummonResult summonResult)
    {
        GameObject popupObj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GachaOneViewPopup");
        GachaOneViewPopup popup = ObjectUtils.AddComponent<GachaOneViewPopup>(popupObj);
        popupObj.transform.parent = trf.parent;
        popupObj.transform.localScale = Vector3.one;
        Vector3 localPos = Vector3.zero;
        localPos.z = -100.0f;
        popupObj.transform.localPosition = localPos;

        GameObject icon;
        string name;
        getShowingInfo(summonResult, out icon, out name);

        ItemTbl idata = ItemTblMgr.PTR.Find(summonResult.itemInfo.iTableID);

        popup.Init(icon, name, idata.iInfoGrade,
            delegate(GameObject btn) {
                parent.UpdateMoneyValue();
            }
        );
    }

    /// <summary>
    /// Parses a paid draw reply in packet order: the optional VIP byte, current cash, a list of
    /// changed items, a result count, then a type and payload per result. InfoMgr is updated while
    /// reading, so an early return keeps earlier updates but shows no popup.
    /// </summary>
    private void _CbBuyResult(int result, ByteArray packet)
    {
        Networks.Log("_CbBuyResult result : " + result);
        LobbyUIController.Inst.mLoading.hide();
        if (result != (int)eRESULT.R_OK) {
            // Cleared on failure too, so a failed VIP request does not make the next reply be read
            // with an extra byte.
            _bIsVipDraw = false;
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        Message msgRecv = new Message( packet );

        if( _bIsVipDraw ) {
            _bIsVipDraw = false;

            byte remaind;
            msgRecv.Read(out remaind);
            // The byte is stored as byVIPDrawMercenaryCnt, which SetVipButton treats as draws
            // used, and the button is redrawn.
            InfoMgr.PTR._pDailyInfo.byVIPDrawMercenaryCnt = remaind;

            SetVipButton();
        }

        int cash;
        msgRecv.Read( out cash );
        InfoMgr.PTR._kAccountInfo.iCash = cash;

        // Known server ids get their count overwritten with the server value and unknown ones are
        // added; unlike AddReceiveItem, nothing here is flagged through AddNewItemInfo.
        List<ItemInfo> lsItem0 = new List<ItemInfo>();
        Epic.Marshaler.Read(msgRecv, out lsItem0);
        if(lsItem0.Count != 0) {
            for(int j = 0; j < lsItem0.Count; j++) {
                ItemInfo ii = InfoMgr.PTR.GetItemInfoFromServerId(lsItem0[j].iServerId);
                if(ii == null) {
                    InfoMgr.PTR.AddItemInfo(lsItem0[j]);
                }
                else {
                    ii.iCount = lsItem0[j].iCount;
                }
            }
        }

        byte cnt;
        msgRecv.Read (out cnt);

        List<SummonResult> lsSummonResult = new List<SummonResult>();

        byte type = 0;
        int mercResultType = 0;
        int cntMercenary = 0;
        int stackMahon = 0;
        for (byte i = 0; i < cnt; i++) {
            // Counts every entry read, whatever its type; the total is passed on as itemCnt or as
            // the coroutine's mahon argument.
            cntMercenary++;
            SummonResult summonResult;
            summonResult = new SummonResult();
            msgRecv.Read(out type);
            summonResult.type = type;
            if (type == (int)eCASH_ACTION_TYPE.ACTION_TYPE_ITEM) {
                ItemInfo itemInfo;
                Epic.Marshaler.Read(msgRecv, out itemInfo);

                // The shown amount is the gain, not the new total: holding 40 and receiving a
                // total of 55 shows 15. beforeCount must be read before AddReceiveItem overwrites
                // the cached count.
                int beforeCount = 0;
                ItemInfo index = InfoMgr.PTR.GetItemInfoFromServerId(itemInfo.iServerId);
                if (index != null) {
                    beforeCount = index.iCount;
                }
                AddReceiveItem(itemInfo);

                summonResult.itemInfo = new ItemInfo(itemInfo);
                summonResult.itemInfo.iCount = itemInfo.iCount - beforeCount;
                lsSummonResult.Add(summonResult);
            }
            else if (type == (int)eCASH_ACTION_TYPE.ACTION_TYPE_MERCENARY) {
                msgRecv.Read(out mercResultType);
                // A GACHA_ITEM result carries a mercenary id, a reward item and a cost item. The
                // reward item's gain over the cached count is added to stackMahon before the cache
                // is overwritten.
                if (mercResultType == (int)eGACHA_TYPE.GACHA_ITEM) {
                    int mercId;
                    msgRecv.Read(out mercId);
                    MercenaryTbl tblInfo = MercenaryTblMgr.PTR.Find(mercId);
                    if (tblInfo == null) {
                        Debug.LogError("MercenarySummon: MercenaryTbl is null!");
                        return;
                    }
                    summonResult.mercTbl = tblInfo;
                    ItemInfo itemInfo2;
                    Epic.Marshaler.Read(msgRecv, out itemInfo2);
                    if (itemInfo2 == null) {
                        return;
                    }

                    ItemInfo itemInfo3 = InfoMgr.PTR.GetItemInfoFromServerId(itemInfo2.iServerId);
                    if (itemInfo3 != null) {
                        // A reward item not yet cached adds nothing to stackMahon.
                        stackMahon += itemInfo2.iCount - itemInfo3.iCount;
                    }
                    AddReceiveItem(itemInfo2);

                    ItemInfo itemInfo4; // Cost item
                    Epic.Marshaler.Read(msgRecv, out itemInfo4);
                    if (itemInfo4 == null) {
                        return;
                    }
                    AddReceiveItem(itemInfo4);
                    lsSummonResult.Add(summonResult);
                }
                else if (mercResultType == (int)eGACHA_TYPE.GACHA_MERCENARY) {

                    // A GACHA_MERCENARY result carries a full MercenaryInfo, added to the player's
                    // mercenaries only after its table row is found.
                    MercenaryInfo info;
                    Epic.Marshaler.Read(msgRecv, out info);

                    MercenaryTbl tblInfo = MercenaryTblMgr.PTR.Find(info.iTableId);
                    if (tblInfo == null) {
                        Debug.LogError("MercenarySummon: MercenaryTbl is null!");
                        return;
                    }
                    summonResult.mercTbl = tblInfo;
                    lsSummonResult.Add(summonResult);

                    InfoMgr.PTR.AddMercenaryInfo(info);
                }
            }
        }
        // All reward-item gains from GACHA_ITEM results become one extra item entry built from the
        // cached Gold item with count stackMahon; gains of 20 and 30 add one entry of 50.
        if (stackMahon != 0) {

            ItemInfo mahonInfo = InfoMgr.PTR.GetItemInfoFromItemId((int)eCashItemIndex.Gold);
            if (mahonInfo == null) {
                return;
            }
            SummonResult result3;
            result3 = new SummonResult();
            result3.type = (int)eCASH_ACTION_TYPE.ACTION_TYPE_ITEM;
            result3.itemInfo = new ItemInfo(mahonInfo);
            result3.itemInfo.iCount = stackMahon;
            lsSummonResult.Add(result3);
        }

        if(lsSummonResult.Count == 0) {
            return;
        }

        // Two or fewer entries show only the first in a single popup, covering one draw plus a
        // possible summed entry; larger lists go through the multi-draw coroutine.
        if (lsSummonResult.Count <= 2)
        {
            if (lsSummonResult[0].type == (int)eCASH_ACTION_TYPE.ACTION_TYPE_ITEM)
            {
                ShowGachaOneViewMahon(cntMercenary, lsSummonResult[0]);
            }
            else if (lsSummonResult[0].type == (int)eCASH_ACTION_TYPE.ACTION_TYPE_MERCENARY)
            {
                ShowGachaOneViewMercenary(cntMercenary, lsSummonResult[0]);
            }
        }
        else
        {
            StartCoroutine(BuyMultipleActionCoroutine(lsSummonResult, cntMercenary));
        }
        // The top bar is refreshed after the popup opens or the coroutine starts, reflecting the
        // cash written earlier.
        InfoMgr.PTR.UpdateTopbar();
    }

    /// <summary>
    /// Merges a received item into InfoMgr: a new server id is added, a known one gets its count
    /// overwritten with the server total. Either way AddNewItemInfo is called, with the cached
    /// object when one exists.
    /// </summary>
    void AddReceiveItem(ItemInfo info )
    {
        ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromServerId( info.iServerId );
        if(itemInfo == null) {
            InfoMgr.PTR.AddItemInfo( info );
            InfoMgr.PTR.AddNewItemInfo( info );
        }
        else {
            itemInfo.iCount = info.iCount;
            InfoMgr.PTR.AddNewItemInfo( itemInfo );
        }
    }
}
