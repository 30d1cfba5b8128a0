/*
 * A lobby panel that lists transformers: owned ones appear as active widgets, and the remaining
 * ones of the four known kinds appear as locked widgets with a ruby unlock offer. Each time the
 * panel becomes the top panel, it rebuilds the widget grid and fills the stat labels for the
 * transformer equipped on the story team. A widget's buy button calls ShowTransformerUnlockPopup,
 * which stores the chosen index; the popup's OK button then sends the unlock request.
 * _CbTransformerNew applies the server's ruby balance and the new transformer, closes the popup
 * and rebuilds the grid. Back closes the unlock popup if it is open, and otherwise returns to
 * Home.
 */
using Epic;
using Nettention.Proud;
using System;
using System.Collections.Generic;
using System.Linq;
using UIBase;
using UnityEngine;

public class TransformerManageNew : MainPanel
{
    private UILabel _lbTransformerName;
    private UILabel _lbPhysicAtt;
    private UILabel _lbMagicAtt;
    private UILabel _lbTime;
    private GameObject _goTransformerUnlockPopup;
    private UILabel _lbTransformerUnlockCost;
    /// <summary>
    /// Holds the table id passed from a widget's buy callback; the unlock popup's OK button reads
    /// it.
    /// </summary>
    private int _iSelectedTransformerIndex;
    /// <summary>
    /// Widgets are collected in grid child order. SetTransformerWidgets fills them by index, owned
    /// entries first, so the grid needs at least as many widgets as owned plus locked entries.
    /// </summary>
    private List<TransformerWidget> _listTransformerWidget = new List<TransformerWidget>();

    protected override void onCreate()
    {
        base.onCreate();

        _lbTransformerName = Utils.GetGameObject(base.gameObject, "Stat/lbName").GetComponent<UILabel>();
        _lbPhysicAtt = Utils.GetGameObject(base.gameObject, "Stat/lbPhysicAtk").GetComponent<UILabel>();
        _lbMagicAtt = Utils.GetGameObject(base.gameObject, "Stat/lbMagicAtk").GetComponent<UILabel>();
        _lbTime = Utils.GetGameObject(base.gameObject, "Stat/lbTime").GetComponent<UILabel>();

        UIGrid _gridTransformer = Utils.GetGameObject(base.gameObject, "TransformerScrollView/Grid").GetComponent<UIGrid>();
        // Children without a TransformerWidget are skipped, so list indices follow only the widget
        // children.
        foreach (Transform item in _gridTransformer.transform)
        {
            TransformerWidget widgetInfo = item.gameObject.GetComponent<TransformerWidget>();
            if (widgetInfo == null)
            {
                continue;
            }
            _listTransformerWidget.Add(widgetInfo);
        }

        GameObject gameObject = Utils.GetGameObject(base.gameObject, "Tabs");
        // Every child of Tabs routes to onClickTabs, which dispatches on the child's name.
        foreach (Transform item in gameObject.transform)
        {
            UIEventListener.Get(item.gameObject, UIEffectSound.NONE).onJJClick = onClickTabs;
        }

        _goTransformerUnlockPopup = Utils.GetGameObject(base.gameObject, "TransformerUnlockPopup");
        _lbTransformerUnlockCost = Utils.GetGameObject(base.gameObject, "TransformerUnlockPopup/lbPrice").GetComponent<UILabel>();
        GameObject goButton;
        goButton = Utils.GetGameObject(base.gameObject, "TransformerUnlockPopup/Buttons/btnCancel");
        UIEventListener.Get(goButton, UIEffectSound.NONE).onJJClick = OnClickUnlockPopupBtn;
        goButton = Utils.GetGameObject(base.gameObject, "TransformerUnlockPopup/Buttons/btnOk");
        UIEventListener.Get(goButton, UIEffectSound.NONE).onJJClick = OnClickUnlockPopupBtn;
    }

    public override void onTopRegistered(UIKey topPanel)
    {
        base.onTopRegistered(topPanel);

        SetTransformerWidgets();
        SetTransformerStats();
    }

