/*
 * Runs the infinite-dungeon lobby panel. On each push onto the UI stack it sets a notice and
 * requests the player's dungeon info; the reply fills a 100-row floor list, scrolls to the current
 * floor, sets the score and best-floor labels and starts a countdown timer. The stored values feed
 * the three popups and the play-start request, all launched from the Buttons children and routed
 * by object name in onJJSoundClick. A successful start reply updates stamina and its recovery
 * timer, records the chosen floor in InfinityStageMgr, unregisters all timers and loads the
 * dungeon scene. A back press first closes any open popup; only when none is open does it clear
 * the floor grid and stop the countdown.
 */
using System;
using UnityEngine;

public class UIInfinityDungeon : UIBase.MainPanel
{
    /// <summary>
    /// Number of floor rows built, and the base for mapping a floor to its row: row i shows floor
    /// 100 - i.
    /// </summary>
    private const int MAX_FLOOR_COUNT = 100;

    private UILabel _lbFloorLv;
    private UILabel _lbScore;
    private UILabel _lbReflashTime;

    private UISlider _slReflashTime;

    private MoveNotice _pTopNotice;

    private UIReuseScrollView _svReuseScrollView;
    private UIReuseGrid _gdReuseGrid;

    private int _iScore;
    private int _iCurFloor;
    private int _iSaveFloor;
    private int _iMaxFloor;
    private int _iCloseHour;                    // 이벤트 종료까지 남은 시간(초).

    private int _iMyRankPersent;
    private int _iMyRank;
    private int _iMyRankRewardTblId;

    private int _iOpenTotalTime;                // 시간 진행 Bar를 계산하기 위해 이벤트가 열리고 난 후 남은 시간.

    // 팝업
    private InfinityInfoPopup _pInfinityInfoPopup;
    private InfinityPointRewardPopup _pInfinityPointRewardPopup;
    private InfinityRankPopup _pInfinityRankPopup;

    /// <summary>
    /// Every child of Buttons is registered with UIEffectSound.NONE, and the click handler plays
    /// the button sound itself.
    /// </summary>
    protected override void onCreate()
    {
        base.onCreate();

        _lbFloorLv       = Utils.GetGameObject(obj, "Infomation/lbTextValue01").GetComponent<UILabel>();
        _lbScore         = Utils.GetGameObject(obj, "Infomation/lbTextValue02").GetComponent<UILabel>();
        _lbReflashTime   = Utils.GetGameObject(obj, "Infomation/lbTextValue03").GetComponent<UILabel>();

        _slReflashTime   = Utils.GetGameObject(obj, "Infomation/slTimer").GetComponent<UISlider>();

        _pTopNotice      = Utils.GetGameObject(obj, "MoveNotice").GetComponent<MoveNotice>();

        _svReuseScrollView = Utils.GetGameObject(obj, "ReuseScrollView").GetComponent<UIReuseScrollView>();
        _gdReuseGrid = Utils.GetGameObject(obj, "ReuseScrollView/ReuseGrid").GetComponent<UIReuseGrid>();

        GameObject goBtns = Utils.GetGameObject(obj, "Buttons");
        foreach (Transform goBtn in goBtns.transform)
        {
            UIEventListener.Get(goBtn.gameObject, UIEffectSound.NONE).onJJClick = onJJSoundClick;
        }

        _pInfinityInfoPopup = Utils.GetGameObject(obj, "InfinityInfoPopup").GetComponent<InfinityInfoPopup>();
        _pInfinityPointRewardPopup = Utils.GetGameObject(obj, "InfinityPointRewardPopup").GetComponent<InfinityPointRewardPopup>();
        _pInfinityRankPopup = Utils.GetGameObject(obj, "InfinityRankPopup").GetComponent<InfinityRankPopup>();
    }

