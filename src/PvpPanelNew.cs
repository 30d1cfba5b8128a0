/*
 * Drives the PvP lobby panel: it shows the player's grade, score, win/loss record, PvP stamina and
 * season countdown, lists three matched opponents and starts a match against the selected one.
 * Opening the panel runs a chain of server calls, each started from the previous callback: my
 * record, then the season open time, then the opponent list, which is reused from InfoMgr when it
 * already has entries. Countdowns run as Timer.PTR callbacks keyed by TimerType, and some are
 * unregistered on back press, on returning home and before the match scene loads. The chosen
 * opponent's account is held in _srUserNickName, set by slot clicks or defaulted to the first
 * slot, and is what StartGame sends to the server.
 */
using UnityEngine;
using System.Collections.Generic;
using Nettention.Proud;

public class PvpPanelNew : UIBase.MainPanel
{
    /// <summary>
    /// Seconds the refresh button stays dimmed after a list refresh; seeded into Timer and shown as
    /// mm:ss by UpdateReflashDelayTime.
    /// </summary>
    private const int REFLASH_DELAY_TIME = 5 ;

    private TeamInfo _pTeamInfo;
    /// <summary>
    /// Shows the player's own PvP team, bound from _pTeamInfo each time the opponent slots are
    /// filled.
    /// </summary>
    private PvpUserInfoItem _pMyTeamInfo;

    private UISprite _spRankIcon;
    private UILabel _lbRankName;
    private UILabel _lbScore;
    private UILabel _lbReflashTimer;
    private UILabel _lbPlayCount;

    private UILabel _lbRecord;
    private UILabel _lbSeasonTimer;
    private UISlider _slSeasonTimerGauge;

    private GameObject _goReplayTimer;
    private UILabel _lbReplayTimer;

    private GameObject _goDimUserList;
    private GameObject _goDimBtnStart;
    private GameObject _goDimReflashBtn;

    private MoveNotice _pMoveNotice;

    [SerializeField]
    protected List<PvPRankInfo> _lsMatch = new List<PvPRankInfo>();
    /// <summary>
    /// One view per matched opponent; slot i shows _lsMatch[i], and the slot objects are named
    /// PvpUserInfo1 to PvpUserInfo3 in that order.
    /// </summary>
    private PvpUserInfoItem[] _pOrtheTeamInfo = new PvpUserInfoItem[3];

    /// <summary>
    /// Filled in onCreate from the toggles under MyPvpInfo/Buttons, so SetPvpSquadType can check
    /// the toggle matching the stored squad type.
    /// </summary>
    private Dictionary<PvpSquadType, UIToggle> _dicTeamSuqad = new Dictionary<PvpSquadType, UIToggle>();

    /// <summary>
    /// Full season length read from the open-time reply; the divisor for the season gauge.
    /// </summary>
    private int     _iOpenTotalTime;
    
    /// <summary>
    /// Read in CbRequestOpenTime, where it picks which of the two reward buttons is visible.
    /// </summary>
    private bool    _bIsReceiveReward   = false;

    private GameObject _btnReward           = null;
    private GameObject _btnReceiveReward    = null;

    /// <summary>
    /// Keeps PrintPvpStaminaRecoveryTime from sending a second base-info request while one is
    /// pending; set when the request goes out and cleared in _CbBaseInfo on success.
    /// </summary>
    private bool    _bIsRequestBaseInfo     = false;

    [SerializeField]
    private string  _srUserNickName;

    public PvpPanelNew() { }

