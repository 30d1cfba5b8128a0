/*
 * Computes a transform's stats by stacking its own level-1 table values onto a hero's pMax, then
 * compounding attack through consecutive enchant growth rows. CalculateStats is the entry point:
 * it runs the two-argument _CalcBaseStats with the hero's Stats, then pStats.SetMax(true).
 * GetCalcPureBaseStats and GetPureAttackStats repeat the arithmetic into a new Stats without the
 * hero's values, for previews. StrengthStone sums item bonuses, and _CalcStrengthStats feeds it
 * seven item ids from the grow row. The equip, passive and team-buff overrides leave pStats
 * untouched.
 */
using UnityEngine;

/**
 * @파일명	: TransformerInfo.cs
 * @생성일	: 2013-12-26
 * @내용	: 변신 트랜스폼 정보
 */

[System.Serializable]
public class TransformerInfo : ActorInfo
{
  public int iEnchantLv;       // 트랜스폼 강화 레벨

  /* 아직 연동 되지 않는 정보들 */
  public int iCooltime;
  public int iClsMain;
  public int iCanGet;
  public int iCanBuy;
  public int iBuyUnit;
  public int iPrice;      // 골드 가격
  public int iGrade;      // 트랜스폼 등급
  public int iNextId;     // 트랜스폼 진화시키려면 필요한 트랜스폼 ID
  public int iVip;        // 트랜스폼 구매시 필요 VIP
  public int iMarbleAmountGet;	  // 획득시리얼값
  public int iMarbleAmountNext;   // 진화시 요구되는시리얼 값
  public int iGrowTblId;

  public TransformerInfo ()
  {
  }

  public void CalculateStats (Stats heroStats)
  {
    _CalcBaseStats(heroStats);
    pStats.SetMax(true);
  }

  /// <summary>
  /// This is left empty because base stats need the hero's Stats. Those reach the two-argument
  /// overload through CalculateStats.
  /// </summary>
  override protected
  void _CalcBaseStats ()
  {
  }

  /** @brief 베이스 스텟계산 */
  protected
  void _CalcBaseStats (Stats heroStats, int iEnchant = 0)
  {
    // A missing table row returns with pStats unchanged. Every stat is the transform's level-1
    // table value plus the hero's matching pMax value.
    TransformerTbl pTbl
      = TransformerTblMgr.PTR.Find (iTableId);
    if (pTbl == null) return;

    pStats.pBase.iHp = Formula.GetHp_Hero (pTbl.istatus_hp, 1);
    pStats.pBase.iHp += heroStats.pMax.iHp;
    pStats.pBase.iHpRecover = 1;
    pStats.pBase.iHpRecover += heroStats.pMax.iHpRecover;

    pStats.iStatPatk1Lv = Formula.GetPAtk_Hero (pTbl.istatus_patk, 1);
    pStats.pBase.iPatk = Formula.GetPAtk_Hero (pTbl.istatus_patk, 1);
    pStats.pBase.iPatk += heroStats.pMax.iPatk;
    pStats.iStatPdef1Lv = Formula.GetPDef_Hero (pTbl.istatus_pdef, 1);
    pStats.pBase.iPdef = Formula.GetPDef_Hero (pTbl.istatus_pdef, 1);
    pStats.pBase.iPdef += heroStats.pMax.iPdef;
    pStats.iStatMatk1Lv = Formula.GetMAtk_Hero (pTbl.istatus_matk, 1);
    pStats.pBase.iMatk = Formula.GetMAtk_Hero (pTbl.istatus_matk, 1);
    pStats.pBase.iMatk += heroStats.pMax.iMatk;
    pStats.iStatMdef1Lv = Formula.GetMDef_Hero (pTbl.istatus_mdef, 1);
    pStats.pBase.iMdef = Formula.GetMDef_Hero (pTbl.istatus_mdef, 1);
    pStats.pBase.iMdef += heroStats.pMax.iMdef;

    pStats.pBase.iAtkSpeed = 1;
    pStats.pBase.iAtkSpeed += heroStats.pMax.iAtkSpeed;

    pStats.pBase.fDodge = pTbl.fstatus_dodge;
    pStats.pBase.fDodge += heroStats.pMax.fDodge;
    pStats.pBase.fCriticalRatio = pTbl.fstatus_cri_probability;
    pStats.pBase.fCriticalRatio += heroStats.pMax.fCriticalRatio;
    pStats.pBase.fCriticalDamage = pTbl.fstatus_cri_damage;
    pStats.pBase.fCriticalDamage += heroStats.pMax.fCriticalDamage;

		// An iEnchant of 0 falls back to iEnchantLv.
		if(iEnchant == 0)
		{ iEnchant = iEnchantLv; }

		TransformerGrowTbl pEnchantGrowTbl
			= TransformerGrowTblMgr.PTR.Find(pTbl.iinfo_grow_table_id);
 		
    // Grow rows are read at consecutive ids starting from the first row's i_id, one per enchant
    // level. Only physical and magic attack are multiplied, and the hero's share is included.
    // Truncation happens on each step, so 105 with two ratios of 1.1 goes 115.5 → 115, then 126.5
    // → 126.
    for (int i=0; i<iEnchant; ++i)
		{
			//최초 강화
			int tmp_IgrowTblid = pEnchantGrowTbl.i_id + i ;
			TransformerGrowTbl tmp_pEnchantGrowTbl = TransformerGrowTblMgr.PTR.Find (tmp_IgrowTblid);
			
			pStats.pBase.iPatk = (int)(pStats.pBase.iPatk * tmp_pEnchantGrowTbl.fstatus_patk_increase_ratio);
			pStats.pBase.iMatk = (int)(pStats.pBase.iMatk * tmp_pEnchantGrowTbl.fstatus_matk_increase_ratio);
		} // for

  }


