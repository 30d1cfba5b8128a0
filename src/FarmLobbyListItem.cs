/*
 * Drives one farm map row in the lobby list: its title, countdown, lock mark, mercenary slots and
 * a single visible button out of join, in progress and reward. show loads the map row and derives
 * the button and slots from InfoMgr.PTR._pFarmUserInfo, which records whether a run is active and
 * on which map. SetTime receives the remaining seconds and switches to the reward button at zero.
 * Join and in-progress clicks check the account level and open FarmUserPanel for this map. Reward
 * requests completion, and its callback updates gold and cash, replaces the farm record and opens
 * the reward popup.
 */
using UnityEngine;
using System.Collections.Generic;

public class FarmLobbyListItem : BaseBehaviour
{
    /// <summary>
    /// Values 0, 1 and 2 double as indexes in SetButtonType, so each member needs a button in
    /// _dicButtons.
    /// </summary>
    public enum ButtonType
    {
        Joining,	//가입대기중
        OnGoing,	//원정중
        Reward,
    };

    public int _iMapID;
    FarmMapDataTbl _pTbl;
    Dictionary<ButtonType, GameObject> _dicButtons = new Dictionary<ButtonType, GameObject>();
    List<ItemSlot> _lsMercSlots = new List<ItemSlot>();

    //private
    UILabel _lbTitle, _lbTimer;
    GameObject _goLock;
    GameObject _btnJoin;
    GameObject _btnOnGoing;
    GameObject _btnReward;
    FarmLobbyRewardPopup _rewardPopup;

    protected override void onCreate()
    {
        base.onCreate();

        _btnJoin = Utils.GetGameObject(obj, "Buttons/btnJoin");
        _btnOnGoing = Utils.GetGameObject(obj, "Buttons/btnOnGoing");
        _btnReward = Utils.GetGameObject(obj, "Buttons/btnReward");

        _lbTitle = Utils.GetGameObject(obj, "lbTitle").GetComponent<UILabel>();
        _lbTimer = Utils.GetGameObject(obj, "lbTimer").GetComponent<UILabel>();
        _goLock = Utils.GetGameObject(obj, "spLock");

        GameObject goMercList = Utils.GetGameObject(obj, "MercList");
        // Slots are collected only when the list is empty. MercList needs at least five children
        // because SetMercenarySlots indexes 0 to 4.
        if (_lsMercSlots.Count <= 0)
        {
            foreach (Transform Slot in goMercList.transform)
            {
                ItemSlot component = ItemSlot.GetObject(Slot, 0.4f);
                component.SetDepth(10);
                _lsMercSlots.Add(component);
            }
        }

        GameObject goBtn;
        goBtn = Utils.GetGameObject(obj, "Buttons/btnJoin");
        UIEventListener.Get(goBtn, UIEffectSound.NONE).onJJClick = new UIEventListener.SoundDelegate(this.onJJSoundClick);
        _dicButtons.Add(ButtonType.Joining, goBtn);
        goBtn = Utils.GetGameObject(obj, "Buttons/btnOnGoing");
        UIEventListener.Get(goBtn, UIEffectSound.NONE).onJJClick = new UIEventListener.SoundDelegate(this.onJJSoundClick);
        _dicButtons.Add(ButtonType.OnGoing, goBtn);
        goBtn = Utils.GetGameObject(obj, "Buttons/btnReward");
        UIEventListener.Get(goBtn, UIEffectSound.NONE).onJJClick = new UIEventListener.SoundDelegate(this.onJJSoundClick);
        _dicButtons.Add(ButtonType.Reward, goBtn);
    }

    public void show(int tableId)
    {
        _pTbl = FarmMapDataTblMgr.PTR.Find(tableId);
        // An unknown table id returns before _iMapID is set, leaving the row unchanged.
        if (_pTbl == null) return;

        _iMapID = tableId;
        _lbTitle.text = StringMgr.PTR.getFarmMapDataString(_pTbl.i_id);

        SetStateSet();
        SetMercenarySlots();

        // Before any countdown the label shows the map's full completion time. For 3725 seconds
        // that is 1 h, 2 m, 5 s, shown as 01:02:05; hours are not wrapped, so 100 or more print
        // three digits.
        int time = _pTbl.iCompleteTime;
        int h = time / 3600;
        int m = (time % 3600) / 60;
        int s = time % 60;
        _lbTimer.text = string.Format("{0:00}:{1:00}:{2:00}", h, m, s);
    }

