/*
 * Level-up popup that shows account level and maximum stamina before and after a level-up, plus
 * one reward item. JJInit caches labels, builds the reward slot and registers the OK button. show
 * stores an optional close callback, fills the labels through Print and puts the item in the slot.
 * Pressing OK runs the callback and then hides the panel.
 */
using UnityEngine;

/// <summary>
/// 레벨업 했을 때 나오는 판넬
/// </summary>
public class UserLevelUpPanel : SyriLix.JJPopupBase
{
    #region member variables
    UILabel _lbAccountLevelBefore;
    UILabel _lbAccountLevelAfter;
    UILabel _lbMaxStaminaBefore;
    UILabel _lbMaxStaminaAfter;
    UILabel _lbEventMessage;
    ItemSlot _pItemSlot;
    GameObject _goReward;
    UILabel _lbBandiMessage;

    System.Action _cbClose;
    #endregion

    public override void JJInit()
    {
        base.JJInit();

        _lbAccountLevelBefore = Utils.GetGameObject(gameObject, "Labels/lbAccountLevelBefore").GetComponent<UILabel>();
        _lbAccountLevelAfter = Utils.GetGameObject(gameObject, "Labels/lbAccountLevelAfter").GetComponent<UILabel>();
        _lbMaxStaminaBefore = Utils.GetGameObject(gameObject, "Labels/lbMaxStaminaBefore").GetComponent<UILabel>();
        _lbMaxStaminaAfter = Utils.GetGameObject(gameObject, "Labels/lbMaxStaminaAfter").GetComponent<UILabel>();
        _lbEventMessage = Utils.GetGameObject(gameObject, "Labels/lbEventMessage").GetComponent<UILabel>();
        
        Transform tfm = Utils.GetGameObject(gameObject, "Reward/ItemSlotPivot").transform;
        // Creates the reward slot under the pivot and raises its depth so it draws above the
        // panel.
        _pItemSlot = ItemSlot.GetObject(tfm, 0.7f);
        _pItemSlot.SetDepth(10);

        _lbBandiMessage = Utils.GetGameObject(obj, "Bandi/lbTxt").GetComponent<UILabel>();
        _goReward = Utils.GetGameObject(obj, "Reward");

        JJButtonEvent("Buttons/btnOk", UIEffectSound.NONE);
        _bIsUnUseSound = true;
        NoFadeBgTouchDestroy = true;
    }


    /// <summary>
    /// 판넬 표시
    /// </summary>
    public void show(int itemId, int amount, int iAccountLevelBefore, int iAccountLevelAfter, System.Action cb = null)
    {
        // A null callback keeps any callback stored by an earlier show, so that older callback
        // still runs on the next OK.
        if (cb != null) _cbClose = cb;

        Print(iAccountLevelBefore, iAccountLevelAfter);
        _pItemSlot.SetSlotItem(itemId, amount, 0, 0);
    }

    /// <summary>
    /// 판넬 숨김
    /// </summary>
    public override void hide()
    {
        base.hide();
    }

    /// <summary>
    /// 버튼 클릭 이벤트 처리
    /// </summary>
    protected override void JJClickEvent( GameObject ButtonObj, UIEffectSound sound )
    {
        base.JJClickEvent(ButtonObj, sound);

        switch (ButtonObj.name)
        {
            case "btnOk":
                // The callback runs before hide, while the panel is still open.
                if (_cbClose != null) _cbClose();
                hide();
                break;
        }
    }

    /// <summary>
    /// 레벨 및 최대 스태미나 출력
    /// </summary>
    void Print(int iAccountLevelBefore, int iAccountLevelAfter)
    {
        int prev  = iAccountLevelBefore;
        int after = iAccountLevelAfter;
        // Both levels must exist in ExpTblMgr because the found row is used without a null check;
        // for levels 9 and 10 the labels show 9 and 10 along with each row's iAccountLvStaminaMax.
        int maxAfter = ExpTblMgr.PTR.Find(after).iAccountLvStaminaMax;
        int maxBefore = ExpTblMgr.PTR.Find(prev).iAccountLvStaminaMax;

        _lbAccountLevelAfter.text = string.Format("{0}", after);
        _lbAccountLevelBefore.text = string.Format("{0}", prev);
        _lbMaxStaminaAfter.text = string.Format("{0}", maxAfter);
        _lbMaxStaminaBefore.text = string.Format("{0}", maxBefore);
        _lbBandiMessage.text = Localize.Get("txt_congratulation");
    }
}
