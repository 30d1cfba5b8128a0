/*
 * Shows the monthly attendance reward popup. OpenPanel must run first: it stores the year, month
 * and attendance count from the I3 triple and the close callback, and then calls show. show fills
 * the title and day count, and SetData binds each LoginEventItem to the table row for that month
 * and day. Tapping the faded background hides the panel and invokes the close callback.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class LoginEventPanel : BaseUI
{
    /// <summary>
    /// The number of day cells. Days 1 to 20 are looked up.
    /// </summary>
    const int iMaxDaysCount = 20;
    int iThisYear;
    int iThisMonth;
    int iThisDaysCnt;

    private UILabel _lbTitle;
    private UILabel _lbMsg;
    private UILabel _lbDays;

    /// <summary>
    /// Filled from the Grid's children in child order. Element i shows day i + 1.
    /// </summary>
    LoginEventItem[] _arrItems = new LoginEventItem[iMaxDaysCount];
    Action _cbClose;

    protected override void onCreate()
    {
        base.onCreate();

        _lbTitle = Utils.GetGameObject(obj, "lbTitle").GetComponent<UILabel>();
        _lbMsg = Utils.GetGameObject(obj, "lbMsg").GetComponent<UILabel>();
        _lbDays = Utils.GetGameObject(obj, "Base/lbDays").GetComponent<UILabel>();

        int i = 0;
        GameObject parent = Utils.GetGameObject(gameObject, "Grid");
        foreach (Transform item in parent.transform)
        {
            // A LoginEventItem is added to each grid child at runtime.
            _arrItems[i] = ((Component)item).gameObject.AddComponent<LoginEventItem>();
            ++i;
        }       
        GameObject go = Utils.GetGameObject(obj, "Base/spFadeBg");
        UIEventListener.Get(go).onClick = onClickEvent;
    }

    public override void show()
    {
        base.show();

        string mon = Localize.Get("txt_time_month");
        string attendance = Localize.Get("txt_attendance_reward");

        _lbTitle.text = string.Format("{0}{1} {2}", iThisMonth, mon, attendance);

        string strDays = Localize.Get("txt_time_day");
        _lbDays.text = string.Format("{0}{1}", iThisDaysCnt, strDays);

        SetData();
    }

    public override void hide()
    {
        base.hide();
        _cbClose();
    }

    public void OpenPanel(I3 i3,Action cbClose)
    {
        iThisYear = i3.i1;
        iThisMonth = i3.i2;
        iThisDaysCnt = i3.i3; 
        _cbClose = cbClose;
        show();
    }

    /// <summary>
    /// Handles table rows with iCheckDays 0 for the given month. It shows a popup for the first
    /// matching row only and then returns, checking item, gold, ruby, then mercenary. Gold and ruby
    /// use fixed item ids and take their amount from iRewardItemCount.
    /// </summary>
    void AdditionalAttendanceReward(int month)
    {
        List<AttendanceTbl> tmpList = new List<AttendanceTbl>();

        foreach (AttendanceTbl tbl in AttendanceTblMgr.PTR.LISTS.Values)
        {
            tmpList.Add(tbl);
        }

        string msgAttendanceReward = Localize.Get("txt_attendance_reward_sending_post");
        for (int i = 0; i < tmpList.Count; i++)
        {
            if (tmpList[i].iCheckDays != 0)
                continue;
            if (tmpList[i].iMonth != month)
                continue;
            if (tmpList[i].iRewardItem != 0)
            {
                ItemTbl itemTbl = ItemTblMgr.PTR.Find(tmpList[i].iRewardItem);
                if (itemTbl == null)
                    return;

                LobbyUIController.Inst.DisplayRewardItem(itemTbl.i_id,tmpList[i].iRewardItemCount,msgAttendanceReward);
                return;
            }
            else if (tmpList[i].iRewardGold != 0)
            {
                ItemTbl itemTbl = ItemTblMgr.PTR.Find(66);
                if (itemTbl == null)
                    return;

                LobbyUIController.Inst.DisplayRewardItem(itemTbl.i_id, tmpList[i].iRewardItemCount, msgAttendanceReward);
                return;
            }
            else if (tmpList[i].iRewardRuby != 0)
            {
                ItemTbl itemTbl = ItemTblMgr.PTR.Find(67);
                if (itemTbl == null)
                    return;

                LobbyUIController.Inst.DisplayRewardItem(itemTbl.i_id, tmpList[i].iRewardItemCount, msgAttendanceReward);
                return;
            }
            else if (tmpList[i].iRewardMercenary != 0)
            {
                MercenaryTbl mercTbl = MercenaryTblMgr.PTR.Find(tmpList[i].iRewardMercenary);
                LobbyUIController.Inst.DisplayRewardItem(mercTbl, msgAttendanceReward);
                return;
            }
        }
    }

    private void SetData()
    {
        int i=0;
        // Stops at the first day with no table row, so cells from that day on are not bound.
        for (int days = 1; days <= iMaxDaysCount; days++)
        {
            AttendanceTbl tbl = GetAttendanceTableIdFromMonthAndDays(iThisMonth,days);
            if (tbl == null)
                return;
            _arrItems[i].SetData(tbl, iThisDaysCnt);

            ++i;
        }
    }

    void onClickEvent(GameObject btn)
    {
        switch (btn.name)
        {
            case "spFadeBg":
                hide();
                break;
        }
    }

    /// <summary>
    /// Returns the first row in LISTS enumeration order that matches both month and day, or null if
    /// none does.
    /// </summary>
    AttendanceTbl GetAttendanceTableIdFromMonthAndDays(int mon, int days)
    {
        foreach (AttendanceTbl tbl in AttendanceTblMgr.PTR.LISTS.Values)
        {
            if (tbl.iMonth != mon)
                continue;
            if (tbl.iCheckDays != days)
                continue;
            return tbl;
        }
        return null;
    }
}
