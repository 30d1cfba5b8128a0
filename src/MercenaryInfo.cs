/*
 * Derives a mercenary's stats from its table row, level and enchant level, filling the pStats
 * block it inherits in stages. _CalcBaseStats writes level-scaled values into pStats.pBase, and
 * _CalcStrengthStats then multiplies them in place by the enchant row's percentages. The equip,
 * passive and team-buff steps fill their own blocks, and the team buff reads pMax after SetMax.
 * GetCalcBaseStats and MercEnchantStats repeat the base and enchant arithmetic into a separate
 * Stats or StatsType, so a level or enchant can be previewed without touching pStats.
 */
using UnityEngine;

/**
 * @파일명	: MercenaryInfo.cs
 * @생성일	: 2014-01-13
 * @내용	: 용병 정보
 */

[System.Serializable]
public class MercenaryInfo : ActorInfo
{
#region Public member variables

  public int iExp;
  /// <summary>
  /// A value of 0 means no enchant scaling. Otherwise it picks grow row iinfo_grow_table_id +
  /// iEnchantLv - 1.
  /// </summary>
  public int iEnchantLv;
  public int iGrade;
  public int iBaseId;   // 1차 모합본 ID?(용병 합성시 사용, 없는 경우엔 0)
  // Equip
  public EquipInfo pEquip = new EquipInfo();
  public int iTeamAbility1; // 아직 정의되지 않음
  public int iTeamAbility2;
  public int iTeamAbility3;
  // skill ids
  public int iSkillAtkId;    // 일반공격룰
  public int iSkillUserActive; // 조작액티브
  public int iSkillUserActiveLv; // 조작액티브 레벨
  public int iSkillAutoActive; // 자동액티브
  public int iSkillAutoActiveLv; // 레벨
  public int iPassiveSkill1Id;   // 특수 패시브 1
  public int iPassiveSkill2Id;   // 특수 패시브 2
  /// <summary>
  /// This starts at 1, so a new instance is computed at level 1 by the Formula calls.
  /// </summary>
  public int iLv = 1;

#endregion

  /** @brief 현재 스텟 증폭상태 반환 */
  public Stats GetStrengthStats ()
  {
    // This runs the base and enchant steps on pStats and snapshots pBase into a new Stats before
    // the equip and passive steps run. The returned copy therefore holds only level and enchant
    // values. iHpRecover, iAtkSpeed and the level-1 fields are not copied. pStats itself is left
    // fully recalculated with SetMax applied.
    Stats stat = new Stats ();

    // Order matters here, because _CalcStrengthStats multiplies pBase in place. It must follow a
    // fresh _CalcBaseStats, or the enchant bonus compounds.
    _CalcBaseStats ();
    _CalcStrengthStats ();

    // Max 스텟에는 장비창용 스텟이 빠져있음
    stat.pBase.iHp = pStats.pBase.iHp;
    stat.pBase.iPatk = pStats.pBase.iPatk;
    stat.pBase.iPdef = pStats.pBase.iPdef;
    stat.pBase.iMatk = pStats.pBase.iMatk;
    stat.pBase.iMdef = pStats.pBase.iMdef;
    stat.pBase.fDodge = pStats.pBase.fDodge;
    stat.pBase.fCriticalRatio = pStats.pBase.fCriticalRatio;
    stat.pBase.fCriticalDamage = pStats.pBase.fCriticalDamage;
    _CalcEquipStats ();
    _CalcPassiveStats ();
    pStats.SetMax (true);

    return stat;
  }

