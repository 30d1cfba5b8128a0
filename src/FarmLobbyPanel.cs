/*
 * Runs a farm lobby screen and its popups. When the panel becomes the top UI, it shows a scrolling
 * notice and a loading indicator, then requests the farm record from the server. A successful
 * reply is stored in the shared InfoMgr farm info, and the three map list items are then shown. A
 * shared Timer slot keyed FARM drives the countdown: whichever SetTime callback is registered
 * there (a list item or FarmUserInfoWindow) receives the remaining seconds. The popup helpers load
 * a prefab by path and keep its component in a field. FarmUserInfoWindow writes the timer's
 * remaining time back into the farm info when hidden, so the value survives after the window is
 * destroyed.
 */
using UnityEngine;
using Epic;
using Nettention.Proud;
using System;

/// <summary>
/// onCreate sets the static Inst, so other views such as FarmUserInfoWindow can open popups through
/// it; the most recently created panel is the one reached.
/// </summary>
public class FarmLobbyPanel : UIBase.MainPanel
{
    public int SelectMapIdx;
    /// <summary>
    /// Set in SetListData only when the farm info has a nonzero map ID; otherwise it keeps whatever
    /// value it had before.
    /// </summary>
    public FarmMapDataTbl _pFarmUserTbl;
    public NetFarmPlunderInfo SelectedPlunderEnemy;

    /// <summary>
    /// The three fixed list items stand for map IDs 1, 2 and 3, in that order, in SetListData.
    /// </summary>
    private FarmLobbyListItem _listItem01;
    private FarmLobbyListItem _listItem02;
    private FarmLobbyListItem _listItem03;

    private FarmBattleRecord _farmBattleRecord;

    private FarmLobbyRewardPopup _farmLobbyRewardPopup;
    private FarmVictoryRewardPopup _farmVictoryRewardPopup;
    private FarmBonusRewardPopup _farmBonusRewardPopup;
    private FarmBuyBattleCountPopup _farmBuyBattleCountPopup;
    private FarmClassInfoPopup _farmClassInfoPopup;
    private FarmUserInfoWindow _farmUserInfoWindow;

    private Transform _tfItemScrollView;
	public int _iHour;
	public int _iMin;
	public int _iSec;

    public bool _bFlagIsStartFarmNow;

    private MoveNotice _pMoveNotice;


    public static FarmLobbyPanel Inst = null;


    // 윈도우 정보.
    public FarmUserInfoWindow FarmWindow { get { return _farmUserInfoWindow; } }
    public FarmClassInfoPopup FarmClassInfoPopup { get { return _farmClassInfoPopup; } }
    public FarmBattleRecord FarmBattleRecord { get { return _farmBattleRecord; } }
    

    protected override void onCreate()
    {
        // Inst is assigned before base.onCreate runs, so it is already set during the base call.
        Inst = this;

        base.onCreate();

        _listItem01 = Utils.GetGameObject(obj, "ScrollView/Grid/FarmItem01").GetComponent<FarmLobbyListItem>();
        _listItem02 = Utils.GetGameObject(obj, "ScrollView/Grid/FarmItem02").GetComponent<FarmLobbyListItem>();
        _listItem03 = Utils.GetGameObject(obj, "ScrollView/Grid/FarmItem03").GetComponent<FarmLobbyListItem>();
        _tfItemScrollView = Utils.GetGameObject(obj, "ScrollView").transform;
        _pMoveNotice = Utils.GetGameObject(obj, "MoveNotice").GetComponent<MoveNotice>();
    }

    public override void onAddStack(UIKey topPanel)
    {
        base.onAddStack(topPanel);
        
    }
    /// <summary>
    /// Hiding the loading indicator is left to cbRequestFarmRecord, which does it first on both
    /// success and error.
    /// </summary>
    public override void onTopRegistered(UIKey topPanel)
    {
        base.onTopRegistered(topPanel);

        PlayMoveNotice();

        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Farm_RequestFarmRecord(cbRequestFarmRecord);
    }