    protected override void onCreate()
    {
        base.onCreate();

        // Widgets are looked up once by their path under the panel root, so the paths must match
        // the prefab hierarchy.
        _pMyTeamInfo = Utils.GetGameObject(obj, "MyPvpTeam/PvpUserInfo").GetComponent<PvpUserInfoItem>();
        _pOrtheTeamInfo[0] = Utils.GetGameObject(obj, "UserPvpInfos/UserList/PvpUserInfo1").GetComponent<PvpUserInfoItem>();
        _pOrtheTeamInfo[1] = Utils.GetGameObject(obj, "UserPvpInfos/UserList/PvpUserInfo2").GetComponent<PvpUserInfoItem>();
        _pOrtheTeamInfo[2] = Utils.GetGameObject(obj, "UserPvpInfos/UserList/PvpUserInfo3").GetComponent<PvpUserInfoItem>();
        _spRankIcon = Utils.GetGameObject(obj, "MyPvpInfo/spRankIcon").GetComponent<UISprite>();
        _lbRankName = Utils.GetGameObject(obj, "MyPvpInfo/lbRankName").GetComponent<UILabel>();
        _lbRecord = Utils.GetGameObject(obj, "MyPvpInfo/lbRecord").GetComponent<UILabel>();
        _lbScore = Utils.GetGameObject(obj, "MyPvpInfo/lbScore").GetComponent<UILabel>();
        _lbReflashTimer = Utils.GetGameObject(obj, "UserPvpInfos/lbReflashTimer").GetComponent<UILabel>();
        _lbPlayCount = Utils.GetGameObject(obj, "Buttons/btnStartGame/lbPlayCount").GetComponent<UILabel>();
        _lbSeasonTimer = Utils.GetGameObject(obj, "MyPvpInfo/lbTimer").GetComponent<UILabel>();
        _slSeasonTimerGauge = Utils.GetGameObject(obj, "MyPvpInfo/slTimer").GetComponent<UISlider>();

        _goReplayTimer = Utils.GetGameObject(obj, "ReplayTimer");
        _lbReplayTimer = Utils.GetGameObject(_goReplayTimer, "lbTimer").GetComponent<UILabel>();
        _goDimUserList = Utils.GetGameObject(obj, "UserPvpInfos/UserList/spDim");
        _goDimBtnStart = Utils.GetGameObject(obj, "Buttons/btnStartGame/spLock");
        // The replay timer and refresh countdown start hidden; the timer callbacks show them when
        // needed.
        ObjectUtils.SetActive(_goReplayTimer, false);

        _goDimReflashBtn = Utils.GetGameObject(obj, "UserPvpInfos/btnReflashList/spDim");
        ObjectUtils.SetActive(_lbReflashTimer, false);

        _pMoveNotice = Utils.GetGameObject(obj, "MoveNotice").GetComponent<MoveNotice>();

        GameObject btns = Utils.GetGameObject(obj, "Buttons");
        // Every direct child of Buttons routes to onJJSoundClick, which dispatches on the child's
        // GameObject name.
        foreach (Transform tr in btns.transform)
        {
            UIEventListener.Get(tr.gameObject, UIEffectSound.NONE).onJJClick = onJJSoundClick;
        }

        GameObject btn1 = Utils.GetGameObject(obj, "UserPvpInfos/btnReflashList");
        UIEventListener.Get(btn1, UIEffectSound.NONE).onJJClick = onJJSoundClick;

        GameObject btns2 = Utils.GetGameObject(obj, "UserPvpInfos/UserList");
        // Each child of UserList, including the spDim overlay, gets onClickMatUp; only the three
        // PvpUserInfo names select an opponent.
        foreach (Transform tr in btns2.transform)
        {
            UIEventListener.Get(tr.gameObject, UIEffectSound.NONE).onJJClick = onClickMatUp;
        }

        GameObject btns3 = Utils.GetGameObject(obj, "MyPvpInfo/Buttons");

        // Children are mapped to squad types by sibling order starting at ATTACK: the first child
        // gets ATTACK, the next ATTACK + 1, and so on. The counter advances even for a child with
        // no UIToggle, so later children keep their position-based type.
        int i = (int)PvpSquadType.ATTACK;
        foreach (Transform tr in btns3.transform)
        {
            UIEventListener.Get(tr.gameObject, UIEffectSound.NONE).onJJClick = onClickTeamSquad;

            UIToggle pUIToggle = tr.GetComponent<UIToggle>();
            if (pUIToggle != null)
            {
                _dicTeamSuqad.Add((PvpSquadType)i, pUIToggle);
            }

            i++;
        }

        _btnReward          = Utils.GetGameObject(obj, "Buttons/btnReward");
        _btnReceiveReward   = Utils.GetGameObject(obj, "Buttons/btnReceiveReward");
    }