  /** @brief Base 스텟 계산하기 */
  override protected
  void _CalcBaseStats ()
  {
    // If pStats or the table row is missing, pStats is left unchanged.
    if (pStats == null) return;

    MercenaryTbl pTbl = MercenaryTblMgr.PTR.Find (iTableId);
    if (pTbl == null) 
      return;

    // Each Formula call takes the table stat, the grade and a level. The iStat*1Lv fields keep the
    // same stat at level 1 beside the current-level value.
    pStats.pBase.iHp = Formula.GetHp_Merc (pTbl.istatus_hp, pTbl.iinfo_grade, iLv);
    pStats.pBase.iHpRecover = 1;
    pStats.iStatPatk1Lv = Formula.GetPAtk_Merc (pTbl.istatus_patk, pTbl.iinfo_grade, 1);
    pStats.pBase.iPatk = Formula.GetPAtk_Merc (pTbl.istatus_patk, pTbl.iinfo_grade, iLv);
    pStats.iStatPdef1Lv = Formula.GetPDef_Merc (pTbl.istatus_pdef, pTbl.iinfo_grade, 1);
    pStats.pBase.iPdef = Formula.GetPDef_Merc (pTbl.istatus_pdef, pTbl.iinfo_grade, iLv);
    pStats.iStatMatk1Lv = Formula.GetMAtk_Merc (pTbl.istatus_matk, pTbl.iinfo_grade, 1);
    pStats.pBase.iMatk = Formula.GetMAtk_Merc (pTbl.istatus_matk, pTbl.iinfo_grade, iLv);
    pStats.iStatMdef1Lv = Formula.GetMDef_Merc (pTbl.istatus_mdef, pTbl.iinfo_grade, 1);
    pStats.pBase.iMdef = Formula.GetMDef_Merc (pTbl.istatus_mdef, pTbl.iinfo_grade, iLv);
    // HP recovery and attack speed are fixed at 1. Dodge and the critical values come straight
    // from the table and do not scale with level.
    pStats.pBase.iAtkSpeed = 1;
    pStats.pBase.fDodge = pTbl.fstatus_dodge;
    pStats.pBase.fCriticalRatio = pTbl.fstatus_cri_probability;
    pStats.pBase.fCriticalDamage = pTbl.fstatus_cri_damage;
  }

  /// <summary>
  /// GetCalcBaseStats:
  /// 사전계산 베이스스텟 반환 //토벌 속성 찾기 용
  /// </summary>
  public Stats GetCalcBaseStats(int level = 0, int enchant = 0)
  {
    // A level of 0 falls back to iLv and an enchant of 0 falls back to iEnchantLv, so a caller
    // cannot ask for enchant 0 on an enchanted mercenary. The method returns null if the table row
    // is missing, and also if the grow row is missing. _CalcStrengthStats differs here: it keeps
    // the unscaled values instead.
    Stats stat = new Stats ();

    int calc_lv = 0 ;

    if (level != 0) {  calc_lv = level ; } 	else { calc_lv = iLv; }

    MercenaryTbl pTbl = MercenaryTblMgr.PTR.Find (iTableId);
    if (pTbl == null) 
      return null;

    stat.pBase.iHp = Formula.GetHp_Merc (pTbl.istatus_hp, pTbl.iinfo_grade, calc_lv);
    stat.pBase.iHpRecover = 1;
    stat.iStatPatk1Lv = Formula.GetPAtk_Merc (pTbl.istatus_patk, pTbl.iinfo_grade, 1);
    stat.pBase.iPatk = Formula.GetPAtk_Merc (pTbl.istatus_patk, pTbl.iinfo_grade, calc_lv);
    stat.iStatPdef1Lv = Formula.GetPDef_Merc (pTbl.istatus_pdef, pTbl.iinfo_grade, 1);
    stat.pBase.iPdef = Formula.GetPDef_Merc (pTbl.istatus_pdef, pTbl.iinfo_grade, calc_lv);
    stat.iStatMatk1Lv = Formula.GetMAtk_Merc (pTbl.istatus_matk, pTbl.iinfo_grade, 1);
    stat.pBase.iMatk = Formula.GetMAtk_Merc (pTbl.istatus_matk, pTbl.iinfo_grade, calc_lv);
    stat.iStatMdef1Lv = Formula.GetMDef_Merc (pTbl.istatus_mdef, pTbl.iinfo_grade, 1);
    stat.pBase.iMdef = Formula.GetMDef_Merc (pTbl.istatus_mdef, pTbl.iinfo_grade, calc_lv);
    stat.pBase.iAtkSpeed = 1;
    stat.pBase.fDodge = pTbl.fstatus_dodge;
    stat.pBase.fCriticalRatio = pTbl.fstatus_cri_probability;
    stat.pBase.fCriticalDamage = pTbl.fstatus_cri_damage;

    int calc_enchant = 0;

    if (enchant != 0) { calc_enchant = enchant; } else { calc_enchant = iEnchantLv; }
    if (calc_enchant == 0)
      return stat;

    // Grow rows sit in consecutive ids per mercenary. For example, grow table id 500 with enchant
    // 3 reads row 502.
    int growTblId = pTbl.iinfo_grow_table_id + calc_enchant - 1;
    MercenaryGrowTbl enchantTbl = MercenaryGrowTblMgr.PTR.Find (growTblId);
    
    if (enchantTbl == null) 
      return null;

    // The row holds percentages. A value of 20 gives a ratio of 1.2, so HP 1000 becomes 1200. The
    // int cast truncates, so 999 × 1.15 = 1148.85 becomes 1148. Only HP, attack and defense are
    // scaled.
    float ratio = 1f + enchantTbl.fstatus_hp / 100f;
    stat.pBase.iHp = (int)(stat.pBase.iHp * ratio);
    
    ratio = 1f + enchantTbl.fstatus_attack_physical / 100f;
    stat.pBase.iPatk = (int)(stat.pBase.iPatk * ratio);
    
    ratio = 1f + enchantTbl.fstatus_defense_physical / 100f;
    stat.pBase.iPdef = (int)(stat.pBase.iPdef * ratio);
    
    ratio = 1f + enchantTbl.fstatus_attack_magic / 100f;
    stat.pBase.iMatk = (int)(stat.pBase.iMatk * ratio);
    
    ratio = 1f + enchantTbl.fstatus_defense_magic / 100f;
    stat.pBase.iMdef = (int)(stat.pBase.iMdef * ratio);
    
    return stat;
  }

