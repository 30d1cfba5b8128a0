/*
 * Provides extension helpers that join server-side info from InfoMgr to table rows and localized
 * text from StringMgr. GetItemStat copies an item's base stats and scales them by evolve and
 * enchant multipliers read from DefineTbl. GetBuffStat builds a buff that holds a single stat,
 * chosen by a skill's formula name. SetSpriteSet parses an "atlas-sprite" icon string, and the
 * list widgets use it to show icons.
 */
using Epic;
using UnityEngine;

public static class ExtensionMethod
{
    /// <summary>
    /// Both outs start as null, so the caller sees null for anything not found. Returns true only
    /// when the server id maps to an item and that item's table row exists. userInfo can be
    /// non-null on a false return when only the table row is missing.
    /// </summary>
    public static bool GetIitemInfo(this int svrId, out ItemInfo userInfo, out ItemTbl tblInfo)
    {
        userInfo = null;
        tblInfo = null;

        userInfo = InfoMgr.PTR.GetItemInfoFromServerId(svrId);
        if (null == userInfo)
            return false;

        tblInfo = ItemTblMgr.PTR.Find(userInfo.iTableID);
        if (null == tblInfo)
            return false;

        return true;
    }

    /// <summary>
    /// Returns null when the table row is missing. Only the hero name is returned; the first-name
    /// output is discarded.
    /// </summary>
    public static string GetHeroName(this HeroInfo info)
    {
        HeroTbl tbl = HeroTblMgr.PTR.Find(info.iTableId);
        if (null == tbl)
            return null;

        string heroName, firstName;
        StringMgr.PTR.GetHeroStr(tbl.iname_string, out heroName, out firstName);

        return heroName;
    }

    /// <summary>
    /// The enchant level is part of the name lookup, so the same table row can yield different
    /// names.
    /// </summary>
    public static string GetMercName(this MercenaryInfo info)
    {
        MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(info.iTableId);
        if (null == tbl)
            return null;

        string monsterName;
        StringMgr.PTR.GetMonsterStr(tbl.i_id, info.iEnchantLv, out monsterName);
        return monsterName;
    }

    public static string GetChangeMonName(this TransformerInfo info)
    {
        TransformerTbl tbl = TransformerTblMgr.PTR.Find(info.iTableId);
        if (null == tbl)
            return null;

        string changeMonName;
        StringMgr.PTR.GetChangeMonStr(tbl.iString, out changeMonName);

        return changeMonName;
    }

    /// <summary>
    /// The text comes from the string table by key, and the color comes from the quality grade.
    /// </summary>
    public static void SetItemName(this UILabel label, int namekey, int quality)
    {
        string tempName = null;
        StringMgr.PTR.GetItemStr(namekey, out tempName);
        label.text = tempName;
        label.color = Const.GetGradeColor(quality);
    }

    /// <summary>
    /// Returns null for a null table. The evolve factor and the enchant factor are applied one
    /// after the other through Stats.Multi. Example: with fDefCont 0.1 on the evolve row and 0.05
    /// on row 1, evolveLv 2 and enchantLv 3 give base × 1.1 × 1.15.
    /// </summary>
    public static StatsType GetItemStat(this ItemTbl tbl, int evolveLv, int enchantLv)
    {
        if (null == tbl)
            return null;
        Dbg.Log(2, string.Format("id={0:0}, evolveLv={1:0}, itemlv={2:0}", tbl.i_id, evolveLv, enchantLv));

        StatsType new_stat = new StatsType();
        
        new_stat.iHp = tbl.istatus_hp;
        new_stat.iHpRecover = tbl.istatus_hp_recovery;
        new_stat.iPdef = tbl.istatus_defense_physical;
        new_stat.iMdef = tbl.istatus_defense_magic;
        new_stat.iPatk = tbl.istatus_attack_physical;
        new_stat.iMatk = tbl.istatus_attack_magic;
        new_stat.iAtkSpeed = tbl.istatus_attack_speed;
        new_stat.fDodge = tbl.fstatus_dodge;
        new_stat.fCriticalRatio = tbl.fstatus_critical_rate;
        // The critical-damage stat is filled from the integer column.
        new_stat.fCriticalDamage = tbl.istatus_critical_damage;

        // Any evolveLv outside 1..5, including negative values and values above 5, keeps None and
        // skips the evolve multiplier.
        ItemEvolveWeight weight = ItemEvolveWeight.None;
        switch (evolveLv)
        {
            case 0: break;
            case 1: weight = ItemEvolveWeight.One; break;
            case 2: weight = ItemEvolveWeight.Two; break;
            case 3: weight = ItemEvolveWeight.Three; break;
            case 4: weight = ItemEvolveWeight.Four; break;
            case 5: weight = ItemEvolveWeight.Five; break;
        }

        if (weight != ItemEvolveWeight.None)
        {
            // The enum value itself is the DefineTbl key. A missing row silently skips the
            // multiplier.
            DefineTbl def = DefineTblMgr.PTR.Find((int)weight);
            if (null != def)
            {
                Stats.Multi(new_stat, (1.0f + def.fDefCont));
            }
        }

        if (enchantLv > 0)
        {
            // The enchant bonus is linear in level: row 1's fDefCont times enchantLv. For example,
            // 0.05 × 4 = 0.2 gives a factor of 1.2.
            DefineTbl def = DefineTblMgr.PTR.Find(1);

            float bonus_weight = (def.fDefCont * enchantLv);
            Stats.Multi(new_stat, 1.0f + bonus_weight);
        }

        return new_stat;
    }