	/** @brief
	토치 마블포인트 획득 or 합성 용 사전 계산 처리
	*/
	public
	Stats GetCalcPureBaseStats(Stats heroStats, int iEnchant = 0)
	{
		// This mirrors _CalcBaseStats without adding any hero values or filling the level-1
		// fields. It returns null when the table row is missing. An iEnchant of 0 falls back to
		// iEnchantLv.
		TransformerTbl pTbl
			= TransformerTblMgr.PTR.Find (iTableId);
		if (pTbl == null) 
			return null;

		Stats stat = new Stats();

		stat.pBase.iHp = Formula.GetHp_Hero (pTbl.istatus_hp, 1);
		stat.pBase.iHpRecover = 1;
		stat.pBase.iPatk = Formula.GetPAtk_Hero (pTbl.istatus_patk, 1);
		stat.pBase.iPdef = Formula.GetPDef_Hero (pTbl.istatus_pdef, 1);
		stat.pBase.iMatk = Formula.GetMAtk_Hero (pTbl.istatus_matk, 1);
		stat.pBase.iMdef = Formula.GetMDef_Hero (pTbl.istatus_mdef, 1);

		stat.pBase.iAtkSpeed = 1;

		stat.pBase.fDodge = pTbl.fstatus_dodge;
		stat.pBase.fCriticalRatio = pTbl.fstatus_cri_probability;
		stat.pBase.fCriticalDamage = pTbl.fstatus_cri_damage;

		if(iEnchant == 0)
		{ iEnchant = iEnchantLv; }

		TransformerGrowTbl pEnchantGrowTbl
			= TransformerGrowTblMgr.PTR.Find(pTbl.iinfo_grow_table_id);

		for (int i=0; i<iEnchant; ++i)
		{
			//최초 강화
			int tmp_IgrowTblid = pEnchantGrowTbl.i_id + i ;
			TransformerGrowTbl tmp_pEnchantGrowTbl = TransformerGrowTblMgr.PTR.Find (tmp_IgrowTblid);
			
			stat.pBase.iPatk = (int)(stat.pBase.iPatk * tmp_pEnchantGrowTbl.fstatus_patk_increase_ratio);
			stat.pBase.iMatk = (int)(stat.pBase.iMatk * tmp_pEnchantGrowTbl.fstatus_matk_increase_ratio);
		} // for 


		return stat;
	}


  /// <summary>
  /// GetPureAttackStats:
  /// 사전계산된 트랜스폼 순수 공격력 반환
  /// 몬스터의 순수 베이스 스텟이 몬스터의 베이스 스텟과 같은 이유로
  /// 트랜스폼에 포코를 착용시킨 경우의 포코 레벨을 통해
  /// 변신시의 트랜스폼 공격력을 버프의 영향을 받지 않은 순수 베이스 스텟으로서 계산하기 위하여 제작됨
  /// </summary>
  /// <returns>int형(공격력).</returns>
  /// <param name="iTransTblId">Integer transform table identifier.</param>
  /// <param name="iEnchant">Integer enchant.</param>
  public
  Stats GetPureAttackStats (int iTransTblId, int iEnchant)
  {
    // 토치 정보 반환
    TransformerTbl pTbl 
      = TransformerTblMgr.PTR.Find (iTransTblId);

    // This takes the table id and enchant as arguments and does not fall back to iEnchantLv, so an
    // enchant of 0 returns the unscaled level-1 attack. Only iPatk and iMatk are set; the other
    // fields keep what new Stats gives them.
    Stats stat = new Stats();

    stat.pBase.iPatk = Formula.GetPAtk_Hero (pTbl.istatus_patk, 1);
    stat.pBase.iMatk = Formula.GetMAtk_Hero (pTbl.istatus_matk, 1);

    TransformerGrowTbl pEnchantGrowTbl
      = TransformerGrowTblMgr.PTR.Find(pTbl.iinfo_grow_table_id);

    for (int i=0; i<iEnchant; ++i)
    {
      //최초 강화
      int tmp_IgrowTblid = pEnchantGrowTbl.i_id + i ;
      TransformerGrowTbl tmp_pEnchantGrowTbl = TransformerGrowTblMgr.PTR.Find (tmp_IgrowTblid);
      
      stat.pBase.iPatk = (int)(stat.pBase.iPatk * tmp_pEnchantGrowTbl.fstatus_patk_increase_ratio);
      stat.pBase.iMatk = (int)(stat.pBase.iMatk * tmp_pEnchantGrowTbl.fstatus_matk_increase_ratio);
    } // for


    return stat;
  }

