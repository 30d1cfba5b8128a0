/*
 * One cell of the mercenary list, in two modes. SetActiveData shows an owned mercenary looked up
 * by server id and marks whether it sits in any team and whether it was newly added.
 * SetNotMineIcon shows an unowned table entry dimmed, with either a rebirth button or a lock
 * depending on how many Mahon items (table item iEvoStoneId) are held against iInfoBuyMahonCnt.
 * The rebirth button sends Character_RequestMercenaryNew, and ReceiveEventRMIHandler applies the
 * returned item counts and the new mercenary to InfoMgr, then shows a result view whose callback
 * reopens the mercenary list.
 */
using System.Collections.Generic;
using UnityEngine;
using Epic;
using Nettention.Proud;
/// <summary>
/// 용병 목록 UI 아이템
/// </summary>
public class MercListItem : BaseBehaviour
{
    /// <summary>
    /// 용병 Info
    /// </summary>
    MercenaryInfo _mercInfo;
    Transform _tfItemSlotPivot;
    ItemSlot _pItemSlot;
    /// <summary>
    /// 해금할 용병의 Tbl
    /// </summary>
    MercenaryTbl _mercTbl;
    /// <summary>
    /// 이름 라벨
    /// </summary>
    UILabel _lbName;
    GameObject _goLock;
    /// <summary>
    /// 개방, 환생 가능
    /// </summary>
    GameObject _goRebirth;
    /// <summary>
    /// 환생 가능하면서 필수 구슬 부족, 환생 불가능
    /// </summary>
    GameObject _goMahonAmount;
    UILabel _lbMahonAmount;
    UISprite _spMahonIcon;
    /// <summary>
    /// Set once _Init has run, so later calls skip the child lookups.
    /// </summary>
    bool _isInit;

    static Dictionary<string, int> s_testCounter = new Dictionary<string, int>();

    /// <summary>
    /// 용병 Info
    /// </summary>
    public MercenaryInfo MercInfo
    {
        get { return _mercInfo; }
        set { _mercInfo = value; }
    }

    protected override void onCreate()
    {
        base.onCreate();

        _Init();
    }

    public void SetActiveData(int serverId, string name, int grade, string srIcon, int lv, int qulity)
    {
        // The slot is built from InfoMgr's record for serverId, and the Mahon amount uses that
        // record's table id.
        _mercInfo = InfoMgr.PTR.GetMercenaryInfo(serverId);
        _pItemSlot.SetSlotMercenary(_mercInfo);
        _pItemSlot.SetActiveDimIcon(false, true);
        _lbName.text = name;
        
        bool isUsed = CheckMyMercenaryTeam(serverId);
        _pItemSlot.SetActiveParticipation(isUsed);

        bool isNew = CheckIsNewMercenary(serverId);
        _pItemSlot.SetActiveNewIcon(isNew);

        SetHavingMahonAmount(_mercInfo.iTableId);
        // An owned mercenary never shows the lock or the rebirth group.
        ObjectUtils.SetActive(_goLock, false);
        ObjectUtils.SetActive(_goRebirth, false);
    }

    /// <summary>
    /// Linear search of InfoMgr's new-mercenary list. A null entry stops the search and returns
    /// false even if a later entry would match.
    /// </summary>
    private bool CheckIsNewMercenary(int serverId)
    {
        List<MercenaryInfo> mercenaryInfos = InfoMgr.PTR._lsNewAddMercList;
        bool isChecked = false;
        for (int i = 0; i < mercenaryInfos.Count; i++)
        {
            if (mercenaryInfos[i] == null)
                return false;
            if (serverId == mercenaryInfos[i].iServerId)
            {
                isChecked = true;
                break;
            }
        }

        return isChecked;
    }

    public void SetNotMineIcon(MercenaryTbl tbl, string srIcon, string name, int iGrade, bool isPossibleRebirth = true)
    {
        // 한번도 환생 불가능한 상태면. isPossibleRebirth 가 false
        _pItemSlot.SetSlotMercenary(tbl.i_id, 0, 1);
        // Sets the slot to the dimmed look and clears the new icon, since a not-owned entry can't
        // be new.
        _pItemSlot.SetActiveDimIcon(true, false);
        _pItemSlot.SetActiveNewIcon(false);
        _lbName.text = name;
        _mercTbl = tbl;

        SetHavingMahonAmount(tbl.i_id);
        // If rebirth is possible, enough Mahon shows the rebirth group and hides both the lock and
        // the count, while too few shows the lock and the count. If it is not possible, the lock
        // and the count always show, and this call leaves _goRebirth as it was.
        if (isPossibleRebirth)
        {
            bool isEnoughAmount = CheckEnoughMahonAmount(tbl.i_id);
            ObjectUtils.SetActive(_goRebirth, isEnoughAmount);
            ObjectUtils.SetActive(_goLock, !isEnoughAmount);
            ObjectUtils.SetActive(_lbMahonAmount, !isEnoughAmount);
        }
        else
        {
            ObjectUtils.SetActive(_goLock, true);
            ObjectUtils.SetActive(_lbMahonAmount, true);
        }
    }