    public void SetTime(int time)
    {
        // Negative remaining time is clamped to 0, so the label never shows negative parts.
        if (time <= 0)
        {
            time = 0;
        }

        int h = time / 3600;
        int m = (time % 3600) / 60;
        int s = time % 60;
        _lbTimer.text = string.Format("{0:00}:{1:00}:{2:00}", h, m, s);

        if (time <= 0)
        {
            // At zero the farm timer is unregistered, and the reward button appears only if a run
            // is still marked active.
            Timer.PTR.Unregister(Timer.TimerType.FARM);
            if (InfoMgr.PTR._pFarmUserInfo._IsActing != 0)
            {
                SetButtonType(ButtonType.Reward);
            }
        }
        
    }

    void SetStateSet()
    {
        // Reward applies when a run is active, timer progress is 0 and this row is the active map.
        if (InfoMgr.PTR._pFarmUserInfo._IsActing == 1 &&
            Timer.PTR._iFarmTimePrograss == 0 &&
            InfoMgr.PTR._pFarmUserInfo._MapID == this._iMapID)
        {
            SetButtonType(ButtonType.Reward);
        }
        else if (InfoMgr.PTR._pFarmUserInfo._IsActing == 0)
        {
            ObjectUtils.SetActive(_goLock, false);
            SetButtonType(ButtonType.Joining);
        }
        else 
        {
            // Reached only while _IsActing is non-zero. The active map shows in-progress when
            // _IsActing is 1 and join otherwise.
            if (_iMapID == InfoMgr.PTR._pFarmUserInfo._MapID)
            {
                if (InfoMgr.PTR._pFarmUserInfo._IsActing == 1)
                {
                    SetButtonType(ButtonType.OnGoing);
                    ObjectUtils.SetActive(_goLock, false);
                }
                else
                {
                    SetButtonType(ButtonType.Joining);
                    ObjectUtils.SetActive(_goLock, false);
                }
            }
            else
            {
                // Other maps get the lock while a run is active elsewhere, and their buttons are
                // left as they were.
                if (InfoMgr.PTR._pFarmUserInfo._IsActing == 1)
                {
                    ObjectUtils.SetActive(_goLock, true);
                }
            }
        }
    }	

    public void SetButtonType(ButtonType set)
    {
        // Walks enum values 0 to Count−1, showing only the button mapped to set and hiding the
        // rest.
        for (int i = 0; i < _dicButtons.Count; i++)
        {
            ButtonType type = (ButtonType)i;
            if (set == type)
                ObjectUtils.SetActive(_dicButtons[type], true);
            else
                ObjectUtils.SetActive(_dicButtons[type], false);
        }
    }

    void SetMercenarySlots()
    {
        //진행중이아니거나 다른곳
        if (InfoMgr.PTR._pFarmUserInfo._MapID != _iMapID ||
            InfoMgr.PTR._pFarmUserInfo._IsActing == 0)
        {
            _lsMercSlots[0].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
            _lsMercSlots[1].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
            _lsMercSlots[2].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
            _lsMercSlots[3].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
            _lsMercSlots[4].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
        }
        else
        {
            //진형1
            int serverId = InfoMgr.PTR._pFarmUserInfo._MercServerIDFront1;
            // Each position looks up the player's own mercenary by server id; a missing one falls
            // back to the PLUS icon.
            MercenaryInfo pInfo = InfoMgr.PTR.GetMercenaryInfo(serverId);
            if(pInfo != null)
                _lsMercSlots[0].SetSlotMercenary(pInfo);
            else
                _lsMercSlots[0].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);

            //진형2
            serverId = InfoMgr.PTR._pFarmUserInfo._MercServerIDFront2;
            pInfo = InfoMgr.PTR.GetMercenaryInfo(serverId);
            if (pInfo != null)
                _lsMercSlots[1].SetSlotMercenary(pInfo);
            else
                _lsMercSlots[1].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);