    /// <summary>
    /// Dropping the FARM timer stops any list item or window from receiving ticks while another
    /// panel is on top; onTopRegistered rebuilds it through the record request.
    /// </summary>
    public override void onTopReleased(UIKey topPanel)
    {
        base.onTopReleased(topPanel);

        Timer.PTR.Unregister(Timer.TimerType.FARM);

    }

    /// <summary>
    /// Always returns to Home with the stack cleared, and returns true so the back press counts as
    /// handled.
    /// </summary>
    public override bool onBackPressed()
    {
        LobbyUIController.Inst.setUI(UIKey.Home, StackOption.ClearStack);

        return true;
    }

    private void PlayMoveNotice()
    {
		string end = Localize.Get("msg_notice_farm_lobby");
		_pMoveNotice.SetNoticeMessege(end, 10);
	}
	
	/// <summary>
	/// Moves the FARM timer to the list item of the active map, then shows all three items. For
	/// example, with MapID 2 and _IsActing 1, the remaining time is copied into _iFarmTimePrograss
	/// and _listItem02.SetTime receives the ticks. When _IsActing is not 1, or the map is not 1 to
	/// 3, the timer is left as it is.
	/// </summary>
	public void SetListData()
    {
        if(InfoMgr.PTR._pFarmUserInfo._MapID == 1 && InfoMgr.PTR._pFarmUserInfo._IsActing == 1)
        {
            // 레볼 시작시 타이머에 의해서 스코리어에 있는 시간이 깎이므로 
            // 초기화 해줌.
            Timer.PTR.Unregister(Timer.TimerType.FARM);

            Timer.PTR._iFarmTimePrograss = InfoMgr.PTR._pFarmUserInfo.GetComplateRemainTime();
            Timer.PTR.Register(_listItem01.SetTime, Timer.TimerType.FARM);
        }
        else if (InfoMgr.PTR._pFarmUserInfo._MapID == 2 && InfoMgr.PTR._pFarmUserInfo._IsActing == 1)
        {
            Timer.PTR.Unregister(Timer.TimerType.FARM);

            Timer.PTR._iFarmTimePrograss = InfoMgr.PTR._pFarmUserInfo.GetComplateRemainTime();
            Timer.PTR.Register(_listItem02.SetTime, Timer.TimerType.FARM);
        }
        else if (InfoMgr.PTR._pFarmUserInfo._MapID == 3 && InfoMgr.PTR._pFarmUserInfo._IsActing == 1)
        {
            // 마르스 시작시 타이머에 의해서 스코리어에 있는 시간이 깎이므로 
            // 초기화 해줌.
            Timer.PTR.Unregister(Timer.TimerType.FARM);

            Timer.PTR._iFarmTimePrograss = InfoMgr.PTR._pFarmUserInfo.GetComplateRemainTime();
            Timer.PTR.Register(_listItem03.SetTime, Timer.TimerType.FARM);
        }

        // Map ID 0 skips the table lookup.
        if (InfoMgr.PTR._pFarmUserInfo._MapID != 0)
        {
            _pFarmUserTbl = FarmMapDataTblMgr.PTR.Find(InfoMgr.PTR._pFarmUserInfo._MapID);
        }

        // 리스트 만들기.
        _listItem01.show(1);
        _listItem02.show(2);
        _listItem03.show(3);

    }

    private void cbRequestFarmRecord(int result, ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        Networks.Log("_CbItemNew result : " + result);
        // On a nonzero result, the result code is cast to eSE_TYPE and its name is used as the
        // localization key for a message box; the stored farm info is not replaced.
        if (result != 0)
        {
            string str = Localize.Get(((eSE_TYPE)result).ToString());

            LobbyUIController.Inst.showMsgWithBtn(str, null);

            return;
        }

        Message msgBody = new Message(packet);

        NetFarmRecordInfo FarmRecord;

        Epic.Marshaler.Read(msgBody, out FarmRecord);

        // Replaces the shared farm info object as a whole, so SetListData and the windows read the
        // new record.
        InfoMgr.PTR._pFarmUserInfo = FarmRecord;

        // Copies the refresh wait from the record into the timer, which counts it separately from
        // the farm progress time.
        Timer.PTR._iFarmReflashPlunderListTime = InfoMgr.PTR._pFarmUserInfo._RefreshAbleRemainTime;


        SetListData();
    }