  /** @brief Strength 스텟 계산하기 */
  override protected
  void _CalcStrengthStats ()
  {
    // An enchant level of 0 skips all scaling. A missing table or grow row also returns early and
    // leaves pBase at its base values.
    if (iEnchantLv == 0)
      return;

    MercenaryTbl pTbl = MercenaryTblMgr.PTR.Find (iTableId);
    if (pStats == null || pTbl == null)
      return;

    int tblId = pTbl.iinfo_grow_table_id + iEnchantLv - 1;
    MercenaryGrowTbl pEnchantTbl
      = MercenaryGrowTblMgr.PTR.Find (tblId);
    if (pEnchantTbl == null) 
      return;

    // This scales pStats.pBase in place. Calling it twice without _CalcBaseStats in between
    // applies the ratio twice.
    float ratio = 1f + pEnchantTbl.fstatus_hp / 100f;
    pStats.pBase.iHp = (int)(pStats.pBase.iHp * ratio);
    
    ratio = 1f + pEnchantTbl.fstatus_attack_physical / 100f;
    pStats.pBase.iPatk = (int)(pStats.pBase.iPatk * ratio);
    
    ratio = 1f + pEnchantTbl.fstatus_defense_physical / 100f;
    pStats.pBase.iPdef = (int)(pStats.pBase.iPdef * ratio);
    
    ratio = 1f + pEnchantTbl.fstatus_attack_magic / 100f;
    pStats.pBase.iMatk = (int)(pStats.pBase.iMatk * ratio);
    
    ratio = 1f + pEnchantTbl.fstatus_defense_magic / 100f;
    pStats.pBase.iMdef = (int)(pStats.pBase.iMdef * ratio);    
  }

  /** @brief 장비에 의한 Equip 스텟 계산하기 */
  override protected
  void _CalcEquipStats ()
  {
    // The equip totals are written by ref straight into pStats.pEquip.
    pEquip.CalculateMercEquip (ref pStats.pEquip);
  }

  /** @brief 패시브 계산하기 */
  override protected
  void _CalcPassiveStats ()
  {
    if (pStats == null) return;

    // The passive ids come from the mercenary table row (iskill_passive1/2), not from the
    // iPassiveSkill fields on this instance.
    MercenaryTbl pTbl = MercenaryTblMgr.PTR.Find (iTableId);
    if (pTbl == null) 
      return;

    // The block is cleared first because AddPassiveStats only adds. Without the clear, each
    // recalculation would stack the passives again.
    pStats.pPassive.Clear ();

    int skillId1 = pTbl.iskill_passive1;
    int skillId2 = pTbl.iskill_passive2;

    Dbg.Log (MsgLevel.TRACE, string.Format ("tblId : {0} // passive1={1}, passive2={2}", iTableId
                                            , skillId1, skillId2));
    // An id of 0 means the slot has no passive.
    if (skillId1 != 0)
      AddPassiveStats (skillId1, iTableId, ref pStats.pPassive);

    if (skillId2 != 0)
      AddPassiveStats (skillId2, iTableId, ref pStats.pPassive);
  }