    /// <summary>
    /// Only the stat named by srFormula is set; every other field keeps the StatsType default. A
    /// nonzero fFormulaRatio wins and is read as a percentage of baseStat, so ratio 20 on iHp 1500
    /// gives 300. Only when the ratio is 0 is iFormulaFixed added to the default. If both are zero,
    /// the stat stays at its default. An unknown formula returns null.
    /// </summary>
    public static StatsType GetBuffStat(this SkillTbl tbl, StatsType baseStat, float persent)
    {
        StatsType new_stat = new StatsType();

        switch (tbl.srFormula)
        {
            case "MonHp": 
                {
                    // The int cast truncates: ratio 15 on hp 1001 gives 150.15, which becomes 150.
                    if (tbl.fFormulaRatio != 0f) new_stat.iHp = (int)((float)baseStat.iHp * (tbl.fFormulaRatio / 100f));
                    else if (tbl.iFormulaFixed != 0) new_stat.iHp += tbl.iFormulaFixed;
                } break;
            case "MonHpRecov": 
                {
                    if (tbl.fFormulaRatio != 0f) new_stat.iHpRecover = (int)((float)baseStat.iHpRecover * (tbl.fFormulaRatio / 100f));
                    else if (tbl.iFormulaFixed != 0) new_stat.iHpRecover += tbl.iFormulaFixed;
                } break;
            case "MonAtk": 
                {
                    if (tbl.fFormulaRatio != 0f) new_stat.iPatk = (int)((float)baseStat.iPatk * (tbl.fFormulaRatio / 100f));
                    else if (tbl.iFormulaFixed != 0) new_stat.iPatk += tbl.iFormulaFixed;
                } break;
            case "MonDef": 
                {
                    if (tbl.fFormulaRatio != 0f) new_stat.iPdef = (int)((float)baseStat.iPdef * (tbl.fFormulaRatio / 100f));
                    else if (tbl.iFormulaFixed != 0) new_stat.iPdef += tbl.iFormulaFixed;
                } break;
            case "MonMagAtk": 
                {
                    if (tbl.fFormulaRatio != 0f) new_stat.iMatk = (int)((float)baseStat.iMatk * (tbl.fFormulaRatio / 100f));
                    else if (tbl.iFormulaFixed != 0) new_stat.iMatk += tbl.iFormulaFixed;
                } break;
            case "MonMagDef": 
                {
                    if (tbl.fFormulaRatio != 0f) new_stat.iMdef = (int)((float)baseStat.iMdef * (tbl.fFormulaRatio / 100f));
                    else if (tbl.iFormulaFixed != 0) new_stat.iMdef += tbl.iFormulaFixed;
                } break;
            case "MonAtkSpd": 
                {
                    if (tbl.fFormulaRatio != 0f) new_stat.iAtkSpeed = (int)((float)baseStat.iAtkSpeed * (tbl.fFormulaRatio / 100f));
                    else if (tbl.iFormulaFixed != 0) new_stat.iAtkSpeed += tbl.iFormulaFixed;
                } break;
            case "MonDge":
                {
                    // For the float stats the ratio result keeps its fraction, and the fixed
                    // amount is added as a whole number.
                    if (tbl.fFormulaRatio != 0f) new_stat.fDodge = (float)baseStat.fDodge * (tbl.fFormulaRatio / 100f);
                    else if (tbl.iFormulaFixed != 0) new_stat.fDodge += tbl.iFormulaFixed;
                } break;       
            case "MonCritcRat": 
                {
                    if (tbl.fFormulaRatio != 0f) new_stat.fCriticalRatio = (float)baseStat.fCriticalRatio * (tbl.fFormulaRatio/ 100f);
                    else if (tbl.iFormulaFixed != 0) new_stat.fCriticalRatio += tbl.iFormulaFixed;
                } break;
            case "MonCritcDmg": 
                {
                    if (tbl.fFormulaRatio != 0f) new_stat.fCriticalDamage = (float)baseStat.fCriticalDamage * (tbl.fFormulaRatio / 100f);
                    else if (tbl.iFormulaFixed != 0) new_stat.fCriticalDamage += tbl.iFormulaFixed;
                } break;
            
            default: return null;
        }

        return new_stat;
    }

    /// <summary>
    /// An item counts as equipped when its owning hero id differs from Const.InvalidID.
    /// </summary>
    public static bool isEquipped(this ItemInfo info)
    {
        return !(info.lEquipHeroID == Const.InvalidID );
    }

	#region internal
    /// <summary>
    /// Expects exactly one '-'. For example, "IconAtlas-sword01" loads atlas IconAtlas and shows
    /// sprite sword01. Any other part count clears the atlas and returns false.
    /// </summary>
    public static bool SetSpriteSet(this UISprite sprite, string srIcon)
    {
        string[] result = srIcon.Split('-');
        if (2 != result.Length)
        {
            Debug.Log(string.Format("invalid resource info({0:S})", srIcon));
            sprite.atlas = null;
            return false;
        }

        // When the first part is literally "Atlas", the whole string becomes the sprite name and
        // the current atlas is kept. This path returns false even though the sprite was set.
        if (false == result[0].Equals("Atlas"))
        {
            // An exception while loading the atlas is logged and reported as false. In that case
            // the sprite keeps its previous atlas and sprite name.
            try
            {
                UIAtlas atlas = ResourceMgr.PTR.GetAtlas(result[0]);
                sprite.atlas = atlas;
                sprite.spriteName = result[1];

                return true;
            }
            catch (System.Exception e)
            {
                Debug.LogError("" + e.ToString());

                Dbg.Error(DbgWorker.ALL, string.Format("Atlas is not exist. name=[{0:S}]", srIcon));
                Dbg.Log(4, "Atlas Load Failed : " + e.Message);
                return false;
            }
        }
        else
        {
            sprite.spriteName = srIcon;
            
        }

        return false;
    }
	#endregion
}
