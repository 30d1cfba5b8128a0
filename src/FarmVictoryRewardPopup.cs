/*
 * Shows the gold reward for the stored farm map and, when its OK button is pressed, runs an
 * optional callback before closing.
 */
using System;
using SyriLix;
using UnityEngine;

public class FarmVictoryRewardPopup : JJPopupBase
{
    private UISprite _spItem;
    private UILabel _lbItemCnt;
    private UILabel _lbBasicRewardCnt;
    private UILabel _lbClassRewardCnt;
    private UILabel _lbVipRewardCnt;
    private Action _cbOk;

    public override void JJInit()
    {
        base.JJInit();

        _spItem = Utils.GetGameObject(obj, "spRewardIcon").GetComponent<UISprite>();
        _lbItemCnt = Utils.GetGameObject(obj, "lbRewardCnt").GetComponent<UILabel>();
        _lbBasicRewardCnt = Utils.GetGameObject(obj, "lbBasicRewardDesc").GetComponent<UILabel>();
        _lbClassRewardCnt = Utils.GetGameObject(obj, "lbClassRewardDesc").GetComponent<UILabel>();
        _lbVipRewardCnt = Utils.GetGameObject(obj, "lbVIPRewardDesc").GetComponent<UILabel>();

        JJButtonEvent("btnOk", UIEffectSound.NONE);
    }

    /// <summary>
    /// A null cbOk keeps any callback set by an earlier show.
    /// </summary>
    public void show(Action cbOk)
    {
        if (cbOk != null)
        {
            _cbOk = cbOk;
        }

        FarmMapDataTbl pFarmUserTbl = FarmMapDataTblMgr.PTR.Find(InfoMgr.PTR._pFarmUserInfo._MapID);
        if (pFarmUserTbl != null)
        {
            int _iRewardGold = pFarmUserTbl.iRewardGold;
            // The reward is iRewardGold scaled by fPlunderGold as a percentage and truncated to an
            // int. For example, 1000 with 12.5 gives 125, and 100 with 33.3 gives 33.
            int _fRewardItemGold = (int)((pFarmUserTbl.fPlunderGold / 100f) * _iRewardGold);
            _lbBasicRewardCnt.text = string.Format("{0}", _fRewardItemGold);
            _lbItemCnt.text = string.Format("{0}", _fRewardItemGold);
        }
    }

    public override void hide()
    {
        base.hide();
    }

    /// <summary>
    /// Only btnOk is registered, so any click runs the callback and then closes the popup.
    /// </summary>
    protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
    {
        base.JJClickEvent(ButtonObj, sound);

        if (_cbOk != null)
        {
            _cbOk();
        }

        hide();
    }
}