    public override void onAddStack(UIKey topPanel)
    {
        base.onAddStack(topPanel);

        // Runs before the team info is read, so an empty PvP slot is already filled from the
        // default team.
        InitEmptyTeamDeck();

        // Without a PvP team the panel stays unpopulated and no server calls are made.
        _pTeamInfo = InfoMgr.PTR.GetPvpTeamInfo();

        if (_pTeamInfo == null)
            return;

        SetMoveNotice();
        SetPvpStaminaCount();

        // Starts the load chain; the loading indicator is hidden in _CbPvpRecord whatever the
        // result.
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Pvp_RequestMyRecord(_CbPvpRecord);
    }

    public override bool onBackPressed()
    {
        // Stops the stamina and season countdowns so their callbacks no longer write to this
        // panel's labels after it closes.
        Timer.PTR.Unregister(Timer.TimerType.PVP_STAMINA_RECOVERY_TIME);
        Timer.PTR.Unregister(Timer.TimerType.PVP_OPEN_REMAIN_TIME);

        return base.onBackPressed();
    }

    private void SetDefaultMatchPlayer()
    {
        // Clears the selection, then picks slot 0 so Start works without a tap; needs _lsMatch to
        // hold at least one entry.
        _pOrtheTeamInfo[0].SetActive(false);
        _pOrtheTeamInfo[1].SetActive(false);
        _pOrtheTeamInfo[2].SetActive(false);

        _srUserNickName = string.Empty;

        _pOrtheTeamInfo[0].SetActive(true);
        _srUserNickName = _lsMatch[0].srAccount;
    }

    private void InitEmptyTeamDeck()
    {
        TeamInfo    pMyTeamInfo = InfoMgr.PTR._lsTeamInfo[(int)TeamType.NORMAL_DEFAULT_0];
        TeamInfo    pPvpTeamInfo = InfoMgr.PTR._lsTeamInfo[(int)TeamType.PVP];

        // If either the hero or the transformer id is 0, both are copied from the default team and
        // both changes are sent with no callback, so the local values change without waiting for
        // the server.
        if (pPvpTeamInfo.iHero == 0 || pPvpTeamInfo.iTransformer == 0)
        {
            pPvpTeamInfo.iHero = pMyTeamInfo.iHero;
            pPvpTeamInfo.iTransformer = pMyTeamInfo.iTransformer;

            NetworkMain.Instance.BaseInfo_RequestPVPTeamHeroChange(pPvpTeamInfo.iHero, null);
            NetworkMain.Instance.BaseInfo_RequestPVPTeamTransformerChange(pPvpTeamInfo.iTransformer, null);
        }
    }

    private void SetPvpSquadType()
    {
        PvpSquadType    ePvpSquadType = InfoMgr.PTR.ePvpSquadType;

        // NONE leaves every toggle as it is; any other value must have a key in _dicTeamSuqad or
        // the indexer throws KeyNotFoundException.
        if (ePvpSquadType != PvpSquadType.NONE)
        {
            _dicTeamSuqad[ePvpSquadType].value = true;
        }
    }

    private void SetPvpStaminaCount()
    {
        // Stamina is shown against a fixed cap of 5, e.g. "3/5"; the same 5 is the full-stamina
        // test in PrintPvpStaminaRecoveryTime.
        string sCount = string.Format("{0}/{1}", InfoMgr.PTR._kAccountInfo.iPVPStamina, 5);

        _lbPlayCount.text = sCount;
    }

    void SetRecord()
    {
        int iWin = InfoMgr.PTR._kMatchRecord.iWin;
        int iLose = InfoMgr.PTR._kMatchRecord.iLose;

        string sWin = Localize.Get("txt_win");
        string sLose = Localize.Get("txt_lose");

        // Each count is followed directly by its localized word, with one space between the pairs,
        // e.g. 12 wins and 7 losses print as "12" plus the win text, a space, then "7" plus the
        // lose text.
        _lbRecord.text = string.Format("{0}{1} {2}{3}", iWin, sWin, iLose, sLose);
    }