    /// <summary>
    /// Dispatch is by GameObject name. The values passed to the popups and the start request come
    /// from the last RequestInfinityInfo reply. They stay 0 until a reply arrives, and the point
    /// and rank popups show 0 as "---".
    /// </summary>
    public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
    {
        base.onJJSoundClick(go, UISound);
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        Vector3 v3Eff     = go.transform.position;

        switch (go.name)
        {
            case "btnStartGame":    NetworkMain.Instance.Stage_RequestInfinityPlayStart(_iCurFloor, cbRequestInfinityPlayStart); break;
            case "btnTower":        SetFloor(_iCurFloor); break;
            case "btnRank":
                // 튜토리얼을 위한 변수
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.INFINITE)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
    
                _pInfinityRankPopup.SetData(_iScore, _iMyRank);
                break;
            case "btnReward": 
                // 튜토리얼을 위한 변수
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.INFINITE)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }

                // The reward popup receives the score as its point value and the best floor as its
                // career-high value.
                _pInfinityPointRewardPopup.SetData(_iScore, _iMaxFloor);
                break;          
            case "btnInfomation":
                // 튜토리얼을 위한 변수
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.INFINITE)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
    
                _pInfinityInfoPopup.ShowAndSetData(_iMyRank, _iMyRankPersent, _iMyRankRewardTblId);
                break;
            case "btnTeam":
                // 튜토리얼을 위한 변수
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.INFINITE)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }

                LobbyUIController.Inst.setUI(UIKey.Team, StackOption.HideBackStack);      
                break;     
        }
    }

    /// <summary>
    /// Runs each time the panel is put on the stack, so the info request repeats on every entry,
    /// and with it the floor list build and timer setup.
    /// </summary>
    public override void onAddStack(UIKey topPanel)
    {
        base.onAddStack(topPanel);

        // 상단에 뜨는 Notice이다.
        string strMsg = Localize.Get("msg_notice_trade_shop_infinite");
        _pTopNotice.SetNoticeMessege(strMsg);

        NetworkMain.Instance.Stage_RequestInfinityInfo(RequestInfinityInfo);
    }

    private void RequestInfinityInfo(int result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log("RequestInfinityInfo result : " + result);

        // -- 예약된 exception이면 early out
        if (result != 0)
        {
            string strMsg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsg(strMsg, true, null);                      // 잘못된 타입이다.

            return;
        }

        // The eight values must be read in exactly this order, since they sit in sequence in the
        // packet.
        Nettention.Proud.Message message = new Nettention.Proud.Message(packet);
       
        // State내 Server에서 Network에 전달 된 변화를 가져온다.
        Nettention.Proud.Marshaler.Read(message, out _iScore);             // 내가 획득한 점수
        Nettention.Proud.Marshaler.Read(message, out _iCurFloor);          // 현재 층
        Nettention.Proud.Marshaler.Read(message, out _iSaveFloor);         // 세이브 된 층 
        Nettention.Proud.Marshaler.Read(message, out _iMaxFloor);          // 최대 층

        Nettention.Proud.Marshaler.Read(message, out _iMyRankPersent);     // 내 순위 %
        Nettention.Proud.Marshaler.Read(message, out _iMyRank);            // 내 순위
        Nettention.Proud.Marshaler.Read(message, out _iMyRankRewardTblId); // 내 순위 테이블 아이디

        Nettention.Proud.Marshaler.Read(message, out _iCloseHour);         // 현재 시간으로부터 이벤트 종료까지 남은 시간

        // The list is built before SetFloor so the grid already has its rows when it is scrolled.
        // Each row is also given _iCurFloor, which is read just above.
        InitFloorItemData();
        SetFloor(_iCurFloor);
        SetCareerHigh(_iMaxFloor);                                              // 최대 층을 호출하여 내 최고 기록을 출력한다. 
        SetScore(_iScore);
        // Timer를 셋팅한다.
        // 1일 = 86400초, 1시간 = 3600초, 1분 = 60초, 
        // 변환한다. d : h : m.

        _iOpenTotalTime = _iCloseHour;
        // _iOpenTotalTime keeps the starting value as the slider's full length. The Timer is
        // seeded with the same count before PrintOpenRemainTime is registered under
        // INFINITY_DUNGEON_TIME.
        Timer.PTR._iInfinityDungeonOpenRemainTime = _iCloseHour; 
        Timer.PTR.Register(PrintOpenRemainTime, Timer.TimerType.INFINITY_DUNGEON_TIME);
    }

    /// <summary>
    /// Returns true to consume the back press while any popup is open, closing all three at once.
    /// Otherwise the floor grid is emptied and the countdown unregistered, so the next entry starts
    /// fresh, and the base class handles leaving.
    /// </summary>
    public override bool onBackPressed()
    {
        // 팝업이 활성화 되어 있다면
        if (_pInfinityInfoPopup.isActive || 
            _pInfinityPointRewardPopup.isActive || 
            _pInfinityRankPopup.isActive)
        {
            _pInfinityInfoPopup.SwitchPanel(false);
            _pInfinityPointRewardPopup.SwitchPanel(false);
            _pInfinityRankPopup.SwitchPanel(false);

            return true;
        }
        else
        {
            _gdReuseGrid.ClearItem();
            Timer.PTR.Unregister(Timer.TimerType.INFINITY_DUNGEON_TIME);         
            return base.onBackPressed();
        }
    }

    /// <summary>
    /// Converts a floor to a grid row with row = 100 - floor, then steps one row back except near
    /// either end. Floor 50 gives 50 - 1 = 49, and floor 100 or higher clamps to 0. Floors 1 to 4
    /// give rows 99 to 96 unchanged, while floor 5 gives 95 - 1 = 94.
    /// </summary>
    private void SetFloor(int floorLevel)
    {
        int index = MAX_FLOOR_COUNT - floorLevel;
        if (index <= 0)
        {
            index = 0;
        }
        else if (index >= (MAX_FLOOR_COUNT - 4))
        {
            index = MAX_FLOOR_COUNT - floorLevel;
        }
        else
        {
            index -= 1;
        }

        _gdReuseGrid.SetPostion(index);
    }

    /// <summary>
    /// The best floor reaches the _lbFloorLv label through this method.
    /// </summary>
    private void SetCareerHigh(int level)
    {
        _lbFloorLv.text = string.Format("{0}", level);
    }

    private void SetScore(int score)
    {
        _lbScore.text = string.Format("{0}", score);
    }

    /// <summary>
    /// Only deactivates obj; the grid and the countdown timer are left as they are.
    /// </summary>
    public void hide()
    {
        ObjectUtils.SetActive(this.obj, false);
    }

    /// <summary>
    /// Adds MAX_FLOOR_COUNT cells without clearing first. Row i shows floor 100 - i, so row 0 is
    /// floor 100 and row 99 is floor 1. The grid is emptied in onBackPressed.
    /// </summary>
    private void InitFloorItemData()
    {
        for (int i = 0; i < MAX_FLOOR_COUNT; i++)
        {
            ItemCellData pItemCellData              = new ItemCellData();
            pItemCellData.Index                     = i;
            pItemCellData.m_srIntinityFloorName     = Localize.Get("btn_infinity_dungeon");
            pItemCellData.m_iIntinityFloorIndex     = MAX_FLOOR_COUNT - i;
            pItemCellData.m_iCurrentInfinityFloorIndex = _iCurFloor;

            _gdReuseGrid.AddItem(pItemCellData);
        }
        
        _gdReuseGrid.UpdateAllCellData();
    }

    #region ---------- 정렬
    /// <summary>
    /// Comparing b to a, rather than a to b, yields descending name order when this is used as a
    /// Comparison.
    /// </summary>
    private int SortByNameDesc(Transform a, Transform b)
    {
        return string.Compare(b.name, a.name);
    }
    #endregion

    #region -------------------- Control 서버 요청
    private void cbRequestInfinityPlayStart(int result, Nettention.Proud.ByteArray packet)
    {
        Networks.Log("cbRequestInfinityPlayStart result : " + result);
        LobbyUIController.Inst.mLoading.hide();

        // -- 예약된 exception이면 early out
        if (result != 0)
        {
            string strMsg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(strMsg);                      // 잘못된 타입이다.
            
            return;
        }

        Nettention.Proud.Message message = new Nettention.Proud.Message(packet);

        // The packet holds a byte, the new stamina and a long time value, read in that order.
        byte whatReceive;
        Nettention.Proud.Marshaler.Read(message, out whatReceive);

        int Stamina;
        Nettention.Proud.Marshaler.Read(message, out Stamina);

        long CurVirtHour;
        Nettention.Proud.Marshaler.Read(message, out CurVirtHour);

        InfoMgr.PTR._kAccountInfo.iStamina = Stamina;
        // The long value is narrowed to int before it is stored as the stamina recovery time.
        Timer.PTR._iStaminaRecoveryTime = (int)CurVirtHour;
        InfoMgr.PTR.UpdateTopbar();

        // 무한 던전 글로벌 변수 셋팅.
        InfinityStageMgr._iCurrentLv = _iCurFloor;

        // Every timer, including the dungeon countdown, is unregistered before the scene loads.
        Timer.PTR.AllUnregister();
        LoadScene.ShowLoadScene("Stage_InfiniteDungeon");
    }
    #endregion

    #region -------------------- 시간을 받아와 연산 후 출력
    /// <summary>
    /// Splits seconds into days, hours and minutes, stored in iMinute, iSecond and iMilliSecond
    /// respectively, and drops the leftover seconds. For 90061 s: 90061 / 86400 = 1, (90061 %
    /// 86400) / 3600 = 3661 / 3600 = 1, and (90061 % 3600) / 60 = 61 / 60 = 1, giving
    /// "01d:01h:01m".
    /// </summary>
    private void PrintOpenRemainTime(int iRemainTime)
    {
        // 남은 시간이 없다
        if(iRemainTime <= 0)
        {
            // Zero or less shows the end-of-season text and empties the slider before any division
            // happens.
            _lbReflashTime.text = Localize.Get("txt_end_of_season");
            _slReflashTime.value = 0.0f;
            return;
        }

        // 연산.
        int iMinute = (iRemainTime / (86400));                            // 일
        int iSecond = (iRemainTime % 86400) / 3600;                       // 시간
        int iMilliSecond = (iRemainTime % 3600) / 60;                     // 분
        
        // 출력 format d : h : m
        _lbReflashTime.text = string.Format("{0:00}d:{1:00}h:{2:00}m", iMinute, iSecond, iMilliSecond);

        // The slider fill is the fraction of the starting countdown still left, so it is 1.0 at
        // the starting value; e.g. 43200 left of 86400 gives 0.5.
        _slReflashTime.value = (float)iRemainTime / (float)_iOpenTotalTime;
    }
    #endregion
}