    // 레벨로 클래스 이미지 얻기.
    public static string GetFarmClassSpriteName(int farmLevel)
    {
        // The order is reversed: level 1 gives i_pvp_rank_15 and level 15 gives i_pvp_rank_01. Any
        // level outside 1 to 15 returns null.
        switch (farmLevel)
        {
            case 1:
                return "i_pvp_rank_15";
            case 2:
                return "i_pvp_rank_14";
            case 3:
                return "i_pvp_rank_13";
            case 4:
                return "i_pvp_rank_12";
            case 5:
                return "i_pvp_rank_11";
            case 6:
                return "i_pvp_rank_10";
            case 7:
                return "i_pvp_rank_09";
            case 8:
                return "i_pvp_rank_08";
            case 9:
                return "i_pvp_rank_07";
            case 10:
                return "i_pvp_rank_06";
            case 11:
                return "i_pvp_rank_05";
            case 12:
                return "i_pvp_rank_04";
            case 13:
                return "i_pvp_rank_03";
            case 14:
                return "i_pvp_rank_02";
            case 15:
                return "i_pvp_rank_01";
        }

        return null;
    }

    // 레벨로 클래스 이름 얻기.
    public static string GetFarmClassName(int farmLevel)
    {
        // For a level outside 1 to 15, key stays string.Empty and is passed to Localize.Get
        // unchanged.
        string key = string.Empty;

        switch (farmLevel)
        {
            case 1:
                key = Const.FARM_GRADE_1;
                break;
            case 2:
                key = Const.FARM_GRADE_2;
                break;
            case 3:
                key = Const.FARM_GRADE_3;
                break;
            case 4:
                key = Const.FARM_GRADE_4;
                break;
            case 5:
                key = Const.FARM_GRADE_5;
                break;
            case 6:
                key = Const.FARM_GRADE_6;
                break;
            case 7:
                key = Const.FARM_GRADE_7;
                break;
            case 8:
                key = Const.FARM_GRADE_8;
                break;
            case 9:
                key = Const.FARM_GRADE_9;
                break;
            case 10:
                key = Const.FARM_GRADE_10;
                break;
            case 11:
                key = Const.FARM_GRADE_11;
                break;
            case 12:
                key = Const.FARM_GRADE_12;
                break;
            case 13:
                key = Const.FARM_GRADE_13;
                break;
            case 14:
                key = Const.FARM_GRADE_14;
                break;
            case 15:
                key = Const.FARM_GRADE_15;
                break;
        }

        string str = Localize.Get(key);

        return str;
    }

    /// <summary>
    /// 파밍기록.
    /// </summary>
    public void FarmBattleRecordPopup()
    {
        // Each call loads a new instance and overwrites the field, so only the latest one is kept.
        GameObject go = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/FarmBattleRecord");
        _farmBattleRecord = go.GetComponent<FarmBattleRecord>();
        _farmBattleRecord.show();
    }

    /// <summary>
    /// 파밍결산화면.
    /// </summary>
    public FarmLobbyRewardPopup FarmLobbyRewardPopup(int TotalGold, int TotalRuby, int GradeGold, int EtcGold, int VipGold, Action cbOk)
    {
        // Returns the popup so the caller can hold it. If cbOk is null, show returns before
        // filling the labels.
        GameObject go = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/FarmLobbyRewardPopup");
        _farmLobbyRewardPopup = go.GetComponent<FarmLobbyRewardPopup>();
        _farmLobbyRewardPopup.show(TotalGold, TotalRuby, GradeGold, EtcGold, VipGold, cbOk);

        return _farmLobbyRewardPopup;
    }

    public void FarmVictoryRewardPopup(Action cbOk)
    {
        GameObject go = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/FarmVictoryRewardPopup");
        _farmVictoryRewardPopup = go.GetComponent<FarmVictoryRewardPopup>();
        _farmVictoryRewardPopup.show(cbOk);
    }

