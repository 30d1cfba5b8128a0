/*
 * Builds the skill level-up list for the current play hero each time the panel is shown. A widget
 * for the hero's first skill slot goes at the top, then one widget for each owned skill whose
 * table entry belongs to this hero, ordered by table ID. Each widget's slot is registered with
 * HeroSkillManager.Inst as a LvUpList slot, so its clicks reach the manager's shared slot handler.
 * The swap button opens the manager's swap panel.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class HeroSkillLevelUp : BaseUI
{
    private HeroInfo _pHeroInfo;
    private UIGrid _grGrid;

    protected override void onCreate()
    {
        base.onCreate();

        _grGrid = Utils.GetGameObject(obj, "ScrollView/Grid").GetComponent<UIGrid>();

        GameObject objHeroSkillSwap = Utils.GetGameObject(obj, "btnSwap");
        UIEventListener.Get(objHeroSkillSwap).onClick = onClickEvent;
    }

    public override void show()
    {
        base.show();

        _pHeroInfo = InfoMgr.PTR.PlayHero();

        SetSkillLevelupSkillList();
    }

    public override void hide()
    {
        base.hide();
    }

    /// <summary>
    /// Runs on every show, and each run registers every widget slot with the manager again through
    /// AddSkillBundle.
    /// </summary>
    void SetSkillLevelupSkillList()
    {
        List<NetSkillData> lsSkills = InfoMgr.PTR._lsSkillData;

        SkillLevelUpWidget objWidget = SkillLevelUpWidget.GetObject(_grGrid.gameObject);
        objWidget.SetData(InfoMgr.PTR.PlayHero().iSkill1Id);
        HeroSkillManager.Inst.AddSkillBundle(objWidget.SkilSlot, HeroSkillManager.SkillSlotType.LvUpList);

        // Sorts InfoMgr's shared list in place by iTableID ascending, so other readers of
        // _lsSkillData also see this order.
        lsSkills.Sort(delegate (NetSkillData a, NetSkillData b)
        {
            return a.iTableID.CompareTo(b.iTableID);
        });

        for (int idx = 0; idx < lsSkills.Count; ++idx)
        {
            SkillTbl pSkillTbl = SkillTblMgr.PTR.Find(lsSkills[idx].iTableID);
            // Only skills whose iSkillActorType equals this hero's table ID get a widget.
            if (_pHeroInfo.iTableId != pSkillTbl.iSkillActorType)
                continue;

            SkillLevelUpWidget pWidget = SkillLevelUpWidget.GetObject(_grGrid.gameObject);            
            pWidget.SetData(lsSkills[idx]);
            HeroSkillManager.Inst.AddSkillBundle(pWidget.SkilSlot, HeroSkillManager.SkillSlotType.LvUpList);
        }
        // Lays out the grid once all widgets have been added.
        _grGrid.Reposition();
    }

    void onClickEvent(GameObject go)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_select_skill");

        switch (go.name)
        {
            case "btnSwap":
                // Opens the swap panel only while it is hidden, so clicking again while it is open
                // does nothing.
                if (HeroSkillManager.Inst.SkillSwap.GetActiveState() == false)
                {
                    HeroSkillManager.Inst.SkillSwap.show();
                }
                break;
        }
    }
}