    void _CbPvpRecord(int Result, ByteArray Packet)
    {
        Networks.Log("_CbPvPRecord result : " + Result);

        LobbyUIController.Inst.mLoading.hide();

        // On failure the error code's enum name is the localization key and the chain stops, so
        // open time and the opponent list are not requested.
        if (Result != (int)eSE_TYPE.eSE_OK)
        {
            string stemp = Localize.Get(((eSE_TYPE)Result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(stemp, null);

            return;
        }

        // Created on first use so the fields below have a record to write into.
        if (InfoMgr.PTR._kMatchRecord == null)
        {
            InfoMgr.PTR._kMatchRecord = new PvPRecordInfo();
        }

        Message m = new Message(Packet);

        // pvp 랭킹 정보
        PvPRankInfo info;
        // The reads must follow the server's order: rank info, then current stamina, then seconds
        // until recovery.
        Epic.Marshaler.Read(m, out info);
        InfoMgr.PTR._kPvPRankInfo = info;

        // pvp 레코드
        PvPRecordInfo pPvPrecordInfo = InfoMgr.PTR._kMatchRecord;
        pPvPrecordInfo.iRank = info.iRank;
        pPvPrecordInfo._LoseChanged = info.iLoseChanged;
        pPvPrecordInfo.iWin = info.iWin;
        pPvPrecordInfo.iLose = info.iLose;
        pPvPrecordInfo.iTeamScore = info.iTeamScore;
        // The team score also feeds the PVP point value in the trade shop cost info.
        InfoMgr.PTR._pTradeShopCost.iPVPPoint = info.iTeamScore;

        // pvp 스다미나
        int iCurrentPvpStamina;
        m.Read(out iCurrentPvpStamina);
        InfoMgr.PTR._kAccountInfo.iPVPStamina = iCurrentPvpStamina;

        // 회복까지 남은 시간
        int iTime;
        m.Read(out iTime);
        // Negative remaining time is clamped to 0 before it seeds the stamina timer.
        if (iTime <= 0)
        {
            iTime = 0;
        }
        Timer.PTR._iPvpStaminaRecoveryTime = iTime;
        // PrintPvpStaminaRecoveryTime is the tick callback; it shows mm:ss and requests fresh base
        // info once the countdown reaches zero.
        Timer.PTR.Register(PrintPvpStaminaRecoveryTime, Timer.TimerType.PVP_STAMINA_RECOVERY_TIME);

        // 점수
        int iScore = InfoMgr.PTR._kMatchRecord.iTeamScore;
        // "{0:0}" prints the integer score with no separators, e.g. 1500 as "1500".
        _lbScore.text = string.Format("{0:0}", iScore);

        SetMyPvpGrade();
        SetRecord();

        // Continues the open chain; the opponent list is loaded from CbRequestOpenTime.
        RequestOpenTime();
    }

    void _cbPvpMatchList(int result, Nettention.Proud.ByteArray Packet)
    {
        Dbg.Log(2, string.Format("_CbPvpMatchList : result : {0}", result));

        LobbyUIController.Inst.mLoading.hide();

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string sCommand = Localize.Get(((eSE_TYPE)result).ToString());
            // Unlike the other failures here, dismissing this message calls BackHome and leaves
            // the panel.
            LobbyUIController.Inst.showMsgWithBtn(sCommand, BackHome);

            return;
        }

        Nettention.Proud.Message m = new Nettention.Proud.Message(Packet);
        List<PvPRankInfo> vec;
        Epic.Marshaler.Read(m, out vec);

        // 매치업한 유저들 정보
        MakeUserData(vec);
        // MakeUserData has already filled the three slots and picked the default opponent before
        // the list is handed to InfoMgr.
        InfoMgr.PTR.PvpEnemyListUpdated(vec);

        // 저장된 추가인원 선택
        SetPvpSquadType();
        // Restores the stored squad toggle, then selects slot 0 again.
        SetDefaultMatchPlayer();
    }

    protected void MakeUserData(List<PvPRankInfo> PvList)
    {
        // Replaces the cached match list, then binds my team and the first three entries; indexes
        // 0 to 2 need at least three entries or List throws ArgumentOutOfRangeException.
        _lsMatch.Clear();
        _lsMatch.AddRange(PvList);

        _pMyTeamInfo.SetMyTeam(_pTeamInfo, PvpUserInfoItem.eTYPE.LOBBY);
        _pOrtheTeamInfo[0].SetUserTeam(_lsMatch[0], PvpUserInfoItem.eTYPE.LOBBY);
        _pOrtheTeamInfo[1].SetUserTeam(_lsMatch[1], PvpUserInfoItem.eTYPE.LOBBY);
        _pOrtheTeamInfo[2].SetUserTeam(_lsMatch[2], PvpUserInfoItem.eTYPE.LOBBY);

        SetDefaultMatchPlayer();
    }

    void UpdateMatchList()
    {
        LobbyUIController.Inst.mLoading.show();
        // The reply arrives in _cbPvpMatchList, which replaces _lsMatch and resets the selection
        // to slot 0.
        NetworkMain.Instance.Pvp_Request4List(_cbPvpMatchList);
    }

    void StartGame()
    {
        // Stops without a request when the inventory check fails.
        bool bAvailable = InfoMgr.PTR.CheckiAvailableInventoryCount((int)CheckAddItemType.PVP);
        if (bAvailable == false)
        {
            return;
        }

        StopCoroutine("CheckReflashDelayTime");

        LobbyUIController.Inst.mLoading.show();
        // Requests the selected opponent's full data by account; the reply in _CbMatchEnemyInfo
        // loads the match scene.
        NetworkMain.Instance.Pvp_RequestEnemyInformation(_srUserNickName, _CbMatchEnemyInfo);
    }

    void _CbMatchEnemyInfo(int result, Nettention.Proud.ByteArray Packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string sCommand = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(sCommand);

            return;
        }

        Nettention.Proud.Message m = new Nettention.Proud.Message(Packet);
        PvPEnemyInfo pPvPEnemyInfo = InfoMgr.PTR._pPvPEnemyInfo;

        // Fields are read in the server's order: uid, name, account level, item list, hero,
        // transformer, mercenaries, hero skill data; reordering any read would shift the rest.
        m.Read(out pPvPEnemyInfo.EnemyUID);
        m.Read(out pPvPEnemyInfo.srName);
        m.Read(out pPvPEnemyInfo.iAccountLevel);

        // 적 계정 아이템 정보
        Epic.Marshaler.Read(m, out pPvPEnemyInfo.lsItem);

        //영웅
        HeroInfo pvphero = new HeroInfo();
        Epic.Marshaler.Read(m, out pvphero);
        pvphero.SetTempSkillId();
        InfoMgr.PTR.PvpHeroInfo(pvphero);

        TransformerInfo _kCarinfo;
        Epic.Marshaler.Read(m, out _kCarinfo);
        InfoMgr.PTR.PvpTransformerInfo(_kCarinfo);

        //pvp용 용병(동료) 정보가 따로 들어오고있다.
        List<MercenaryInfo> vecPvpMercenary = new List<MercenaryInfo>();
        Epic.Marshaler.Read(m, out vecPvpMercenary);

        // Both mercenary slots are zeroed first, so a reply with fewer than two mercenaries leaves
        // the missing slots empty instead of holding a previous opponent's values; entry i goes to
        // slot i + 1.
        InfoMgr.PTR._pPvPEnemyInfo.pMercenary1.iTableId = 0;
        InfoMgr.PTR._pPvPEnemyInfo.pMercenary1.iServerId = 0;
        InfoMgr.PTR._pPvPEnemyInfo.pMercenary2.iTableId = 0;
        InfoMgr.PTR._pPvPEnemyInfo.pMercenary2.iServerId = 0;
        //인덱스로 세팅했다. 
        for (int i = 0; i < vecPvpMercenary.Count; ++i)
            InfoMgr.PTR.PvpMercenaryInfo(vecPvpMercenary[i], i+1);

        //서버에서 가져온다
        InfoMgr.PTR._lsPvpOrtherHeroSkillInfoData.Clear();
        // The skill list is emptied and then replaced by the list read from the packet.
        Epic.Marshaler.Read(m, out InfoMgr.PTR._lsPvpOrtherHeroSkillInfoData);

        // The stamina countdown is dropped before the scene change so its callback stops updating
        // this panel's label.
        Timer.PTR.Unregister(Timer.TimerType.PVP_STAMINA_RECOVERY_TIME);

        LoadScene.ShowLoadScene("StagePvP");
    }