    private void SetTransformerWidgets()
    {
        // Starts with all four kinds and strikes out each kind the player owns; whatever remains
        // becomes a locked widget.
        List<TransformerType> listTransformer = new List<TransformerType>();
        listTransformer.Add(TransformerType.ELIZABETH);
        listTransformer.Add(TransformerType.SONOKONG);
        listTransformer.Add(TransformerType.TAN);
        listTransformer.Add(TransformerType.RIHUL);

        List<TransformerInfo> listData = InfoMgr.PTR.TransInfos.Values.ToList();
        int length = listData.Count;
        for (int i = 0; i < length; i++)
        {
            // Table ids map to kinds in blocks of ten; for example, 23 maps to SONOKONG.
            TransformerType transType = GetTransformerType(listData[i].iTableId);
            for (int j = 0; j < listTransformer.Count; j++)
            {
                if (transType != listTransformer[j])
                {
                    continue;
                }
                listTransformer.RemoveAt(j);
            }
        }

        // count runs across both loops, so locked widgets follow the owned ones. Example: two
        // owned entries and two remaining kinds fill widgets 0 to 3.
        int count = 0;
        for (int i = 0; i < listData.Count; i++)
        {
            TransformerTbl tbl = TransformerTblMgr.PTR.Find(listData[i].iTableId);
            _listTransformerWidget[count].Init(tbl, listData[i], CbClickIcon, ShowTransformerUnlockPopup);
            count++;
        }

        for (int i = 0; i < listTransformer.Count; i++)
        {
            // A locked widget shows the base row of its kind; for example, TAN uses 31.
            int tblId = GetTransformerBaseId(listTransformer[i]);
            TransformerTbl tbl = TransformerTblMgr.PTR.Find(tblId);
            _listTransformerWidget[count].SetLock(tbl, ShowTransformerUnlockPopup);
            count++;
        }
    }

    /// <summary>
    /// Ids 11-15, 21-25, 31-35 and 41-45 map to the four kinds; any other id gives NONE.
    /// </summary>
    private TransformerType GetTransformerType(int tblId)
    {
        switch (tblId)
        {
            case 11:
            case 12:
            case 13:
            case 14:
            case 15:
                return TransformerType.ELIZABETH;
            case 21:
            case 22:
            case 23:
            case 24:
            case 25:
                return TransformerType.SONOKONG;
            case 31:
            case 32:
            case 33:
            case 34:
            case 35:
                return TransformerType.TAN;
            case 41:
            case 42:
            case 43:
            case 44:
            case 45:
                return TransformerType.RIHUL;
            default:
                return TransformerType.NONE;
        }
    }

    /// <summary>
    /// Returns the lowest id of each kind's block, the reverse of GetTransformerType. NONE and any
    /// other value give 0.
    /// </summary>
    private int GetTransformerBaseId(TransformerType type)
    {
        switch (type)
        {
            case TransformerType.ELIZABETH:
                return 11;
            case TransformerType.SONOKONG:
                return 21;
            case TransformerType.TAN:
                return 31;
            case TransformerType.RIHUL:
                return 41;
            default:
                return 0;
        }
    }

    /// <summary>
    /// Fills widget 3 alone from the entry keyed by index. The widget is shown as owned when the
    /// entry has a nonzero server id, and otherwise as locked with table row 41.
    /// </summary>
    private void SetTransformerWitget(int index)
    {
        TransformerInfo info = null;
        InfoMgr.PTR.TransInfos.TryGetValue(index, out info);
        if (info.iServerId != 0)
        {
            TransformerTbl tbl = TransformerTblMgr.PTR.Find(info.iTableId);
            _listTransformerWidget[3].Init(tbl, info, CbClickIcon, ShowTransformerUnlockPopup);
        }
        else
        {
            TransformerTbl tbl = TransformerTblMgr.PTR.Find(41);
            _listTransformerWidget[3].SetLock(tbl, ShowTransformerUnlockPopup);
        }
    }

    public override bool onBackPressed()
    {
        // During the transformer tutorial, backing out counts as a tutorial step, even when it
        // only closes the popup.
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Trans)
        {
            TutorialMgr.PTR.TutorialNextStep();
        }

        // An open unlock popup consumes the back press, and the panel stays.
        if (_goTransformerUnlockPopup.activeSelf)
        {
            ObjectUtils.SetActive(_goTransformerUnlockPopup, false);
            return true;
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        // ClearStack replaces the UI stack with Home; returning true marks the press as handled.
        LobbyUIController.Inst.setUI(UIKey.Home, StackOption.ClearStack);
        return true;
    }

    private void SetTransformerStats()
    {
        TransformerInfo info = null;
        // Picks the first transformer whose server id matches the one equipped on the story team.
        TeamInfo teamInfo = InfoMgr.PTR.GetStoryTeamInfo();
        foreach (TransformerInfo transinfo in InfoMgr.PTR._dicTransformerInfos.Values)
        {
            if (teamInfo.iTransformer != transinfo.iServerId)
            {
                continue;
            }
            info = transinfo;
            break;
        }

        TransformerTbl tbl = TransformerTblMgr.PTR.Find(info.iTableId);

        string str = null;
        StringMgr.PTR.GetChangeMonStr(tbl.iString, out str);
        if (!string.IsNullOrEmpty(str))
        {
            _lbTransformerName.text = str;
        }

        // The attack labels show the maximum stats from pMax.
        int att = info.pStats.pMax.iPatk;
        _lbPhysicAtt.text = string.Format("{0}", att);
        att = info.pStats.pMax.iMatk;
        _lbMagicAtt.text = string.Format("{0}", att);

        string strSecond = Localize.Get("txt_time_second");
        // Cooldown is shown as the table value followed by the localized seconds suffix, for
        // example 30 then the suffix.
        _lbTime.text = string.Format("{0}{1}", tbl.istatus_cooltime, strSecond);
    }