  /// <summary>
  /// This fills the caller's StatsType with base stats at iLv, not at a passed level, and then
  /// applies enchant scaling. An enchant of 0 falls back to iEnchantLv. A null target or missing
  /// table leaves the target untouched. A missing grow row leaves the unscaled base values in it.
  /// </summary>
  public
  void MercEnchantStats (ref StatsType pStatsType, int enchant = 0)
  {
    int enchantLv = 0;

    if(enchant != 0) { enchantLv = enchant;	} else { enchantLv = iEnchantLv;		}

    MercenaryTbl pTbl = MercenaryTblMgr.PTR.Find (iTableId);
    if (pStatsType == null || pTbl == null)
      return;

    pStatsType.iHp = Formula.GetHp_Merc (pTbl.istatus_hp, pTbl.iinfo_grade, iLv);
    pStatsType.iHpRecover = 1;
    pStatsType.iPatk = Formula.GetPAtk_Merc (pTbl.istatus_patk, pTbl.iinfo_grade, iLv);
    pStatsType.iPdef = Formula.GetPDef_Merc (pTbl.istatus_pdef, pTbl.iinfo_grade, iLv);
    pStatsType.iMatk = Formula.GetMAtk_Merc (pTbl.istatus_matk, pTbl.iinfo_grade, iLv);
    pStatsType.iMdef = Formula.GetMDef_Merc (pTbl.istatus_mdef, pTbl.iinfo_grade, iLv);
    pStatsType.iAtkSpeed = 1;
    pStatsType.fDodge = pTbl.fstatus_dodge;
    pStatsType.fCriticalRatio = pTbl.fstatus_cri_probability;
    pStatsType.fCriticalDamage = pTbl.fstatus_cri_damage;

    if (enchantLv == 0)
      return;

    int tblId = pTbl.iinfo_grow_table_id + enchantLv - 1;
    MercenaryGrowTbl pEnchantTbl
      = MercenaryGrowTblMgr.PTR.Find (tblId);
    if (pEnchantTbl == null) 
      return;

    float ratio = 1f + pEnchantTbl.fstatus_hp / 100f;
    pStatsType.iHp = (int)(pStatsType.iHp * ratio);
    
    ratio = 1f + pEnchantTbl.fstatus_attack_physical / 100f;
    pStatsType.iPatk = (int)(pStatsType.iPatk * ratio);
    
    ratio = 1f + pEnchantTbl.fstatus_defense_physical / 100f;
    pStatsType.iPdef = (int)(pStatsType.iPdef * ratio);
    
    ratio = 1f + pEnchantTbl.fstatus_attack_magic / 100f;
    pStatsType.iMatk = (int)(pStatsType.iMatk * ratio);
    
    ratio = 1f + pEnchantTbl.fstatus_defense_magic / 100f;
    pStatsType.iMdef = (int)(pStatsType.iMdef * ratio);
  }