            //진형3
            serverId = InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle1;
            pInfo = InfoMgr.PTR.GetMercenaryInfo(serverId);
            if (pInfo != null)
                _lsMercSlots[2].SetSlotMercenary(pInfo);
            else
                _lsMercSlots[2].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);

            //진형4
            serverId = InfoMgr.PTR._pFarmUserInfo._MercServerIDMiddle2;
            pInfo = InfoMgr.PTR.GetMercenaryInfo(serverId);
            if (pInfo != null)
                _lsMercSlots[3].SetSlotMercenary(pInfo);
            else
                _lsMercSlots[3].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);

            //진형5
            serverId = InfoMgr.PTR._pFarmUserInfo._MercServerIDBack;
            pInfo = InfoMgr.PTR.GetMercenaryInfo(serverId);
            if (pInfo != null)
                _lsMercSlots[4].SetSlotMercenary(pInfo);
            else
                _lsMercSlots[4].SetOnlyIcon(ItemSlot.eSlotType.PLUS, 0.6f);
        }
    }

    public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
    {
        base.onJJSoundClick(go, UISound);

        switch (go.name)
        {
            case "btnOnGoing":
            case "btnJoin":
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.FARM) TutorialMgr.PTR.TutorialNextStep();
                //레벨에 따른 입장 제약
                if (_pTbl.iLimitAccountLevel > InfoMgr.PTR._kAccountInfo.iAccountLv)
                {
                    // Entry is refused when the map's iLimitAccountLevel exceeds the account
                    // level. The limit is formatted into the level message, which is joined to the
                    // refusal on a new line.
                    string msg = Localize.Get("msg_cant_enter");
                    string lvMsg = Localize.Get("msg_pvp_limited_account_level");
                    lvMsg = string.Format(lvMsg, _pTbl.iLimitAccountLevel);
                    msg = string.Format("{0}\n{1}", msg, lvMsg);
                    LobbyUIController.Inst.showMsgWithBtn(msg, null);
                    break;
                }
                // Stores the chosen map for the next panel; FarmClassInfoPopup also reads it to
                // price rewards.
                FarmLobbyPanel.Inst.SelectMapIdx = _iMapID;
                LobbyUIController.Inst.setUI<FarmUserPanel>(UIKey.FarmUserInfo, StackOption.HideBackStack);
                break;

            case "btnReward":
                {
                    // The reward button sends the completion request without any account level
                    // check.
                    NetworkMain.Instance.Farm_RequestFarmComplete(
                        new NetworkMain.ReceiveEventRMI(cbRequestFarmComplate));
                }
                break;
        }
    }

    private void cbRequestFarmComplate(int result, Nettention.Proud.ByteArray packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log("_CbItemNew result : " + result);

        if (result != 0)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        // Gold and cash arrive as new totals. The differences from the stored totals become
        // liftGold and liftCash before the stored values are replaced.
        Nettention.Proud.Message mMessage = new Nettention.Proud.Message(packet);
        int iGold;
        Nettention.Proud.Marshaler.Read(mMessage, out iGold);
        int gold = InfoMgr.PTR._kAccountInfo.iGold;
        int liftGold = iGold - gold;
        InfoMgr.PTR._kAccountInfo.iGold = iGold;

        int iCash;
        Nettention.Proud.Marshaler.Read(mMessage, out iCash);
        int cash = InfoMgr.PTR._kAccountInfo.iCash;
        int liftCash = iCash - cash;
        InfoMgr.PTR._kAccountInfo.iCash = iCash;

        int iGetClassExp;
        Nettention.Proud.Marshaler.Read(mMessage, out iGetClassExp);

        int iGetFeel;
        Nettention.Proud.Marshaler.Read(mMessage, out iGetFeel);

        int iMercExp;
        Nettention.Proud.Marshaler.Read(mMessage, out iMercExp);

        int iBossGold;
        Nettention.Proud.Marshaler.Read(mMessage, out iBossGold);

        int iDropItemGold;
        Nettention.Proud.Marshaler.Read(mMessage, out iDropItemGold);

        int iPlunderGold;
        Nettention.Proud.Marshaler.Read(mMessage, out iPlunderGold);

        NetFarmRecordInfo UserInfo;
        Epic.Marshaler.Read(mMessage, out UserInfo);
        // The returned record replaces the whole farm user info, which SetStateSet and
        // SetMercenarySlots read when the list is rebuilt.
        InfoMgr.PTR._pFarmUserInfo = UserInfo;

        // The split always gives baseGold + rewardGold + iBossGold = liftGold. With liftGold 500,
        // plunder 50, drop 100, boss 80 and iMercExp 20, baseGold = 500 + 50 − 100 − 80 − 20 = 350
        // and rewardGold = 20 − 50 + 100 = 70, and 350 + 70 + 80 = 500.
        int baseGold = liftGold + iPlunderGold - iDropItemGold - iBossGold - iMercExp;
        int rewardGold = iMercExp - iPlunderGold + iDropItemGold;

        _rewardPopup = FarmLobbyPanel.Inst.FarmLobbyRewardPopup(liftGold, liftCash, baseGold, rewardGold, iBossGold, onClickRewardTake);
        NotifyMgr.PTR._bIsComplateFarm = false;
    }

    /// <summary>
    /// Runs from the popup's take action: it hides the popup, rebuilds the lobby list from the new
    /// farm record and refreshes the top bar.
    /// </summary>
    private void onClickRewardTake()
    {
        _rewardPopup.hide();

        FarmLobbyPanel.Inst.SetListData();

        InfoMgr.PTR.UpdateTopbar();
    }
}