    /// <summary>
    /// Handles an icon click from an owned widget: advances the transformer tutorial if it is
    /// running, then opens the detail view for that row and info.
    /// </summary>
    public void CbClickIcon(TransformerTbl tbl, TransformerInfo info)
    {
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Trans)
        {
            TutorialMgr.PTR.TutorialNextStep();
        }
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
        LobbyUIController.Inst.CbOpenTransformerDetail(tbl, info);
    }

    private void onClickTabs(GameObject obj, UIEffectSound sound)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
        base.onJJSoundPlay(sound);
        // The tab's object name picks the target panel; any other name only plays the sounds.
        switch (obj.name)
        {
            case "tabTeam":
                LobbyUIController.Inst.setUI(UIKey.Team, StackOption.HideBackStack);
                break;
            case "tabHero":
                LobbyUIController.Inst.setUI(UIKey.TEAMMANAGE, StackOption.HideBackStack);
                break;
            case "tabMercenary":
                LobbyUIController.Inst.setUI(UIKey.Merc, StackOption.HideBackStack);
                break;
            case "tabRebirth":
                LobbyUIController.Inst.setUI(UIKey.Rebirth, StackOption.HideBackStack);
                break;
        }
    }

    private void OnClickUnlockPopupBtn(GameObject go, UIEffectSound sound)
    {
        base.onJJSoundPlay(sound);
        switch (go.name)
        {
            case "btnCancel":
                ObjectUtils.SetActive(_goTransformerUnlockPopup, false);
                break;
            case "btnOk":
                // Uses the index stored when the popup was opened, not anything carried by the
                // button.
                RequestUnlockTransformer(_iSelectedTransformerIndex);
                break;
        }
    }

    /// <summary>
    /// Called by a widget's buy button with a table id and a ruby price. When account cash is below
    /// 100, it shows a not-enough-ruby message and stops; otherwise it remembers the index and
    /// shows the popup with the cost.
    /// </summary>
    public void ShowTransformerUnlockPopup(int index, int unLockCost)
    {
        // Returns early if onCreate has not yet bound the popup.
        if (_goTransformerUnlockPopup == null)
        {
            return;
        }

        int iUserCash = InfoMgr.PTR._kAccountInfo.iCash;
        int iCash = 100;
        if (iUserCash < iCash)
        {
            string str = Localize.Get("msg_not_enough_ruby");
            LobbyUIController.Inst.showMsgWithBtn(str, null);
            return;
        }
        _iSelectedTransformerIndex = index;
        ObjectUtils.SetActive(_goTransformerUnlockPopup, true);
        _lbTransformerUnlockCost.text = string.Format("{0}", unLockCost);
    }

    private void RequestUnlockTransformer(int index)
    {
        // The loading overlay stays up until _CbTransformerNew hides it.
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Character_RequestTransNew(index, _CbTransformerNew);
    }

    /// <summary>
    /// Result 0 means success. Any other value is cast to eSE_TYPE, and its name is used as the
    /// localization key for the error message.
    /// </summary>
    private void _CbTransformerNew(int result, ByteArray packet)
    {
        Networks.Log("_CbTransformerNew result : " + ((eSE_TYPE)result).ToString());
        LobbyUIController.Inst.mLoading.hide();
        if (result != 0)
        {
            string str = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(str, null);
            return;
        }
        // The packet is read in order: the current ruby count first, then the marshaled
        // TransformerInfo.
        Message msg = new Message(packet);
        int iCurrentRuby = 0;
        msg.Read(out iCurrentRuby);
        InfoMgr.PTR._kAccountInfo.iCash = iCurrentRuby;
        // The top bar is refreshed right after the balance is set, so it shows the new count.
        InfoMgr.PTR.UpdateTopbar();

        TransformerInfo newInfo;
        Epic.Marshaler.Read(msg, out newInfo);
        InfoMgr.PTR.AddTransformerInfo(newInfo);
        InfoMgr.PTR._dicTransformerInfos.Values.ToList().Sort(SortTransform);
        ObjectUtils.SetActive(_goTransformerUnlockPopup, false);
        // Rebuilding moves the new transformer out of the locked entries and into the owned ones.
        SetTransformerWidgets();

        string str2 = Localize.Get("txt_reward_mercenary_amount");
        // Formats the reward text with an amount of 1.
        str2 = string.Format(str2, 1);
        LobbyUIController.Inst.DisplayRewardTransformer(newInfo, str2, null);
    }

    /// <summary>
    /// Orders entries ascending by table id.
    /// </summary>
    private int SortTransform(TransformerInfo a, TransformerInfo b)
    {
        return a.iTableId.CompareTo(b.iTableId);
    }
}
