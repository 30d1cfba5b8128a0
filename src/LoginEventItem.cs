/*
 * Shows one day cell of the attendance calendar. SetData looks up the child widgets, binds an
 * AttendanceTbl row, shows the day count and fills the reward slot through SetReward. It then
 * marks the cell by comparing the row's day with the player's attendance count. SetReward stores
 * the reward table and total amount in fields, and the ChekedDays coroutine later reads them to
 * open the reward popup for the current day.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class LoginEventItem : MonoBehaviour
{
    private AttendanceTbl _pTbl;

    private UILabel _lbVIP;
    private UILabel _lbDays;
    private GameObject _goDim;
    private ItemSlot _pItemSlot;

    private ItemTbl _pItemTbl;
    private MercenaryTbl _pMercTbl;

    /// <summary>
    /// The base reward plus the VIP bonus. It is set only for gold, ruby and item rewards.
    /// </summary>
    private int _iItemAmount;

    void Load()
    {
        _lbVIP = Utils.GetGameObject(gameObject, "lbVIP").GetComponent<UILabel>();
        _lbDays = Utils.GetGameObject(gameObject, "lbDays").GetComponent<UILabel>();
        _goDim = Utils.GetGameObject(gameObject, "spDim");
        Transform tfPivot = Utils.GetGameObject(gameObject, "ItemSlotPivot").transform;
        _pItemSlot = ItemSlot.GetObject(tfPivot,0.7f);
        _pItemSlot.SetDepth(6);
    }

    public void SetData(AttendanceTbl tbl, int daysCnt)
    {
        if (tbl == null)
            return;

        // Child lookups run on every SetData call, before the row is used.
        Load();

        _pTbl = tbl;

        string strDays = Localize.Get("txt_time_day");
        _lbDays.text = string.Format("{0}{1}", _pTbl.iCheckDays, strDays);

        SetReward();

        // On the current day, the cell plays the check animation and then shows the reward.
        // Earlier days are dimmed at once. Later days stay as they are.
        if (_pTbl.iCheckDays == daysCnt)
        {
            StartCoroutine(ChekedDays());
        }
        else if (_pTbl.iCheckDays < daysCnt)
        {
            ObjectUtils.SetActive(_goDim, true);
        }
    }

    void SetVipRibbonText(int origin, int bonus)
    {
        ObjectUtils.SetActive(_lbVIP.gameObject, true);

        // The multiplier uses integer division. For example, origin 100 and bonus 50 give 150 /
        // 100 = 1, and bonus 100 gives 2. An origin of 0 keeps the multiplier at 1.
        int current = origin + bonus;
        int toTime = 1;
        if (origin != 0)
            toTime = current/origin;

        _lbVIP.text = string.Format("VIP{0}\nX{1}", _pTbl.iVipLevel, toTime);
    }

    void SetReward()
    {
        // Only the first nonzero reward kind is used, checked in the order gold, ruby, mercenary,
        // item. Gold and ruby take their icon from iRewardItem, and their amount from iRewardGold
        // or iRewardRuby.
        if (_pTbl.iRewardGold != 0)
        {
            _pItemTbl = ItemTblMgr.PTR.Find(_pTbl.iRewardItem);
            ObjectUtils.SetActive(_pItemSlot.gameObject, true);
            _pItemSlot.SetSlotItem(_pItemTbl.i_id, _pTbl.iRewardGold, 0);
            _pItemSlot.SetIconMakePixelPerfect();
            
            SetVipRibbonText(_pTbl.iRewardGold, _pTbl.iVipRewardCount);

            _iItemAmount = _pTbl.iRewardGold + _pTbl.iVipRewardCount;
        }
        else if (_pTbl.iRewardRuby != 0)
        {
            _pItemTbl = ItemTblMgr.PTR.Find(_pTbl.iRewardItem);
            ObjectUtils.SetActive(_pItemSlot.gameObject, true);
            _pItemSlot.SetSlotItem(_pItemTbl.i_id, _pTbl.iRewardRuby, 0);
            _pItemSlot.SetIconMakePixelPerfect();
            
            SetVipRibbonText(_pTbl.iRewardRuby, _pTbl.iVipRewardCount);

            _iItemAmount = _pTbl.iRewardRuby + _pTbl.iVipRewardCount;
        }
        else if (_pTbl.iRewardMercenary != 0)
        {
            // Mercenary rewards get no VIP ribbon and leave _iItemAmount unchanged.
            _pMercTbl = MercenaryTblMgr.PTR.Find(_pTbl.iRewardMercenary);
            if (_pMercTbl == null)
                return;

            ObjectUtils.SetActive(_pItemSlot.gameObject, true);
            _pItemSlot.SetSlotMercenary(_pMercTbl.i_id, 0, 1);
            _pItemSlot.SetIconMakePixelPerfect();
        }
        else if (_pTbl.iRewardItem != 0)
        {
            _pItemTbl = ItemTblMgr.PTR.Find(_pTbl.iRewardItem);
            if (_pItemTbl == null)
                return;

            ObjectUtils.SetActive(_pItemSlot.gameObject, true);
            _pItemSlot.SetSlotItem(_pItemTbl.i_id, _pTbl.iRewardItemCount, 0);
            _pItemSlot.SetIconMakePixelPerfect();

            SetVipRibbonText(_pTbl.iRewardItemCount, _pTbl.iVipRewardCount);

            _iItemAmount = _pTbl.iRewardItemCount + _pTbl.iVipRewardCount;
        }
    }

    IEnumerator ChekedDays()
    {
        // After 0.5 s, the dim fades in and shrinks from 8x to normal size over 0.5 s. After
        // another 0.8 s, the reward popup opens.
        yield return new WaitForSeconds(0.5f);
        ObjectUtils.SetActive(_goDim, true);
        ActionUI.ActionAlphaOn(_goDim,0.5f);
        ActionUI.ActionScale(_goDim, Vector3.one * 8, Vector3.one, 0.5f);
        yield return new WaitForSeconds(0.8f);
        string msg = Localize.Get("txt_attendance_reward_sending_post");
        // The item table is checked before the mercenary table.
        if (_pItemTbl != null)
            LobbyUIController.Inst.DisplayRewardItem(_pItemTbl.i_id, _iItemAmount, msg);
        else if (_pMercTbl != null)
            LobbyUIController.Inst.DisplayRewardItem(_pMercTbl, msg);
    }
}
