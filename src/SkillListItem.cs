/*
 * Runs one skill row with three icon buttons for level tiers 1, 5 and 10, plus two sliders that
 * show progress between the tiers. onCreate finds the children and wires every button to
 * onClickEvent. Init draws the icons and stores the skill id and callback. A click reports the
 * skill id and that button's tier level to the callback.
 */
using UnityEngine;
using System;

public class SkillListItem : BaseBehaviour
{
    private EpicButton _btnSKill1;
    private EpicButton _btnSKill2;
    private EpicButton _btnSKill3;
    private UISlider _slArrow1;
    private UISlider _slArrow2;
    public Action<int, int> _Cb;
    /// <summary>
    /// Stored by Init and passed back with every click.
    /// </summary>
    private int _iSkillId;

    protected override void onCreate()
    {
        base.onCreate();

        _btnSKill1 = ObjectUtils.GetChild<EpicButton>(trf, "btnSkillIcon1");
        _btnSKill2 = ObjectUtils.GetChild<EpicButton>(trf, "btnSkillIcon2");
        _btnSKill3 = ObjectUtils.GetChild<EpicButton>(trf, "btnSkillIcon3");
        _slArrow1 = ObjectUtils.GetChild<UISlider>(trf, "LvArrow1");
        _slArrow2 = ObjectUtils.GetChild<UISlider>(trf, "LvArrow2");

        _btnSKill1.onClick = onClickEvent;
        _btnSKill2.onClick = onClickEvent;
        _btnSKill3.onClick = onClickEvent;
    }

    /// <summary>
    /// Drawing happens before the callback and id are stored. A missing table row leaves the icons
    /// as they were, but the callback and id are still stored.
    /// </summary>
    public void Init(int skillId, int skillLv, Action<int, int> cb)
    {
        _SetSkillInfo(skillId, skillLv);
        _Cb = cb;
        _iSkillId = skillId;
    }

    /// <summary>
    /// All three buttons show the same icon. The second and third buttons are grayed until the
    /// level reaches 5 and 10 respectively.
    /// </summary>
    public void _SetSkillInfo(int skillId, int skillLv)
    {
        SkillTbl tbl = SkillTblMgr.PTR.Find(skillId);
        if (null == tbl)
            return;
        
        ExtensionMethod.SetSpriteSet(_btnSKill1.sprite, tbl.srIcon);
        ExtensionMethod.SetSpriteSet(_btnSKill2.sprite, tbl.srIcon);
        ExtensionMethod.SetSpriteSet(_btnSKill3.sprite, tbl.srIcon);

        if (skillLv < 5) _btnSKill2.sprite.color = Color.gray;
        else _btnSKill2.sprite.color = Color.white;
        
        if (skillLv < 10) _btnSKill3.sprite.color = Color.gray;
        else _btnSKill3.sprite.color = Color.white;

        // Level 3 gives arrow1 0.6 and arrow2 0. Level 7 gives arrow1 1 and arrow2 0.4. At level
        // 10 or above both arrows are full.
        if (skillLv < 5)
        {
            _slArrow2.value = 0f;
            _slArrow1.value = (float)skillLv / 5f;
        }
        else if (skillLv < 10)
        {
            _slArrow1.value = 1f;
            _slArrow2.value = (float)(skillLv-5) / 5f;
        }
        else
        {
            _slArrow1.value = 1f;
            _slArrow2.value = 1f;
        }
    }

    /// <summary>
    /// Without a callback, clicks are ignored.
    /// </summary>
    private void notify(int lv)
    {
        if (null != _Cb)
            _Cb(_iSkillId, lv);
    }

    /// <summary>
    /// Button names map to the tier levels 1, 5 and 10, the same thresholds used for graying; any
    /// other name does nothing.
    /// </summary>
    void onClickEvent(GameObject btn)
    {
        switch (btn.name)
        {
            case "btnSkillIcon1": notify(1); break;
            case "btnSkillIcon2": notify(5); break;
            case "btnSkillIcon3": notify(10); break;
        }
    }
}
