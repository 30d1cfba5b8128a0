/*
 * Runs the hero skill screen. onCreate stores the instance in the static Inst, finds the level-up
 * list, the swap panel and the level-up popup, hides all three and sets up one slot list per slot
 * type. Child panels register slots through AddSkillBundle. A slot click clears every selection,
 * marks the clicked slot, reports its table ID through _cbUpdateSkillDesc and passes its data to
 * _cbOnClickSkillSlot. Static helpers read the skill level table to get a skill's gold cost, its
 * max-level state and its stat rate, and turn that rate into skill damage. hide closes one layer
 * at a time.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System;

public class HeroSkillManager : BaseUI
{
    public delegate void ResetHeroManageSkillSlot();
    public delegate void SkillInfoDesc(int skillId);
    public delegate void UpdateSkillInfo();
    public delegate void onClickSkillSlot(NetSkillData data, SkillSlotType type, string objName);

    /// <summary>
    /// Set in onCreate; other panels reach the manager through it, so onCreate has to run before
    /// they use it.
    /// </summary>
    public static HeroSkillManager Inst = null;

    public UpdateSkillInfo _cbUpdateSkillInfo;
    public SkillInfoDesc _cbUpdateSkillDesc;
    public onClickSkillSlot _cbOnClickSkillSlot;
    public ResetHeroManageSkillSlot _cbResetHeroManageSkillSlot;
    

    /// <summary>
    /// Every registered slot of any type, in registration order; it is only ever added to.
    /// </summary>
    public List<SkillSlot> _lsSkillSlot = new List<SkillSlot>();

    public HeroSkillSwap SkillSwap
    {
        get
        {
            return _heroSkillSwap;
        }
    }
    public HeroSkillLevelUpPopup HeroSkillLevelupPopup
    {
        get
        {
            return _pHeroSKillLevelUpPopup;
        }
    }
    
    private HeroSkillLevelUp _heroSkillLevelUp;
    private HeroSkillSwap _heroSkillSwap;
    private HeroSkillLevelUpPopup _pHeroSKillLevelUpPopup;
    /// <summary>
    /// 0 means no slot is selected.
    /// </summary>
    public int _iSelectedSkillTblId;

    public enum SkillSlotType
    {
        None = 0,
        EquipList,
        InfoList,
        LvUpList,
    }

    /// <summary>
    /// onCreate adds keys only for the three non-None types, so AddSkillBundle with
    /// SkillSlotType.None throws KeyNotFoundException.
    /// </summary>
    public Dictionary<SkillSlotType, List<SkillSlot>> _dicSkillSlot = new Dictionary<SkillSlotType, List<SkillSlot>>();

    protected override void onCreate()
    {
        base.onCreate();
        Inst = this;

        _heroSkillLevelUp = Utils.GetGameObject(obj, "HeroSkillLevelUp").GetComponent<HeroSkillLevelUp>();
        _heroSkillSwap = Utils.GetGameObject(obj, "HeroSkillSwap").GetComponent<HeroSkillSwap>();
        _pHeroSKillLevelUpPopup = Utils.GetGameObject(obj, "HeroSkillLevelUpPopup").GetComponent<HeroSkillLevelUpPopup>();

        _heroSkillSwap.hide();
        _heroSkillLevelUp.hide();
        _pHeroSKillLevelUpPopup.hide();

        _dicSkillSlot.Add(SkillSlotType.EquipList, new List<SkillSlot>());
        _dicSkillSlot.Add(SkillSlotType.InfoList, new List<SkillSlot>());
        _dicSkillSlot.Add(SkillSlotType.LvUpList, new List<SkillSlot>());
    }

    public override void show()
    {
        base.show();

        // Shows both child panels; the level-up panel rebuilds its list on each show.
        _heroSkillLevelUp.show();
        _heroSkillSwap.show();        
    }

    public override void hide()
    {
        // Closes one layer per call: when the popup is open, only the popup is closed.
        if (HeroSkillLevelupPopup.gameObject.activeSelf == true)
        {
            HeroSkillLevelupPopup.hide();
            return;
        }
        
        // SaveEquipHeroSkill runs on every hide that gets past the popup check. When it returns
        // false while the swap panel is active, a message is shown and the screen stays open.
        if (_heroSkillSwap.SaveEquipHeroSkill() == false)
        {
            if (_heroSkillSwap.GetActiveState() == true)
            {
                string strMsg = Localize.Get("skill_page_check_equip");
                LobbyUIController.Inst.showMsg(strMsg, true, null);
                return;
            }
        }

        // The screen object is destroyed only when the swap panel is inactive. If the save
        // succeeds while the swap panel is active, hide returns without closing anything.
        if (_heroSkillSwap.GetActiveState() == false)
        {
            Utils.Destroy(obj);
        }
    }

    public void AddSkillBundle(SkillSlot slot, SkillSlotType type)
    {
        // Assigns the click handler, so any earlier onClick on this slot is replaced.
        UIEventListener.Get(slot.gameObject).onClick = onClickSlot;
        _lsSkillSlot.Add(slot);

        _dicSkillSlot[type].Add(slot);
    }

    void onClickSlot(GameObject obj)
    {
        // Clearing first also sends 0 through _cbUpdateSkillDesc before the new ID is sent.
        DisableSlotSelectedFrame();

        SkillSlot slot = obj.GetComponent<SkillSlot>();
        slot.SetSelected(true);

        _iSelectedSkillTblId = slot.SkillTblId;
        if (_cbUpdateSkillDesc != null)
        {
            _cbUpdateSkillDesc(_iSelectedSkillTblId);
        }

        // Slots are matched by GameObject name, not by reference. The lists are checked in the
        // order EquipList, InfoList, LvUpList and the first match wins, so a level-up slot that
        // shares a name with an equip slot is reported as EquipList.
        foreach (SkillSlot i in _dicSkillSlot[SkillSlotType.EquipList])
        {
            if (obj.name != i.gameObject.name)
                continue;

            if (_cbOnClickSkillSlot != null)
            {
                _cbOnClickSkillSlot(i._pSkillInfo, SkillSlotType.EquipList, i.gameObject.name); 
            }

            return;
        }

        foreach (SkillSlot i in _dicSkillSlot[SkillSlotType.InfoList])
        {
            if (obj.name != i.gameObject.name)
                continue;

            if (_cbOnClickSkillSlot != null)
            {
                _cbOnClickSkillSlot(i._pSkillInfo, SkillSlotType.InfoList, i.gameObject.name);  
            }

            return;
        }

        foreach (SkillSlot i in _dicSkillSlot[SkillSlotType.LvUpList])
        {
            if (obj.name != i.gameObject.name)
                continue;

            if (_cbOnClickSkillSlot != null)
            {
                _cbOnClickSkillSlot(i._pSkillInfo, SkillSlotType.LvUpList, i.gameObject.name); 
            }

            return;
        }
    }

    public void DisableSlotSelectedFrame()
    {
        foreach (List<SkillSlot> i in _dicSkillSlot.Values)
        {
            foreach (SkillSlot j in i)
            {
                j.SetSelected(false);
            }
        }

        _iSelectedSkillTblId = 0;
        if (_cbUpdateSkillDesc != null)
        {
            _cbUpdateSkillDesc(_iSelectedSkillTblId);
        }
    }

    /// <summary>
    /// Takes every SkillLevelTbl row whose iGroupID equals the skill's iLevelGroupID, then the row
    /// whose iLevel equals data.iLevel, and returns its iGoldCost. Unlike the other helpers, it has
    /// no play-hero check. It returns 0 when the skill or the row is missing.
    /// </summary>
    public static int GetSkillLevelUpCost(NetSkillData data)
    {   
        List<SkillLevelTbl> SkillLevelTbls = new List<SkillLevelTbl>();
        SkillLevelTbls.AddRange(SkillLevelTblMgr.PTR.LISTS.Values);

        List<SkillLevelTbl> pFindSkillLevelTbl = new List<SkillLevelTbl>();
        pFindSkillLevelTbl = SkillLevelTbls.Where(value =>
        {
            SkillTbl pSkillTbl = SkillTblMgr.PTR.Find(data.iTableID);
            if (pSkillTbl == null)
                return false;

            return pSkillTbl.iLevelGroupID == value.iGroupID;
        }).ToList();

        SkillLevelTbl pResultTbl = pFindSkillLevelTbl.Find(tbl =>
        {
            return data.iLevel == tbl.iLevel;
        });

        if(pResultTbl !=null)
        {
            return pResultTbl.iGoldCost;
        }

        return 0;
    }

    /// <summary>
    /// Returns true when data.iLevel is at or above the highest iLevel in the skill's level group.
    /// With rows for levels 1 to 10, for example, level 10 gives true and level 9 gives false. Null
    /// data, an unknown skill, a skill of another actor type or an empty group give false.
    /// </summary>
    public static bool GetSkillMaxLevelResult(NetSkillData data)
    {
        if(data == null)
        {
            return false;
        }

        List<SkillLevelTbl> SkillLevelTbls = new List<SkillLevelTbl>();
        SkillLevelTbls.AddRange(SkillLevelTblMgr.PTR.LISTS.Values);

        List<SkillLevelTbl> pFindSkillLevelTbl = new List<SkillLevelTbl>();
        pFindSkillLevelTbl = SkillLevelTbls.Where(value =>
        {
            SkillTbl pSkillTbl = SkillTblMgr.PTR.Find(data.iTableID);
            if (pSkillTbl == null)
                return false;

            if (pSkillTbl.iSkillActorType != InfoMgr.PTR.PlayHero().iTableId)
                return false;

            return pSkillTbl.iLevelGroupID == value.iGroupID;
        }).ToList();

        if (pFindSkillLevelTbl.Count <= 0)
            return false;

        // Sorts in descending order so that index 0 holds the highest level.
        pFindSkillLevelTbl.Sort(delegate(SkillLevelTbl A,SkillLevelTbl B)
        {
            return B.iLevel.CompareTo(A.iLevel);
        });

        int skillMaxLv =pFindSkillLevelTbl[0].iLevel;

        if(skillMaxLv <= data.iLevel)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Uses the same group and play-hero filter as GetSkillMaxLevelResult, then picks the row whose
    /// level matches exactly. Returns null for null data, for a skill of another actor type, or
    /// when no row has that level.
    /// </summary>
    public static SkillLevelTbl GetSkillLevelTbl(NetSkillData data)
    {
        if (data == null)
        {
            return null;
        }

        List<SkillLevelTbl> SkillLevelTbls = new List<SkillLevelTbl>();
        SkillLevelTbls.AddRange(SkillLevelTblMgr.PTR.LISTS.Values);

        List<SkillLevelTbl> pFindSkillLevelTbl = new List<SkillLevelTbl>();
        pFindSkillLevelTbl = SkillLevelTbls.Where(value =>
        {
            SkillTbl pSkillTbl = SkillTblMgr.PTR.Find(data.iTableID);
            if (pSkillTbl == null)
                return false;

            if (pSkillTbl.iSkillActorType != InfoMgr.PTR.PlayHero().iTableId)
                return false;

            return pSkillTbl.iLevelGroupID == value.iGroupID;
        }).ToList();

        SkillLevelTbl pResultTbl = pFindSkillLevelTbl.Find(tbl =>
        {
            return data.iLevel == tbl.iLevel;
        });

        return pResultTbl;
    }

    /// <summary>
    /// Each skill's rate sits in its own column of the level row, chosen by the skill's table ID.
    /// Table IDs without a column, or a missing row, give 0.
    /// </summary>
    public static float GetSkillLevelUpStatRate(NetSkillData data)
    {
        SkillLevelTbl pResultTbl = GetSkillLevelTbl(data);

        if(pResultTbl ==null)
        {
            return 0f;
        }

        switch (data.iTableID)
        {
            case 12:
                return pResultTbl.fID_12;
            case 13:
                return pResultTbl.fID_13;
            case 16:
                return pResultTbl.fID_16;
            case 46:
                return pResultTbl.fID_46;
            case 7200:
                return pResultTbl.fID_7200;
            case 7400:
                return pResultTbl.fID_7400;
            case 7500:
                return pResultTbl.fID_7500;
            case 7600:
                return pResultTbl.fID_7600;
            case 10:
                return pResultTbl.fID_10;
            case 19:
                return pResultTbl.fID_19;
            case 47:
                return pResultTbl.fID_47;
            case 8200:
                return pResultTbl.fID_8200;
            case 8400:
                return pResultTbl.fID_8400;
            case 8600:
                return pResultTbl.fID_8600;
            case 8800:
                return pResultTbl.fID_8800;
            case 9200:
                return pResultTbl.fID_9200;
            default:
                return 0f;
        }
    }

    /// <summary>
    /// Looks up the player's own NetSkillData for this table entry. GetSkillLevelTbl returns null
    /// for null data, so the switch runs only when that data was found.
    /// </summary>
    public static float GetSkillLevelUpStatRate(SkillTbl skillTbl)
    {
        NetSkillData pNetSkillData = InfoMgr.PTR.GetSkillInfoFromTableId(skillTbl.i_id);

        SkillLevelTbl pResultTbl = GetSkillLevelTbl(pNetSkillData);

        if (pResultTbl == null)
        {
            return 0f;
        }

        switch (pNetSkillData.iTableID)
        {
            case 12:
                return pResultTbl.fID_12;
            case 13:
                return pResultTbl.fID_13;
            case 16:
                return pResultTbl.fID_16;
            case 46:
                return pResultTbl.fID_46;
            case 7200:
                return pResultTbl.fID_7200;
            case 7400:
                return pResultTbl.fID_7400;
            case 7500:
                return pResultTbl.fID_7500;
            case 7600:
                return pResultTbl.fID_7600;
            case 10:
                return pResultTbl.fID_10;
            case 19:
                return pResultTbl.fID_19;
            case 47:
                return pResultTbl.fID_47;
            case 8200:
                return pResultTbl.fID_8200;
            case 8400:
                return pResultTbl.fID_8400;
            case 8600:
                return pResultTbl.fID_8600;
            case 8800:
                return pResultTbl.fID_8800;
            case 9200:
                return pResultTbl.fID_9200;
            default:
                return 0f;
        }
    }

    /// <summary>
    /// Same column choice as above, but the level comes from the record returned by
    /// GetPvpOrtheHeroSkillInfoFromTableId. The row filter inside GetSkillLevelTbl still compares
    /// against InfoMgr's play hero.
    /// </summary>
    public static float GetPvpOrtheHeroSkillLevelUpStatRate(SkillTbl skillTbl)
    {
        NetSkillData pNetSkillData = InfoMgr.PTR.GetPvpOrtheHeroSkillInfoFromTableId(skillTbl.i_id);

        SkillLevelTbl pResultTbl = GetSkillLevelTbl(pNetSkillData);

        if (pResultTbl == null)
        {
            return 0f;
        }

        switch (pNetSkillData.iTableID)
        {
            case 12:
                return pResultTbl.fID_12;
            case 13:
                return pResultTbl.fID_13;
            case 16:
                return pResultTbl.fID_16;
            case 46:
                return pResultTbl.fID_46;
            case 7200:
                return pResultTbl.fID_7200;
            case 7400:
                return pResultTbl.fID_7400;
            case 7500:
                return pResultTbl.fID_7500;
            case 7600:
                return pResultTbl.fID_7600;
            case 10:
                return pResultTbl.fID_10;
            case 19:
                return pResultTbl.fID_19;
            case 47:
                return pResultTbl.fID_47;
            case 8200:
                return pResultTbl.fID_8200;
            case 8400:
                return pResultTbl.fID_8400;
            case 8600:
                return pResultTbl.fID_8600;
            case 8800:
                return pResultTbl.fID_8800;
            case 9200:
                return pResultTbl.fID_9200;
            default:
                return 0f;
        }
    }

    /// <summary>
    /// Adds the skill's attack to a base damage. For table IDs 7000, 8000 and 10036 it adds iAtk
    /// times 4 with no level scaling: dmg 100 with iAtk 25 gives 200.
    /// </summary>
    public static int GetSkillDamage(int dmg, SkillTbl skillTbl)
    {
        if(skillTbl ==null)
        {
            return dmg;
        }

        if (skillTbl.i_id == 7000 || skillTbl.i_id == 8000 || skillTbl.i_id == 10036)
        {
            return dmg = dmg + (skillTbl.iAtk * 4) ;
        }

        float upgradeRate = GetSkillLevelUpStatRate(skillTbl);

        // With no rate (missing data, row or column), dmg is returned unchanged, without even the
        // plain iAtk.
        if (upgradeRate <= 0f)
            return dmg;

        // The rate is a percentage bonus on iAtk. With rate 20, iAtk 50 and dmg 100, the
        // multiplier is 1.2, the bonus is 60 and the result is 160; the int cast truncates toward
        // zero.
        upgradeRate = 1f + (upgradeRate / 100f);

        return dmg = dmg + (int)(skillTbl.iAtk * upgradeRate);
    }

    /// <summary>
    /// Follows GetSkillDamage step for step but takes its rate from
    /// GetPvpOrtheHeroSkillLevelUpStatRate.
    /// </summary>
    public static int GetPvpOrtheHeroSkillDamage(int dmg , SkillTbl skillTbl)
    {
        if (skillTbl == null)
        {
            return dmg;
        }

        if (skillTbl.i_id == 7000 || skillTbl.i_id == 8000 || skillTbl.i_id == 10036)
        {
            return dmg = dmg + (skillTbl.iAtk * 4);
        }

        float upgradeRate = GetPvpOrtheHeroSkillLevelUpStatRate(skillTbl);

        if (upgradeRate <= 0f)
            return dmg;

        upgradeRate = 1f + (upgradeRate / 100f);

        return dmg = dmg + (int)(skillTbl.iAtk * upgradeRate);
    }
}