    public void FarmBonusRewardPopup()
    {
        GameObject go = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/FarmBonusRewardPopup");
        _farmBonusRewardPopup = go.GetComponent<FarmBonusRewardPopup>();
        _farmBonusRewardPopup.show();
    }

    /// <summary>
    /// 출격권 충전 확인화면.
    /// </summary>
    public void FarmBuyBattleCountPopup()
    {
        GameObject go = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/FarmBuyBattleCountPopup");
        _farmBuyBattleCountPopup = go.GetComponent<FarmBuyBattleCountPopup>();
        _farmBuyBattleCountPopup.show();
    }

    /// <summary>
    /// 파밍클래스설명화면.
    /// </summary>
    public void ShowFarmClassInfoPopup()
    {
        GameObject go = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/FarmClassInfoPopup");
        _farmClassInfoPopup = go.GetComponent<FarmClassInfoPopup>();
        _farmClassInfoPopup.show();
    }

    /// <summary>
    /// 파밍메인윈도우.
    /// </summary>
    public FarmUserInfoWindow FarmUserInfoWindow(Transform parent, Action cb)
    {
        // The window is reparented under the given transform, its scale is reset to one, and it is
        // placed at a fixed local position.
        GameObject farmWindow = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/FarmUserInfoWindow");
        farmWindow.transform.parent = parent;
        farmWindow.transform.localScale = Vector3.one;
        Vector3 tempPos = farmWindow.transform.localPosition;
        tempPos.Set(452f, 4.5f, 1000f);
        farmWindow.transform.localPosition = tempPos;

        _farmUserInfoWindow = farmWindow.GetComponent<FarmUserInfoWindow>();
        // show displays the timer's current value at once, before the first tick arrives.
        _farmUserInfoWindow.show(cb);
        
        // 타이머가 동작중이면, 타이머 등록하기.
        if (InfoMgr.PTR._pFarmUserInfo._IsActing != 0)
        {
            Timer.PTR.Register(_farmUserInfoWindow.SetTime, Timer.TimerType.FARM);
        }
        return _farmUserInfoWindow;
    }
}




/// <summary>
/// 파밍 결산 화면.
/// </summary>
public class FarmLobbyRewardPopup : SyriLix.JJPopupBase
{
    private UISprite _spRewardGoldIcon;
    private UISprite _spRewardRubyIcon;
    private UILabel _lbRewardGoldCnt;
    private UILabel _lbRewardRubyCnt;
    
    private UILabel _lbBasicRewardCnt;
    private UILabel _lbEtcRewardCnt;
    private UILabel _lbVipRewardCnt;

    /// <summary>
    /// Invoked on any button click; only btnOk is registered in JJInit.
    /// </summary>
    private Action _cbOk;

    /// <summary>
    /// 기본 UI를 초기화 함.
    /// </summary>
    public override void JJInit()
    {
        base.JJInit();

        _spRewardGoldIcon = Utils.GetGameObject(obj, "spRewardGoldIcon").GetComponent<UISprite>();
        _spRewardRubyIcon = Utils.GetGameObject(obj, "spRewardRubyIcon").GetComponent<UISprite>();
        _lbRewardGoldCnt = Utils.GetGameObject(obj, "lbRewardGoldCnt").GetComponent<UILabel>();
        _lbRewardRubyCnt = Utils.GetGameObject(obj, "lbRewardRubyCnt").GetComponent<UILabel>();

        // The labels found under the Desc names receive the grade, etc and VIP gold counts in
        // show.
        _lbBasicRewardCnt = Utils.GetGameObject(obj, "lbBasicRewardDesc").GetComponent<UILabel>();
        _lbEtcRewardCnt = Utils.GetGameObject(obj, "lbClassRewardDesc").GetComponent<UILabel>();
        _lbVipRewardCnt = Utils.GetGameObject(obj, "lbVIPRewardDesc").GetComponent<UILabel>();

        JJButtonEvent("btnOk", UIEffectSound.NONE);

        NoFadeBgTouchDestroy = true;
    }