    /// <summary>
    /// Looks up every child by path under obj. The item slot is created at 0.8 scale, depth 10,
    /// with its collider off.
    /// </summary>
    void _Init()
    {
        if (_isInit)
            return;

        _tfItemSlotPivot = Utils.GetGameObject(obj, "ItemSlotPivot").transform;
        _pItemSlot = ItemSlot.GetObject(_tfItemSlotPivot, 0.8f);
        _pItemSlot.SetDepth(10);
        _pItemSlot.SetActiveBoxColider(false);

        _goLock = Utils.GetGameObject(obj, "spLock");
        _lbName = Utils.GetGameObject(obj, "lbName").GetComponent<UILabel>();

        _goRebirth = Utils.GetGameObject(obj, "Rebirth");
        GameObject btn = Utils.GetGameObject(_goRebirth, "btnRebirth");
        // Clicks on btnRebirth go to onJJSoundClick, which dispatches on the GameObject's name.
        UIEventListener.Get(btn).onJJClick = onJJSoundClick;

        _goMahonAmount = Utils.GetGameObject(obj, "MahonAmount");
        _spMahonIcon = Utils.GetGameObject(_goMahonAmount, "lbAmount/spIcon").GetComponent<UISprite>();
        _lbMahonAmount = Utils.GetGameObject(_goMahonAmount, "lbAmount").GetComponent<UILabel>();

        _isInit = true;
    }

    /// <summary>
    /// Checks every team's two mercenary slots and three team-buff slots by fixed index, so each
    /// list must hold at least that many entries. The loop keeps going after a match; the result is
    /// the same.
    /// </summary>
    protected bool CheckMyMercenaryTeam(int serverId)
    {
        List<TeamInfo> teamInfos = InfoMgr.PTR._lsTeamInfo;
        bool isUsed = false;

        for (int i = 0; i < teamInfos.Count; i++)
        {
            TeamInfo tInfo = teamInfos[i];

            if (serverId == tInfo.lsMercenary[0] ||
                serverId == tInfo.lsMercenary[1] ||
                serverId == tInfo.lsTeamBuff[0] ||
                serverId == tInfo.lsTeamBuff[1] ||
                serverId == tInfo.lsTeamBuff[2])
            {
                isUsed = true;
            }
        }
        return isUsed;
    }

    public override void onJJSoundClick(UnityEngine.GameObject go, UIEffectSound UISound)
    {
        base.onJJSoundClick(go, UISound);
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        // Dispatch is by GameObject name, so renaming "btnRebirth" in the prefab breaks the link.
        switch (go.name)
        {
            // 용병 환생
            case "btnRebirth":
                RequestRebirthMercenary();
                break;

            default:
                break;
        }
    }

    /// <summary>
    /// 용병개방 프로토콜 송신.
    /// </summary>
    private void RequestRebirthMercenary()
    {
        //// ItemInfo 먼저받고, 이거 받았을때 용병 info(CommonMercenaryInfo 형태!)받기
        bool isContinue = InfoMgr.PTR.CheckiAvailableMercenaryCount(1);
        // Stops without a message when InfoMgr's check for one more mercenary fails.
        if (isContinue == false)
        {
            return;
        }

        // The request carries the table's iinfo_base_id, and an id of 0 sends nothing.
        int itemId = _mercTbl.iinfo_base_id;

        if (itemId == 0)
            return;
        // The loading indicator is hidden first thing in ReceiveEventRMIHandler, on success and on
        // error alike.
        LobbyUIController.Inst.mLoading.show();

        // 용병 개방.
        NetworkMain.Instance.Character_RequestMercenaryNew(itemId, ReceiveEventRMIHandler);
    }

