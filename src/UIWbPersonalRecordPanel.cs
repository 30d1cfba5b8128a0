/*
 * Shows the player's world-boss battle log as one multi-line label. SetBossIdx shows the loading
 * overlay and requests the log. The reply callback turns each entry's packed date, time, damage,
 * kill flag and boss table id into text. The close button goes back through the lobby controller's
 * back handling.
 */
using Nettention.Proud;
using System.Collections.Generic;
using UnityEngine;

public class UIWbPersonalRecordPanel : UIRootWbPersonal.ChildPanel
{
    private bool _bIsInitialized = false;

    private UILabel _lbRecord;

    protected override void Awake()
    {
        base.Awake();

        if (false == _bIsInitialized)
        {
            _InitVariables();
        }
    }

    private void _InitVariables()
    {
        if (_bIsInitialized == true)
        {
            return;
        }

        // 이벤트 연결
        EpicButton[] epicButtonArray = GetComponentsInChildren<EpicButton>();
        for (int i = 0; i < epicButtonArray.Length; ++i)
        {
            epicButtonArray[i].onClick = onClickEvent;
        }

        _lbRecord = ObjectUtils.GetChild<UILabel>(this, "lbRecord");

        _bIsInitialized = true;
    }

    public override void onTopRegistered(UIRootWbPersonal.WbStack topPanel)
    {
        base.onTopRegistered(topPanel);
    }

    public void SetBossIdx(int bossIdx)
    {
        LobbyUIController.Inst.mLoading.show();

        NetworkMain.Instance.Worldboss_UserGetBattleLog(_CbWbBattleLog);
    }

    public override void onTopReleased(UIRootWbPersonal.WbStack topPanel)
    {
        base.onTopReleased(topPanel);
    }

    private void _CbWbBattleLog(int result, object packet)
    {
        LobbyUIController.Inst.mLoading.hide();

        Networks.Log("_CbWbBattleLog result : " + result);
        if (result != 0)
        {
            string msg = Networks.Msg.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(msg);
            return;
        }

        // The packet is cast straight to a list of log entries, so it must already be unmarshaled
        // into that type.
        List<WorldUserBossLog> pRecordLogList = (List<WorldUserBossLog>)packet;

        string sergOutputRecord = string.Empty;

        // Each entry is added by string concatenation and followed by two line breaks.
        foreach (WorldUserBossLog Do in pRecordLogList)
        {
            // 전투 날짜, 시간 설정
            int iDate_Y = Do.iBattleDate / 10000;
            // iBattleDate is split as a packed YYYYMMDD number and iBattleTime as HHMM. For
            // example, 12345678 splits into 1234, 56 and 78, and 905 splits into 9 and 5.
            int iDate_M = (Do.iBattleDate / 100) % 100;
            int iDate_D = Do.iBattleDate % 100;
            int iDate_H = Do.iBattleTime / 100;
            int iDate_TickMinute = Do.iBattleTime % 100;

            // 전투 데미지, 대곘 여부
            sergOutputRecord += string.Format("{0}.{1}.{2} {3}:{4} - {5} Damage - Kill:{6} TBL:{7} \n\n",
                iDate_Y, iDate_M, iDate_D, iDate_H, iDate_TickMinute, Do.iDamage, Do.iIsKilled, Do.iBossTableID);
        }

        // The parts are not zero-padded, so a time of 905 prints as 9:5. An empty log sets the
        // label to an empty string.
        _lbRecord.text = sergOutputRecord;
    }

    public override void onClickEvent(GameObject btn)
    {
        switch (btn.name)
        {
            case "btnClose":
                // Closing uses the lobby controller's back handling rather than the root panel
                // stack.
                LobbyUIController.Inst.onBackPressed();
                break;
        }
    }
}