    public void show(int TotalGold, int TotalRuby, int GradeGold, int EtcGold, int VipGold, Action cbOk)
    {
        // A null callback returns before anything is set, leaving both the labels and _cbOk as
        // they were.
        if (cbOk == null) return;
        _cbOk = cbOk;

        _lbRewardGoldCnt.text = string.Format("{0}", TotalGold);
        _lbRewardRubyCnt.text = string.Format("{0}", TotalRuby);

        _lbBasicRewardCnt.text = string.Format("{0}", GradeGold);
        _lbEtcRewardCnt.text = string.Format("{0}", EtcGold);
        _lbVipRewardCnt.text = string.Format("{0}", VipGold);
    }
   
    public override void  hide()
    {
        base.hide();
    }


    /// <summary>
    /// The base click handling runs first, then the callback stored by show, if there is one.
    /// </summary>
    protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
    {
        base.JJClickEvent(ButtonObj, sound);

        if (_cbOk != null)
        {
            _cbOk.Invoke();
		}
    }


}

/// <summary>
/// 파밍 메인 윈도우.
/// </summary>
public class FarmUserInfoWindow : BaseBehaviour
{
    private UISprite _spFarmClassMark;
    private UILabel _lbClassName;
    private UILabel _lbGold;
    private UILabel _lbRuby;
    private UILabel _lbAtkCnt;
    private UILabel _lbDefCnt;
    private UISlider _slTimer;
    private UILabel _lbTimerCnt;
    private GameObject _btnAddAtkCnt;

    /// <summary>
    /// Called by SetTime when the time reaches zero.
    /// </summary>
    private System.Action _cbComplate;

    /// <summary>
    /// Keeps the last value passed to SetTime.
    /// </summary>
    private int _iTime;

    protected override void onCreate()
    {
        base.onCreate();

        _spFarmClassMark = Utils.GetGameObject(obj, "spClassMark").GetComponent<UISprite>();
        _lbClassName = Utils.GetGameObject(obj, "lbName").GetComponent<UILabel>();
        _lbGold = Utils.GetGameObject(obj, "lbGold").GetComponent<UILabel>();
        _lbRuby = Utils.GetGameObject(obj, "lbCash").GetComponent<UILabel>();
        _lbAtkCnt = Utils.GetGameObject(obj, "lbAtkCnt").GetComponent<UILabel>();
        _lbDefCnt = Utils.GetGameObject(obj, "lbDefCnt").GetComponent<UILabel>();
        _slTimer = Utils.GetGameObject(obj, "SlTimer").GetComponent<UISlider>();
        _lbTimerCnt = Utils.GetGameObject(obj, "lbTimeCnt").GetComponent<UILabel>();
        _btnAddAtkCnt = Utils.GetGameObject(obj, "btnAddCnt");

        // The add-count button is routed through onJJSoundClick, which switches on the object
        // name.
        UIEventListener.Get(_btnAddAtkCnt).onJJClick = onJJSoundClick;
    }

    public void show(System.Action cbComplate)
    {
        _cbComplate = cbComplate;

        SetTime(Timer.PTR._iFarmTimePrograss);
    }

    /// <summary>
    /// Writes the timer's remaining seconds back into the farm info before unregistering, so a
    /// later GetComplateRemainTime reflects the countdown. Then the callback is cleared and the
    /// object is destroyed.
    /// </summary>
    public void hide()
    {
        InfoMgr.PTR._pFarmUserInfo.SetComplateRemainTime(Timer.PTR._iFarmTimePrograss);

        Timer.PTR.Unregister(Timer.TimerType.FARM);
        _cbComplate = null;
        Utils.Destroy(obj);
    }