  /** @brief 패시브 스킬을 계산해서 주어진 Stat 에 반영 합니다. */
  public
  static void AddPassiveStats (int skillId, int tableId, ref StatsType stat)
  {
    // This adds to the given StatsType and never resets it. srFormula selects the stat. A nonzero
    // fFormulaRatio takes precedence: the named Formula is evaluated from the table's attributes
    // at level 1, multiplied by the ratio and truncated for integer stats. Otherwise a nonzero
    // iFormulaFixed is added as is. For example, ratio 0.5 with MonHp returning 300 adds 150 HP.
    // Unknown formula names change nothing.
    MercenaryTbl pTbl = MercenaryTblMgr.PTR.Find (tableId);
    if (pTbl == null) 
      return;
    SkillTbl pSkillTbl = SkillTblMgr.PTR.Find (skillId);
    if (pSkillTbl == null)  
      return;

    switch (pSkillTbl.srFormula)
    {
    case "MonHp":           
      if (pSkillTbl.fFormulaRatio != 0)
        stat.iHp += (int)(Formula.MonHp (pTbl.istatus_power, pTbl.istatus_stamina, 1) * pSkillTbl.fFormulaRatio);
      else if (pSkillTbl.iFormulaFixed != 0)
        stat.iHp += pSkillTbl.iFormulaFixed;
      break;
    case "MonHpRecov":      
      if (pSkillTbl.fFormulaRatio != 0)
        stat.iHpRecover += (int)(Formula.MonHpRecov (pTbl.istatus_intelligence, pTbl.istatus_stamina, 1) * pSkillTbl.fFormulaRatio);
      else if (pSkillTbl.iFormulaFixed != 0)
        stat.iHpRecover += pSkillTbl.iFormulaFixed;
      break;
    case "MonAtk":          
      if (pSkillTbl.fFormulaRatio != 0)
        stat.iPatk += (int)(Formula.MonAtk (pTbl.istatus_power,	pTbl.istatus_intelligence, 1) * pSkillTbl.fFormulaRatio);
      else if (pSkillTbl.iFormulaFixed != 0)
        stat.iPatk += pSkillTbl.iFormulaFixed;
      break;
    case "MonDef":          
      if (pSkillTbl.fFormulaRatio != 0)
        stat.iPdef += (int)(Formula.MonDef (pTbl.istatus_power, pTbl.istatus_stamina, 1) * pSkillTbl.fFormulaRatio);
      else if (pSkillTbl.iFormulaFixed != 0)
        stat.iPdef += pSkillTbl.iFormulaFixed;
      break;
    case "MonMagAtk":       
      if (pSkillTbl.fFormulaRatio != 0)
        stat.iMatk += (int)(Formula.MonMagAtk (pTbl.istatus_power, pTbl.istatus_intelligence, 1) * pSkillTbl.fFormulaRatio);
      else if (pSkillTbl.iFormulaFixed != 0)
        stat.iMatk += pSkillTbl.iFormulaFixed;
      break;
    case "MonMagDef":       
      if (pSkillTbl.fFormulaRatio != 0)
        stat.iMdef += (int)(Formula.MonMagDef (pTbl.istatus_intelligence, pTbl.istatus_stamina, 1) * pSkillTbl.fFormulaRatio);
      else if (pSkillTbl.iFormulaFixed != 0)
        stat.iMdef += pSkillTbl.iFormulaFixed;
      break;
    case "MonAtkSpd":       
      if (pSkillTbl.fFormulaRatio != 0)
        stat.iAtkSpeed += (int)(Formula.MonAtkSpd (pTbl.istatus_power, pTbl.istatus_dexterity, pTbl.istatus_intelligence, 1) * pSkillTbl.fFormulaRatio);
      else if (pSkillTbl.iFormulaFixed != 0)
        stat.iAtkSpeed += pSkillTbl.iFormulaFixed;
      break;
    case "MonDge":          
      if (pSkillTbl.fFormulaRatio != 0)
        stat.fDodge += Formula.MonDge (pTbl.istatus_dexterity, pTbl.istatus_stamina, 1) * pSkillTbl.fFormulaRatio;
      else if (pSkillTbl.iFormulaFixed != 0)
        stat.fDodge += pSkillTbl.iFormulaFixed;
      break;
    case "MonCritcRat":     
      if (pSkillTbl.fFormulaRatio != 0)
        stat.fCriticalRatio += Formula.MonCritcRat (pTbl.istatus_power, pTbl.istatus_dexterity, pTbl.istatus_intelligence, pTbl.istatus_stamina, 1) * pSkillTbl.fFormulaRatio;
      else if (pSkillTbl.iFormulaFixed != 0)
        stat.fCriticalRatio += pSkillTbl.iFormulaFixed;
      break;
    case "MonCritcDmg":     
      if (pSkillTbl.fFormulaRatio != 0)
        stat.fCriticalDamage += Formula.MonCritcDmg (pTbl.istatus_dexterity, pTbl.istatus_intelligence, 1) * pSkillTbl.fFormulaRatio;
      else if (pSkillTbl.iFormulaFixed != 0)
        stat.fCriticalDamage += pSkillTbl.iFormulaFixed;
      break;
    default:
      break;
    }
  }

