/*
 * Shows a popup with a ranking position, a percentage, three reward item slots filled from a
 * reward table row, and a fixed tip message. ShowAndSetData is the entry point: on first use it
 * binds the labels and slot pivots, then it fills every field and opens the panel. Clicking the
 * faded background closes the popup, first advancing the tutorial when the infinite-mode tutorial
 * group is running.
 */
using Epic;
using UnityEngine;

public class InfinityInfoPopup : BaseBehaviour
{
    private UILabel _lbRank;
    private UILabel _lbRate;
    private UILabel _lbMsg;
    private UILabel _lbTip;
    /// <summary>
    /// Left, centre and right anchors for the reward slots, in the order SetReward uses for rewards
    /// 1, 2 and 3.
    /// </summary>
    private Transform[] _arrSlotPivot = new Transform[3];

    /// <summary>
    /// Binds the child widgets by path under obj and hooks the background click. It runs once,
    /// guarded by the null check on _lbRank in ShowAndSetData.
    /// </summary>
    private void Load()
    {
        GameObject spItem = Utils.GetGameObject(obj, "ScrollView/Grid/InfoItem");

        _lbRank = Utils.GetGameObject(obj, "lbRank").GetComponent<UILabel>();
        _lbRate = Utils.GetGameObject(obj, "lbRate").GetComponent<UILabel>();
        _lbMsg = Utils.GetGameObject(obj, "lbMsg").GetComponent<UILabel>();
        _lbTip = Utils.GetGameObject(obj, "ScrollView/Grid/InfoItem/lbTxt").GetComponent<UILabel>();

        _arrSlotPivot[0] = Utils.GetGameObject(obj, "SlotPivotL").transform;
        _arrSlotPivot[1] = Utils.GetGameObject(obj, "SlotPivotC").transform;
        _arrSlotPivot[2] = Utils.GetGameObject(obj, "SlotPivotR").transform;

        GameObject btn = Utils.GetGameObject(obj, "Base/spFadeBg");
        UIEventListener.Get(btn).onClick = onClickEvent;
    }

    public void ShowAndSetData(int rank, int rate, int rewardTblId)
    {
        // _lbRank doubles as the loaded flag, so Load runs only on the first call.
        if (_lbRank == null)
        {
            Load();
        }
        SetRank(rank);
        SetRankPersent(rate);
        SetReward(rewardTblId);
        SwitchPanel(true);
        SetTextTip();
    }

    private void SetRank(int rank)
    {
        _lbRank.text = string.Format("{0}", rank);
    }

    private void SetRankPersent(int rate)
    {
        // Example: a rate of 12 is shown as "12%".
        _lbRate.text = string.Format("{0}%", rate);
    }

    private void SetReward(int tableId)
    {
        InfinityRankingRewardTbl tbl = InfinityRankingRewardTblMgr.PTR.Find(tableId);
        // An unknown table id leaves the slots as they were, but the panel still opens.
        if (tbl == null)
        {
            return;
        }
        ItemSlot slot1 = ItemSlot.GetObject(_arrSlotPivot[0], 1f);
        ItemSlot slot2 = ItemSlot.GetObject(_arrSlotPivot[1], 1f);
        ItemSlot slot3 = ItemSlot.GetObject(_arrSlotPivot[2], 1f);

        slot1.SetSlotItem(tbl.iReward1_ItemType, tbl.iReward1_Quantity, 0, 0);
        slot2.SetSlotItem(tbl.iReward2_ItemType, tbl.iReward2_Quantity, 0, 0);
        slot3.SetSlotItem(tbl.iReward3_ItemType, tbl.iReward3_Quantity, 0, 0);

        slot1.SetDepth(100);
        slot2.SetDepth(100);
        slot3.SetDepth(100);
    }

    public void SwitchPanel(bool isActive)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        // The state is toggled only when it differs, but the sound plays on every call.
        if (obj.activeSelf == !isActive)
        {
            ObjectUtils.SetActive(obj, isActive);
        }
    }

    void onClickEvent(GameObject btn)
    {
        switch (btn.name)
        {
            case "spFadeBg":
                // During the infinite-mode tutorial, closing the popup counts as a step, so the
                // tutorial advances before the panel hides.
                if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.INFINITE)
                {
                    TutorialMgr.PTR.TutorialNextStep();
                }
                SwitchPanel(false);
                break;
        }
    }

    private void SetTextTip()
    {
        // The tip text comes from a fixed system message id.
        int iMsgId = 14;
        _lbTip.text = StringMgr.PTR.GetSystemMsgstr(iMsgId);
    }
}