    public void InitWindow()
    {
        _spFarmClassMark.spriteName = FarmLobbyPanel.GetFarmClassSpriteName(InfoMgr.PTR._pFarmUserInfo._Level);
        _lbClassName.text = string.Format("{0}", FarmLobbyPanel.GetFarmClassName(InfoMgr.PTR._pFarmUserInfo._Level));

        // Remaining attacks come from GetFarmAttackCount. The button check below reads _AttackCnt
        // directly.
        int atkCnt = (Const.FARM_ATK_CNT - InfoMgr.PTR._pFarmUserInfo.GetFarmAttackCount());
        int defCnt = (Const.FARM_DEF_CNT - InfoMgr.PTR._pFarmUserInfo._DefenceFailCnt);

        // Both remainders are clamped at 0, so usage above the limit shows 0 rather than a
        // negative count.
        if (atkCnt < 0)
        {
            atkCnt = 0;
        }

        if(defCnt < 0)
        {
            defCnt = 0;
        }

        _lbAtkCnt.text = string.Format("{0}/{1}", atkCnt, Const.FARM_ATK_CNT);
        _lbDefCnt.text = string.Format("{0}/{1}", defCnt, Const.FARM_DEF_CNT);

        // The add-count button appears only once _AttackCnt reaches FARM_ATK_CNT.
        if (InfoMgr.PTR._pFarmUserInfo._AttackCnt >= Const.FARM_ATK_CNT)
        {
            ObjectUtils.SetActive(_btnAddAtkCnt, true);
        }
        else
        {
            ObjectUtils.SetActive(_btnAddAtkCnt, false);
        }

        // Only the ruby label is filled here; the gold label is updated by SetTime on each tick.
        _lbRuby.text = string.Format("{0}", InfoMgr.PTR._pFarmUserInfo._RubyGain);
    }


    /// <summary>
    /// Splits seconds into hours, minutes and seconds: 3725 gives 1, 2 and 5, shown as "01:02:05".
    /// Hours are not wrapped, so 90000 shows "25:00:00".
    /// </summary>
    public void SetTime(int time)
    {
        _iTime = time;

        int hour = time / 3600;
        int min = (time % 3600) / 60;
        int sec = (time % 60);
        _lbTimerCnt.text = string.Format("{0:00}:{1:00}:{2:00}", hour, min, sec);

        // If no table row matches the map ID, the slider and gold label keep their previous
        // values, but the zero check below still runs.
        FarmMapDataTbl farmTbl = FarmMapDataTblMgr.PTR.Find(InfoMgr.PTR._pFarmUserInfo._MapID);
        if (farmTbl != null)
        {
            int completeTime = farmTbl.iCompleteTime;
            // Remaining time divided by the full duration, so the slider moves from 1 toward 0 as
            // the countdown drops.
            float fPrograss = ((float)time / (float)completeTime);
            _slTimer.value = fPrograss;

            int basicGold = farmTbl.iRewardGold;
            int playerLv = InfoMgr.PTR._pFarmUserInfo._Level;
            // The reward grows by a percent per level above 1. For example, fFarmLevelAddReward 10
            // at level 3 gives 1 + 0.1 × 2 = 1.2, so 1000 gold becomes 1200.
            float levelAddReward = 1f + (farmTbl.fFarmLevelAddReward / 100f) * (playerLv - 1);

            // With a factor of 0 or below, the unscaled table gold is used.
            if (levelAddReward > 0)
            {
                basicGold = (int)(basicGold * levelAddReward);
            }

            // Shows the share earned so far. With 30% of the time left and 1200 basic gold, (1 −
            // 0.3) × 1200 = 840. Both int casts truncate.
            float goldGain = ((1f - fPrograss ) * basicGold);
            _lbGold.text = string.Format("{0}", (int)goldGain);
        }

        // At zero or below, the timer is unregistered first so no further ticks arrive, then the
        // callback stored by show runs.
        if (time <= 0)
        {
        	Timer.PTR.Unregister(Timer.TimerType.FARM);
            _cbComplate();
        }
    }


    /// <summary>
    /// Plays the basic button sound for every click. btnAddCnt opens the buy popup through
    /// FarmLobbyPanel.Inst, so a lobby panel must already have been created.
    /// </summary>
    public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
    {
        base.onJJSoundClick(go, UISound);

        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        switch (go.name)
        {
            case "btnAddCnt":
                FarmLobbyPanel.Inst.FarmBuyBattleCountPopup();
                break;
        }
    }



}