  /// <summary>
  /// This is a public entry to the protected team-buff step.
  /// </summary>
  public
  void SetCalcTeamBuffStats (int teamDeckType)
  {
    _CalcTeamBuffStats (teamDeckType);
  }

  /** @brief 팀버프 받기 */
  override protected
  void _CalcTeamBuffStats (int teamDeckType)
  {
    // Missing pStats or a missing team returns before pMax is rebuilt.
    if (pStats == null) return;
    TeamInfo pTeam = InfoMgr.PTR.GetTeamInfo (teamDeckType);
    if (pTeam == null) 
      return;

    // SetMax runs before the loop, so each buff's percentages are taken from pMax as it stands
    // without this team's buffs. Nothing in the loop writes pMax, so every member reads the same
    // values.
    pStats.SetMax (true);
    pStats.pTeamBuff.Clear ();
    // Each id in lsTeamBuff names a mercenary whose team-buff skill applies. An id whose
    // mercenary, table row or skill is missing is skipped.
    for (int i=0; i<pTeam.lsTeamBuff.Count; ++i)
    {
      MercenaryInfo pMerc = InfoMgr.PTR.GetMercenaryInfo (pTeam.lsTeamBuff[i]);
      if (pMerc == null) continue;
      MercenaryTbl pMercTbl = MercenaryTblMgr.PTR.Find (pMerc.iTableId);
      if (pMercTbl == null) continue;
      SkillTbl pTeamBuffSkill = SkillTblMgr.PTR.Find (pMercTbl.iskill_teambuff);
      if (pTeamBuffSkill == null) continue;
      
      CalcTeamBuffStats (pTeamBuffSkill, ref pStats.pTeamBuff);
    }
    // The summed buffs are added onto pMax only after all members are processed.
    pStats.pMax.Add (pStats.pTeamBuff);
  }

  /** @brief 팀버프 계산하기 */
  void CalcTeamBuffStats (SkillTbl buff, ref StatsType stat)
  {
    // Each line adds a share of the current pMax, with fm_status_* taken as a percentage. Integer
    // stats are truncated by the cast.
    stat.iHp += (int)(pStats.pMax.iHp * (buff.fm_status_hp/100));
		stat.iPatk += (int)(pStats.pMax.iPatk * (buff.fm_status_attack_physical/100));
		stat.iPdef += (int)(pStats.pMax.iPdef * (buff.fm_status_defense_physical/100));
		stat.iMatk += (int)(pStats.pMax.iMatk * (buff.fm_status_attack_magic/100));
		stat.iMdef += (int)(pStats.pMax.iMdef * (buff.fm_status_defense_magic/100));
		stat.fDodge += pStats.pMax.fDodge * (buff.fm_status_dodge/100);
		stat.fCriticalRatio += pStats.pMax.fCriticalRatio * (buff.fm_status_critical_rate/100);
		stat.fCriticalDamage += pStats.pMax.fCriticalDamage * (buff.fm_status_critical_damage/100);
  }

#region Private member variables & functions

  /// <summary>
  /// The values start at 1 and count up in declaration order, so CLASS_CONSTANT_SUPPORTER is 8.
  /// </summary>
  private enum eGrowVariableTblIndex
  {
    STATUS_COEFFICIENT_HP = 1,
    STATUS_COEFFICIENT_PATK,
    STATUS_COEFFICIENT_MATK,
    STATUS_COEFFICIENT_PDEF,
    STATUS_COEFFICIENT_MDEF,
    CLASS_CONSTANT_TANKER,
    CLASS_CONSTANT_DEALER,
    CLASS_CONSTANT_SUPPORTER
  }

  /// <summary>
  /// The values run HP = 0 through MDEF = 4, with MATK listed before PDEF.
  /// </summary>
  private enum eStatusType
  {
    HP = 0, 
    PATK,
    MATK,
    PDEF,
    MDEF
  }

#endregion
}
