/*
 * Tells the user how many rubies plunder rewards brought, reading the pending count from InfoMgr's
 * farm user info. show only fills the labels. Any click, on the background or on OK, resets that
 * count to 0 and hides the popup, so opening it again shows 0.
 */
using UnityEngine;

public class FarmBonusRewardPopup : SyriLix.JJPopupBase
{
    UISprite _spItem;
    UILabel _lbItemName;
    UILabel _lbItemCnt;
    UILabel _lbRewardMsg;

    public override void JJInit()
    {
        base.JJInit();
        _spItem = Utils.GetGameObject(obj, "spRewardIcon").GetComponent<UISprite>();
        _lbItemName = Utils.GetGameObject(obj, "lbRewardItemName").GetComponent<UILabel>();
        _lbItemCnt = Utils.GetGameObject(obj, "lbRewardCnt").GetComponent<UILabel>();
        _lbRewardMsg = Utils.GetGameObject(obj, "lbRewardItemMsg").GetComponent<UILabel>();
        JJButtonEvent("Base/spFadeBg", UIEffectSound.NONE);
        JJButtonEvent("btnOk", UIEffectSound.NONE);
    }

    public void show()
    {
        int tempCount = InfoMgr.PTR._pFarmUserInfo._iPlunderRewardRuby;

        _lbItemCnt.text = string.Format("{0}", tempCount);
        _lbItemName.text = Localize.Get("txt_ruby");

        string tempMsg = Localize.Get("farm_reward_count_msg");
        // The localized text is a format string that receives the count as {0}.
        _lbRewardMsg.text = string.Format(tempMsg, tempCount);
    }

    public override void hide()
    {
        base.hide();
    }

    protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
    {
        base.JJClickEvent(ButtonObj, sound);
        InfoMgr.PTR._pFarmUserInfo._iPlunderRewardRuby = 0;
        hide();
    }
}