    /// <summary>
    /// 용병개방 프로토콜 수신
    /// 프로토콜 응답: 용병추가, 구슬 개수 변경 -> 윈도우 닫기, 리스트 생성
    /// </summary>
    /// <param name="result"></param>
    /// <param name="packet"></param>
    void ReceiveEventRMIHandler(int result, ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        // A non-zero result shows a localized message keyed by its eSE_TYPE name, and the packet
        // is not read.
        if (result != 0)
        {
            string errMsg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsg(errMsg, true, null);
            return;
        }

        Message msg = new Message(packet);
        byte GoodsCt;
        // Packet order is one byte count, then that many ItemInfo records, then one MercenaryInfo.
        // Reads must follow this order.
        Nettention.Proud.Marshaler.Read(msg, out GoodsCt);

        for (byte i = 0; i < GoodsCt; ++i)
        {
            ItemInfo changedInfo;

            Epic.Marshaler.Read(msg, out changedInfo);

            // A null record or an unknown server id returns at once, so the remaining items and
            // the mercenary after them are not applied.
            if (changedInfo == null)
                return;

            ItemInfo originInfo = InfoMgr.PTR.GetItemInfoFromServerId(changedInfo.iServerId);
            if (originInfo == null)
                return;

            // A count of zero or less removes the item. Otherwise only iCount is copied onto the
            // existing ItemInfo.
            if (changedInfo.iCount <= 0)
                InfoMgr.PTR.RemoveItemInfoFromServerId(changedInfo.iServerId);
            else
                originInfo.iCount = changedInfo.iCount;
        }

        MercenaryInfo resMerc;
        Epic.Marshaler.Read(msg, out resMerc);
        // A mercenary whose iBaseId differs from iTableId is logged and never added.
        if(resMerc.iBaseId != resMerc.iTableId)
        {
            Debug.LogError("조작이 발생하였습니다!");
            return;
        }
        InfoMgr.PTR.AddMercenaryInfo(resMerc);
        MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(resMerc.iTableId);

        // ReOpenMercListPanel is passed as the result view's callback and runs after the result
        // view.
        LobbyUIController.Inst.showGachaOneViewMercenary(tbl, ReOpenMercListPanel);

        // While the Team tutorial group is active, the tutorial steps here on receipt, and
        // ReOpenMercListPanel can step it again.
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team)
        {
            TutorialMgr.PTR.TutorialNextStep();
        }
    }

    /// <summary>
    /// Mecenary List reopen in LotteryResultPanelCompose
    /// </summary>
    void ReOpenMercListPanel()
    {
        // Reopens the mercenary list with HideBackStack, then repeats the Team tutorial check.
        LobbyUIController.Inst.setUI(UIKey.Merc, StackOption.HideBackStack);
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team)
        {
            TutorialMgr.PTR.TutorialNextStep();
        }
    }

    /// <summary>
    /// 소지하고 있는 구슬의 양을 체크
    /// </summary>
    /// <param name="mercTblId">용병 테이블 아이디</param>
    private void SetHavingMahonAmount(int mercTblId)
    {
        // A need of zero or less hides the whole amount group. Otherwise it shows the held count
        // alone if any owned mercenary has this table id, or held/need if none does: 12 held
        // against 30 needed gives "12/30". An unknown table id changes nothing.
        MercenaryTbl mercTbl = MercenaryTblMgr.PTR.Find(mercTblId);
        if (mercTbl == null)
            return;

        int needAmount = mercTbl.iInfoBuyMahonCnt;
        // 해금 불가능 캐릭터
        const int can_not_open_tutorial_mahon_value = 0;
        if (needAmount <= can_not_open_tutorial_mahon_value)
        {
            ObjectUtils.SetActive(_goMahonAmount, false);
            return;
        }
        ObjectUtils.SetActive(_goMahonAmount, true);

        int havingAmount = 0;
        ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromItemId(mercTbl.iEvoStoneId);
        if (itemInfo != null)
            havingAmount = itemInfo.iCount;

        bool isHavingMercenary = CheckHavingMercenary(mercTblId);
        if (isHavingMercenary == true)
        {
            _lbMahonAmount.text = string.Format("{0:0}", havingAmount);
        }
        else
        {
            _lbMahonAmount.text = string.Format("{0:0}/{1:0}", havingAmount, needAmount);
        }
        // The icon position is computed from the label after its text changes, because the label's
        // width follows the text.
        Vector3 pos = ObjectUtils.GetTextForwardPositionAnchorCenter(_spMahonIcon, _lbMahonAmount);
        _spMahonIcon.transform.localPosition = pos;
    }

    /// <summary>
    /// 이미 가지고 있는 용병인지 찾아본다
    /// </summary>
    /// <param name="tableId"></param>
    /// <returns></returns>
    bool CheckHavingMercenary(int tableId)
    {
        // Matches by table id, so any owned copy of that mercenary counts.
        List<MercenaryInfo> havingMercenarys = InfoMgr.PTR.MercenaryInfos;
        for (int i = 0; i < havingMercenarys.Count; i++)
        {
            if (tableId == havingMercenarys[i].iTableId)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 소지하고 있는 구슬의 양을 체크
    /// </summary>
    /// <param name="tableId">용병 테이블 아이디</param>
    private bool CheckEnoughMahonAmount(int tableId)
    {
        MercenaryTbl mercTbl = MercenaryTblMgr.PTR.Find(tableId);
        if (mercTbl == null)
            return false;

        int needAmount = mercTbl.iInfoBuyMahonCnt;
        int havingAmount = 0;

        ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromItemId(mercTbl.iEvoStoneId);
        if (itemInfo != null)
            havingAmount = itemInfo.iCount;

        // A need of zero counts as not enough, so such an entry never shows the rebirth group.
        // With a need of 30, holding 30 returns true and holding 29 returns false.
        if ((havingAmount < needAmount) || (needAmount == 0))
            return false;

        return true;
    }
}
