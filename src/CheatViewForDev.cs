/*
 * Grants items to the current account by sending item-creation requests to the server, with fixed
 * table ids and counts picked by the name of the clicked button. Each request shows the lobby
 * loading indicator, and its callback hides it again. On failure the callback shows the result
 * code as a localized message; on success it merges the returned ItemInfo into InfoMgr by server
 * id, either adding it or overwriting the stored count. A text field also takes a typed table id
 * and amount, which are checked against ItemTblMgr before sending. Material sets go out as three
 * requests spaced apart by a coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
/// <summary>
/// The panel toggles two child views, a password view and the item view; both are set from
/// onAddStack each time the panel is pushed.
/// </summary>
public class CheatViewForDev : UIBase.MainPanel
{
    [SerializeField]
    private GameObject mPwdView;
    [SerializeField]
    private GameObject mCheatView;
    [SerializeField]
    private UIInput mIpPwd;
    [SerializeField]
    private UIInput mIpTblId;

    protected override void onCreate()
    {
        base.onCreate();
        // Disabling the component means Unity does not call its per-frame methods; the button
        // handlers below are separate public methods and need no Update.
        enabled = false;
    }

    public override void onAddStack(UIKey topPanel)
    {
        base.onAddStack(topPanel);
        // The order matters only in that both views end up in a known state: password view shown,
        // item view hidden, field blank, whatever state the panel was in when it was last left.
        mPwdView.SetActive(true);
        mCheatView.SetActive(false);
        mIpPwd.value = string.Empty;
    }

    private bool checkPwd()
    {
        string tmp = mIpPwd.value;
        // The typed text is lowercased and then compared with ordinal Equals, so any casing of the
        // input matches as long as its lowercase form equals the fixed string exactly, with no
        // trimming of spaces.
        return tmp.ToLower().Equals("<dev-password>");
    }

    /// <summary>
    /// Each listed button name requests its fixed table id with a count of 100 through the
    /// count-taking overload; a name not listed falls through the switch and sends nothing.
    /// </summary>
    public void OnClickBtnMahon(GameObject go)
    {
        switch (go.name)
        {
            case "btnPonkiC":
                RequestAddItem(991001, 100);
                break;

            case "btnBeetle":
                RequestAddItem(991101, 100);
                break;

            case "btnBee":
                RequestAddItem(991201, 100);
                break;

            case "btnDoonchi":
                RequestAddItem(991301, 100);
                break;

            case "btnCelena":
                RequestAddItem(991401, 100);
                break;

            case "btnGarura":
                RequestAddItem(992001, 100);
                break;

            case "btnWarchunze":
                RequestAddItem(992101, 100);
                break;

            case "btnCherno":
                RequestAddItem(992201, 100);
                break;

            case "btnLyuker":
                RequestAddItem(992301, 100);
                break;

            case "btnAin":
                RequestAddItem(992401, 100);
                break;

            case "btnZhda":
                RequestAddItem(993001, 100);
                break;

            case "btnRiderponki":
                RequestAddItem(993101, 100);
                break;

            case "btnTobor":
                RequestAddItem(993201, 100);
                break;

            case "btnBattaley":
                RequestAddItem(993301, 100);
                break;

            case "btnIfriman":
                RequestAddItem(993401, 100);
                break;

            case "btnGoblinwarrior":
                RequestAddItem(994001, 100);
                break;

            case "btnChicaca":
                RequestAddItem(994101, 100);
                break;

            case "btnGoblinreaper":
                RequestAddItem(994201, 100);
                break;

            case "btnNokong":
                RequestAddItem(994301, 100);
                break;

            case "btnBetty":
                RequestAddItem(995001, 100);
                break;

            case "btnRuawu":
                RequestAddItem(995101, 100);
                break;

            case "btnEgam":
                RequestAddItem(995201, 100);
                break;
            case "btnMio":
                RequestAddItem(995301, 100);
                break;
            case "btnCana":
                RequestAddItem(995401, 100);
                break;
            case "btnTray":
                RequestAddItem(999101, 100);
                break;
        }
    }

    /// <summary>
    /// Five buttons map to the consecutive ids 61 to 65, so btnStarStone3 requests 100 of id 63.
    /// </summary>
    public void OnClickBtnStarStone(GameObject go)
    {
        switch (go.name)
        {
            case "btnStarStone1":
                RequestAddItem(61, 100);
                break;

            case "btnStarStone2":
                RequestAddItem(62, 100);
                break;

            case "btnStarStone3":
                RequestAddItem(63, 100);
                break;

            case "btnStarStone4":
                RequestAddItem(64, 100);
                break;

            case "btnStarStone5":
                RequestAddItem(65, 100);
                break;
        }
    }

    /// <summary>
    /// Seven buttons map to ids 7 through 13 in order, so btnSibelon4 requests 100 of id 10.
    /// </summary>
    public void OnClickBtnSibelon(GameObject go)
    {
        switch (go.name)
        {
            case "btnSibelon1":
                RequestAddItem(7, 100);
                break;

            case "btnSibelon2":
                RequestAddItem(8, 100);
                break;

            case "btnSibelon3":
                RequestAddItem(9, 100);
                break;

            case "btnSibelon4":
                RequestAddItem(10, 100);
                break;

            case "btnSibelon5":
                RequestAddItem(11, 100);
                break;

            case "btnSibelon6":
                RequestAddItem(12, 100);
                break;

            case "btnSibelon7":
                RequestAddItem(13, 100);
                break;
        }
    }

    /// <summary>
    /// Each set button starts MultiRequestAddItem with three consecutive ids; for example,
    /// btnStemSet sends ids 19, 20 and 21 at 100 each. The coroutine runs on this component, so it
    /// stops if the GameObject is deactivated before the last request.
    /// </summary>
    public void OnClickBtnEnthantMat(GameObject go)
    {
        switch (go.name)
        {
            case "btnFilderSet":
                StartCoroutine(MultiRequestAddItem(16, 17, 18, 100));
                break;

            case "btnStemSet":
                StartCoroutine(MultiRequestAddItem(19, 20, 21, 100));
                break;

            case "btnWillowSet":
                StartCoroutine(MultiRequestAddItem(22, 23, 24, 100));
                break;

            case "btnDivisionSet":
                StartCoroutine(MultiRequestAddItem(25, 26, 27, 100));
                break;

            case "btnShardSet":
                StartCoroutine(MultiRequestAddItem(28, 29, 30, 100));
                break;

            case "btnUrbanSet":
                StartCoroutine(MultiRequestAddItem(31, 32, 33, 100));
                break;

            case "btnMirageSet":
                StartCoroutine(MultiRequestAddItem(34, 35, 36, 100));
                break;

            case "btnHalluciSet":
                StartCoroutine(MultiRequestAddItem(37, 38, 39, 100));
                break;

            case "btnConfusionSet":
                StartCoroutine(MultiRequestAddItem(40, 41, 42, 100));
                break;

            case "btnSanctuarySet":
                StartCoroutine(MultiRequestAddItem(43, 44, 45, 100));
                break;

            case "btnHeavenSet":
                StartCoroutine(MultiRequestAddItem(46, 47, 48, 100));
                break;

            case "btnMiracleSet":
                StartCoroutine(MultiRequestAddItem(49, 50, 51, 100));
                break;

            case "btnDestroySet":
                StartCoroutine(MultiRequestAddItem(52, 53, 54, 100));
                break;

            case "btnOblivionSet":
                StartCoroutine(MultiRequestAddItem(55, 56, 57, 100));
                break;

            case "btnChaosSet":
                StartCoroutine(MultiRequestAddItem(58, 59, 60, 100));
                break;
        }
    }

    /// <summary>
    /// Most names map to a fixed id at 100 each, but btnOk reads the typed table id field instead
    /// of using a constant.
    /// </summary>
    public void OnClickBtnEtc(GameObject go)
    {
        switch (go.name)
        {
            case "btnEpicBall":
                RequestAddItem(14, 100);
                break;

            case "btnSoulgem":
                RequestAddItem(15, 100);
                break;

            case "btnMultiSoulgem":
                RequestAddItem(76, 100);
                break;

            case "btnExpPotionBig":
                RequestAddItem(4, 100);
                break;

            case "btnExpPotionMidium":
                RequestAddItem(5, 100);
                break;

            case "btnExpPotionSmall":
                RequestAddItem(6, 100);
                break;

            case "btnHpPotionBig":
                RequestAddItem(1, 100);
                break;

            case "btnHpPotionMedium":
                RequestAddItem(2, 100);
                break;

            case "btnHpPotionSmall":
                RequestAddItem(3, 100);
                break;
            case "btnPvpToken":
                RequestAddItem(68, 100);
                break;
            case "btnWorldBossToken":
                RequestAddItem(69, 100);
                break;
            case "btnEquipmentToken":
                RequestAddItem(70, 100);
                break;
            case "btnEquipmentPiece":
                RequestAddItem(71, 100);
                break;
            case "btnFastAutoTiket":
                RequestAddItem(75, 100);
                break;
            case "btnOk":
                GetTableIdItem();
                break;
        }
    }

    private void GetTableIdItem()
    {
        var tmp = mIpTblId.value;
        // Text such as "61/5" splits into "61" and "5". Parts after a second slash are ignored,
        // and text with no slash gives a one-element array.
        var arr = tmp.Split('/');
        int tableId = 0;
        int amount = 0;
        if (arr.Length >= 1)
        {
            // int.Parse throws FormatException on an empty or non-numeric part, for example an
            // empty field, and that exception leaves this method with no request sent.
            tableId = int.Parse(arr[0]);
        }

        // With no slash the amount stays 0 and is sent as 0. With a second part of 0 or below it
        // becomes 1, so "61/-3" requests one item.
        if (arr.Length >= 2)
        {
            amount = int.Parse(arr[1]);

            if (amount <= 0)
            {
                amount = 1;
            }
        }

        // The id has to exist in the item table; otherwise a message is shown and the server is
        // never asked.
        var tbl = ItemTblMgr.PTR.Find(tableId);
        if (tbl == null)
        {
            LobbyUIController.Inst.showMsg("Fail Find Item", true);
            return;
        }

        RequestAddItem(tableId, amount);
    }

    /// <summary>
    /// This single-argument overload always asks for 100 and uses _CbItemNew, which updates the
    /// inventory without announcing the item.
    /// </summary>
    private void RequestAddItem(int itemId)
    {
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Item_RequestItemNew(itemId, 100, _CbItemNew);
    }

    /// <summary>
    /// The loading indicator is hidden first so it closes on both the failure and the success path.
    /// A non-OK code is cast to eSE_TYPE, and its enum name is used as the Localize key.
    /// </summary>
    void _CbItemNew(int result, object packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log(string.Format("_CbItemNew result : {0}", result));
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string strTemp = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strTemp, null);
            return;
        }

        var booty = (ItemInfo)packet;

        // Matching is by server id, not table id, so a stackable item the user already holds is
        // updated in place instead of being added twice.
        var existItem = InfoMgr.PTR.GetItemInfoFromServerId(booty.iServerId);
        if (existItem == null)
        {
            InfoMgr.PTR.AddItemInfo(booty);
        }
        else 
        {
            // The value is assigned, not added: the packet's iCount replaces the stored count.
            existItem.iCount = booty.iCount;
        }
    }

    /// <summary>
    /// Every button path in this panel uses this overload, so every successful grant ends with a
    /// "Created" message.
    /// </summary>
    private void RequestAddItem(int itemId, int count)
    {
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Item_RequestItemNew(itemId, count, _CbTblIdItemNew);
    }

    /// <summary>
    /// It does the same merge as _CbItemNew, then reads the item back from InfoMgr to name it in a
    /// confirmation message.
    /// </summary>
    void _CbTblIdItemNew(int result, object packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log(string.Format("_CbItemNew result : {0}", result));
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string strTemp = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strTemp, null);
            return;
        }

        var booty = (ItemInfo)packet;

        var existItem = InfoMgr.PTR.GetItemInfoFromServerId(booty.iServerId);
        if (existItem == null)
        {
            InfoMgr.PTR.AddItemInfo(booty);
        }
        else
        {
            existItem.iCount = booty.iCount;
        }

        // The item is looked up again after the merge so the name comes from the entry InfoMgr now
        // holds; if it is still missing, no message is shown.
        var userItem = InfoMgr.PTR.GetItemInfoFromServerId(booty.iServerId);
        if (userItem == null)
        {
            return;
        }
        string IName;
        // The name is resolved from the stored item's table id through StringMgr, not from the
        // request's id.
        StringMgr.PTR.GetItemStr(userItem.iTableID, out IName);
        string title = string.Format("Created " + IName);
        LobbyUIController.Inst.showMsg(title, true);
    }

    /// <summary>
    /// The three requests use the same amount and wait 0.5 seconds of scaled time between them; ids
    /// 16, 17 and 18 go out at about 0, 0.5 and 1.0 seconds. Each request shows the loading
    /// indicator and each callback hides it, with no coordination between them.
    /// </summary>
    IEnumerator MultiRequestAddItem(int tableId1, int tableId2, int tableId3, int amount)
    {
        RequestAddItem(tableId1, amount);
        yield return new WaitForSeconds(0.5f);
        RequestAddItem(tableId2, amount);
        yield return new WaitForSeconds(0.5f);
        RequestAddItem(tableId3, amount);
    }
}