    public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
    {
        base.onJJSoundClick(go, UISound);

        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");


        // Dispatch is by the clicked GameObject's name; renaming a button in the prefab disables
        // its action with no error.
        switch (go.name)
        {
            case "btnPvpShop":
                // In the PVP tutorial group, the shop, rank and reward buttons and a valid start
                // press each advance one tutorial step before acting.
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.PVP)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }

                LobbyUIController.Inst.OpenTradeShop(UIKey.TRADE_SHOP_PVP);
                break;

            case "btnRank":
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.PVP)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }

                LobbyUIController.Inst.CbPvpRankingPopup();
                break;
            case "btnTeamManage":
                LobbyUIController.Inst.setUI(UIKey.Team, StackOption.HideBackStack);
                break;

            case "btnStartGame":
                // Start only proceeds when an opponent is selected; StartGame is handed to the
                // team check popup as its callback.
                if (CheckSelectedUser())
                {
                    if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.PVP)
                    {
                        TutorialMgr.PTR.TutorialNextStep();
                    }

                    LobbyUIController.Inst.ShowTeamCheckPopup(_pTeamInfo, StartGame);
                }
                break;

            case "btnReward":
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.PVP)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }

                LobbyUIController.Inst.ShowPvpRewardPopup();
                break;

            case "btnReflashList":
                // Requests a new list and starts the five-second countdown on the refresh button.
                RefreshMatchupList();
                break;

            case "btnReceiveReward":
                RequestRankReward();
                break;
        }
    }

    void onClickMatUp(GameObject btn, UIEffectSound sound)
    {
        onJJSoundPlay(sound);

        // All slots are turned off and the target cleared first, so a click on any other child,
        // such as spDim, leaves no opponent selected.
        _pOrtheTeamInfo[0].SetActive(false);
        _pOrtheTeamInfo[1].SetActive(false);
        _pOrtheTeamInfo[2].SetActive(false);

        _srUserNickName = string.Empty;

        switch (btn.name)
        {
            case "PvpUserInfo1":
                _pOrtheTeamInfo[0].SetActive(true);
                _srUserNickName = _lsMatch[0].srAccount;
                break;
            case "PvpUserInfo2":
                _pOrtheTeamInfo[1].SetActive(true);
                _srUserNickName = _lsMatch[1].srAccount;
                break;
            case "PvpUserInfo3":
                _pOrtheTeamInfo[2].SetActive(true);
                _srUserNickName = _lsMatch[2].srAccount;
                break;
        }
    }

    void onClickTeamSquad(GameObject btn, UIEffectSound sound)
    {
        onJJSoundPlay(sound);

        // Only stores the choice in InfoMgr; SetPvpSquadType restores the matching toggle on the
        // next list reply.
        switch (btn.name)
        {
            case "btnTypeAtk":
                InfoMgr.PTR.SetPvpSquadType(PvpSquadType.ATTACK);
                break;
            case "btnTypeDef":
                InfoMgr.PTR.SetPvpSquadType(PvpSquadType.DEFENSE);
                break;
            case "btnTypeBalance":
                InfoMgr.PTR.SetPvpSquadType(PvpSquadType.BALANCE);
                break;
        }
    }

    void BackHome()
    {
        // Drops the cool-time and season timers before switching to the home UI.
        Timer.PTR.Unregister(Timer.TimerType.PVP_REMAIN_COOL_TIME);
        Timer.PTR.Unregister(Timer.TimerType.PVP_OPEN_REMAIN_TIME);
        LobbyUIController.Inst.setUI(UIKey.Home, StackOption.HideBackStack);
    }

    void PrintPvpStaminaRecoveryTime(int time)
    {
        int iStamina = InfoMgr.PTR._kAccountInfo.iPVPStamina;
        // With no stamina left, the start button and the opponent list are dimmed.
        if (iStamina <= 0)
        {
            SetActiveDimIcons(true);
        }
        else
        {
            SetActiveDimIcons(false);
        }

        // Seconds become mm:ss, e.g. 125 becomes "02:05".
        int iMin = time / 60;
        int iSec = time % 60;
        _lbReplayTimer.text = string.Format("{0:00}:{1:00}", iMin, iSec);

        // At zero with stamina under 5, one base-info request is sent and the flag blocks repeats.
        // At zero with full stamina the countdown is unregistered and hidden, skipping the final
        // show.
        if (iStamina < 5 && _bIsRequestBaseInfo == false && time <= 0)
        {
            LobbyUIController.Inst.mLoading.show();
            NetworkMain.Instance.BaseInfo_RequestAll(_CbBaseInfo);

            _bIsRequestBaseInfo = true;
        }
        else if (iStamina >= 5 && time <= 0)
        {
            Timer.PTR.Unregister(Timer.TimerType.PVP_STAMINA_RECOVERY_TIME);
            ObjectUtils.SetActive(_goReplayTimer, false);
            return;
        }

        ObjectUtils.SetActive(_goReplayTimer, true);
    }

    void _CbBaseInfo(int result)
    {
        LobbyUIController.Inst.mLoading.hide();

        Networks.Log("_CbBaseInfo result : " + result);

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string s = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(s);

            return;
        }

        InfoMgr.PTR.UpdateTopbar();
        SetPvpStaminaCount();

        // The flag is cleared only after a successful reply, once the top bar and the stamina
        // label are refreshed.
        _bIsRequestBaseInfo = false;
    }

    void SetActiveDimIcons(bool isActive)
    {
        ObjectUtils.SetActive(_goDimBtnStart, isActive);
        ObjectUtils.SetActive(_goDimUserList, isActive);
    }

    bool CheckSelectedUser()
    {
        // Compared with string.Empty, the value every selection reset writes.
        if(_srUserNickName == string.Empty)
        {
            string sText = Localize.Get("msg_choice_pvp_adversary");
            LobbyUIController.Inst.showMsgWithBtn(sText);

            return false;
        }

        return true;
    }

    private void RefreshMatchupList()
    {
        // 매치업 리스트 가져오기
        UpdateMatchList();

        // Seeds the countdown at 5 seconds and calls the callback once right away so the dim and
        // label appear without waiting for the first tick.
        Timer.PTR._iPvpUserListRefreshTime = REFLASH_DELAY_TIME;
        Timer.PTR.Register(UpdateReflashDelayTime, Timer.TimerType.PVP_USER_LIST_REFRESH_TIME);
        UpdateReflashDelayTime(REFLASH_DELAY_TIME);
    }

    void UpdateReflashDelayTime(int time)
    {
        // With no label the countdown just unregisters itself.
        if (_lbReflashTimer == null)
        {
            Timer.PTR.Unregister(Timer.TimerType.PVP_USER_LIST_REFRESH_TIME);
            return;
        }

        // While time remains the button's dim and label are visible; at zero or below, time is
        // clamped to 0, both are hidden and the countdown is unregistered, so the label last reads
        // "00:00".
        if (time > 0)
        {
            ObjectUtils.SetActive(_goDimReflashBtn, true);
            ObjectUtils.SetActive(_lbReflashTimer, true);
        }
        else
        {
            time = 0;
            ObjectUtils.SetActive(_goDimReflashBtn, false);
            ObjectUtils.SetActive(_lbReflashTimer, false);
            Timer.PTR.Unregister(Timer.TimerType.PVP_USER_LIST_REFRESH_TIME);
        }

        int iMin = time / 60;
        int iSec = time % 60;
        _lbReflashTimer.text = string.Format("{0:00}:{1:00}", iMin, iSec);
    }

    void SetMoveNotice()
    {
        string srText = Localize.Get("msg_notice_pvp_lobby");
        _pMoveNotice.SetNoticeMessege(srText, 10);
    }

    void SetMyPvpGrade()
    {
        PvPRankInfo kPvPRankInfo = InfoMgr.PTR._kPvPRankInfo;
        // A null table lookup leaves the previous icon and name in place.
        PvpTbl pTable = InfoMgr.PTR.GetPvpTblFromRankInfo(kPvPRankInfo);

        if (pTable == null)
            return;

        _spRankIcon.SetSpriteSet(pTable.srIcon);

        string srRankName;
        StringMgr.PTR.GetPvpGradeName(pTable.i_id, out srRankName);
        _lbRankName.text = srRankName;
    }

    void PrintOpenRemainTime(int iRemainTime)
    {
        // At zero or below the season is shown as ended, with an empty gauge.
        if (iRemainTime <= 0)
        {
            _lbSeasonTimer.text = Localize.Get("txt_end_of_season");
            _slSeasonTimerGauge.value = 0;
            return;
        }

        // Splits seconds into days, hours and minutes and drops the seconds, e.g. 90061 gives 1
        // day, 1 hour, 1 minute, printed "01:01:01". The gauge is remaining over total, e.g. 0.5
        // at half the season.
        int iDay = iRemainTime / 86400;
        int iHour = (iRemainTime % 86400) / 3600;
        int iMin = (iRemainTime % 3600) / 60;
        _lbSeasonTimer.text = string.Format("{0:00}:{1:00}:{2:00}", iDay, iHour, iMin);
        _slSeasonTimerGauge.value = (float)iRemainTime / (float)_iOpenTotalTime;
    }

    void RequestOpenTime()
    {
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Pvp_RequestOpenTime(CbRequestOpenTime);
    }

    void CbRequestOpenTime(int result, ByteArray Packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string stemp = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(stemp);

            return;
        }

        Nettention.Proud.Message m = new Nettention.Proud.Message(Packet);

        int iOpenTotalTime = 0;
        int iOpenRemainTime = 0;

        // Total season length is read before remaining time.
        m.Read(out iOpenTotalTime);
        m.Read(out iOpenRemainTime);

        _iOpenTotalTime = iOpenTotalTime;
        Timer.PTR._iPvpOpenRemainTime = iOpenRemainTime;
        Timer.PTR.Register(PrintOpenRemainTime, Timer.TimerType.PVP_OPEN_REMAIN_TIME);

        // Exactly one of the two reward buttons is shown.
        if (_bIsReceiveReward == true)
        {
            ObjectUtils.SetActive(_btnReceiveReward, true);
            ObjectUtils.SetActive(_btnReward, false);
        }
        else
        {
            ObjectUtils.SetActive(_btnReceiveReward, false);
            ObjectUtils.SetActive(_btnReward, true);
        }

        //매치업한 유저들 목록 만들기
        List<PvPRankInfo> vec = InfoMgr.PTR._vecPvPEnemyList;

        // 기존 매치업 리스트가 있으면 UI 생성
        if (vec.Count > 0)
        {
            MakeUserData(vec);
        }
        else
        {
            LobbyUIController.Inst.mLoading.show();
            NetworkMain.Instance.Pvp_Request4List(_cbPvpMatchList);
        }
    }

    void RequestRankReward()
    {
        LobbyUIController.Inst.mLoading.show();
        // The reply is handled in CbRequestRankReward.
        NetworkMain.Instance.Pvp_RequestRankReward(CbRequestRankReward);
    }

    void CbRequestRankReward(int result)
    {
        LobbyUIController.Inst.mLoading.hide();

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string stemp = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(stemp);

            return;
        }

        // Success shows two localized lines joined by a newline.
        string s = Localize.Get("msg_receive_complete");
        string s2 = Localize.Get("msg_received_by_post");
        s = string.Format("{0}\n{1}", s, s2);
        LobbyUIController.Inst.showMsgWithBtn(s);
    }
}