  /** @brief Strength 스텟계산 */
  override protected
  void _CalcStrengthStats ()
  {
    // iEnchantLv only decides whether this runs. The stones are always read from the row at
    // iinfo_grow_table_id, not from a row offset by the enchant level.
    TransformerTbl pTbl = TransformerTblMgr.PTR.Find (iTableId);
    if (pTbl == null || iEnchantLv == 0)
      return;

    TransformerGrowTbl pEnchantTbl
      = TransformerGrowTblMgr.PTR.Find (pTbl.iinfo_grow_table_id);
    if (pEnchantTbl == null) 
      return;

    // The sum starts from a fresh StatsType, so repeated calls do not stack bonuses.
    StatsType StrengthStat = new StatsType ();
    StrengthStone (pEnchantTbl.iitem_id_1, ref StrengthStat);
    StrengthStone (pEnchantTbl.iitem_id_2, ref StrengthStat);
    StrengthStone (pEnchantTbl.iitem_id_3, ref StrengthStat);
    StrengthStone (pEnchantTbl.iitem_id_4, ref StrengthStat);
    StrengthStone (pEnchantTbl.iitem_id_5, ref StrengthStat);
    StrengthStone (pEnchantTbl.iitem_id_6, ref StrengthStat);
    StrengthStone (pEnchantTbl.iitem_id_7, ref StrengthStat);

    // Each pStrength field is overwritten with the sum rather than added to.
    StatsType tempTsl = pStats.pStrength;
    tempTsl.iHp = StrengthStat.iHp;
    tempTsl.iHpRecover = StrengthStat.iHpRecover;
    tempTsl.iPatk = StrengthStat.iPatk;
    tempTsl.iPdef = StrengthStat.iPdef;
    tempTsl.iMatk = StrengthStat.iMatk;
    tempTsl.iMdef = StrengthStat.iMdef;
    tempTsl.iAtkSpeed = StrengthStat.iAtkSpeed;
    tempTsl.fDodge = StrengthStat.fDodge;
    tempTsl.fCriticalRatio = StrengthStat.fCriticalRatio;
    tempTsl.fCriticalDamage = StrengthStat.fCriticalDamage;

  }

  /** @brief Equip 스텟계산 */
  override protected
  void _CalcEquipStats ()
  {
  }

  /** @brief 패시브 스텟계산 */
  override protected
  void _CalcPassiveStats ()
  {

  }

  /// <summary>
  /// This adds one item's bonuses onto st. A stone id of 0 or a missing item row changes nothing,
  /// so empty slots in the grow row are harmless.
  /// </summary>
  public
  void StrengthStone (int stonetblid, ref StatsType st)
  {
    if (stonetblid == 0) return;

    ItemTbl itemTbl = ItemTblMgr.PTR.Find (stonetblid);
    if (itemTbl == null)return;

    st.iHp             += itemTbl.istatus_hp;
    st.iHpRecover      += itemTbl.istatus_hp_recovery;
    st.iPatk           += itemTbl.istatus_attack_physical;
    st.iPdef           += itemTbl.istatus_defense_physical;
    st.iMatk           += itemTbl.istatus_attack_magic;
    st.iMdef           += itemTbl.istatus_defense_magic;
    st.iAtkSpeed       += itemTbl.istatus_attack_speed;
    st.fDodge          += itemTbl.fstatus_dodge;
    st.fCriticalRatio  += itemTbl.fstatus_critical_rate;
    // The integer istatus_critical_damage is added to the float fCriticalDamage.
    st.fCriticalDamage += itemTbl.istatus_critical_damage;
  }


  /** @brief 팀버프 계산하기 */
  override protected
  void _CalcTeamBuffStats (int teamDeckType)
  {
  }

}
