/*
 * Builds an owned hero's stats by overriding the ActorInfo calculation hooks. Base stats come from
 * the hero table grown to iLv, equipment writes into pStats.pEquip, and passives are rebuilt from
 * the two passive ids. The team buff reads pStats.pMax after SetMax(true) and adds supporter
 * percentages back into it. SetTempSkillId only completes the skill ids and takes no part in the
 * stat passes.
 */
using UnityEngine;

/// <summary>
/// An owned hero: level, exp, skills and equipment. Its stats come from the hero table grown to
/// its level, its equipment, its passive skills and the team buff.
/// </summary>
[System.Serializable]
public class HeroInfo : ActorInfo
{
	public EquipInfo	pEquip = new EquipInfo();
	public int			iLv = 1;
	public int			iExp;
	public int			iAtkSkillId;
	public int			iSkill1Id;
	public int			iSkill2Id;
	public int			iSkill3Id;
	public int			iSkill4Id;
	public int			iSkill5Id;
	public int			iPassive1Id;
	public int			iPassive2Id;

	/// <summary>
	/// Fills the skill slots the server left empty (another player's hero) with the table's skills.
	/// </summary>
	public void SetTempSkillId()
	{
		// Only slots still at 0 take the table's skill, so ids the server sent are kept. With no
		// table row, nothing changes. Passive ids are never filled here.
		HeroTbl tbl = HeroTblMgr.PTR.Find( iTableId );
		if( tbl == null ) return;
		if( iAtkSkillId == 0 ) iAtkSkillId = tbl.iskill_atk;
		if( iSkill1Id == 0 ) iSkill1Id = tbl.iskill_id_1;
		if( iSkill2Id == 0 ) iSkill2Id = tbl.iskill_id_2;
		if( iSkill3Id == 0 ) iSkill3Id = tbl.iskill_id_3;
		if( iSkill4Id == 0 ) iSkill4Id = tbl.iskill_id_4;
		if( iSkill5Id == 0 ) iSkill5Id = tbl.iskill_id_5;
	}

	/// <summary>
	/// Public entry to the team-buff pass for one deck type; a deck with no TeamInfo leaves the
	/// stats unchanged.
	/// </summary>
	public void SetCalcTeamBuffStats( int teamDeckType )
	{
		_CalcTeamBuffStats( teamDeckType );
	}

	override protected void _CalcBaseStats()
	{
		HeroTbl tbl = HeroTblMgr.PTR.Find( iTableId );
		if( tbl == null ) return;

		// Each attack and defense stat is stored twice, once at level 1 and once at iLv, both
		// through the same Formula growth.
		pStats.pBase.iHp = Formula.GetHp_Hero( tbl.istatus_hp, iLv );
		pStats.pBase.iHpRecover = 1;
		pStats.iStatPatk1Lv = Formula.GetPAtk_Hero( tbl.istatus_patk, 1 );
		pStats.pBase.iPatk = Formula.GetPAtk_Hero( tbl.istatus_patk, iLv );
		pStats.iStatPdef1Lv = Formula.GetPDef_Hero( tbl.istatus_pdef, 1 );
		pStats.pBase.iPdef = Formula.GetPDef_Hero( tbl.istatus_pdef, iLv );
		pStats.iStatMatk1Lv = Formula.GetMAtk_Hero( tbl.istatus_matk, 1 );
		pStats.pBase.iMatk = Formula.GetMAtk_Hero( tbl.istatus_matk, iLv );
		pStats.iStatMdef1Lv = Formula.GetMDef_Hero( tbl.istatus_mdef, 1 );
		pStats.pBase.iMdef = Formula.GetMDef_Hero( tbl.istatus_mdef, iLv );
		// Attack speed and HP recovery are fixed at 1, and dodge and critical values are copied
		// from the table without level growth.
		pStats.pBase.iAtkSpeed = 1;
		pStats.pBase.fDodge = tbl.fstatus_dodge;
		pStats.pBase.fCriticalRatio = tbl.fstatus_cri_probability;
		pStats.pBase.fCriticalDamage = tbl.fstatus_cri_damage;
	}

	// Heroes are not enchanted.
	override protected void _CalcStrengthStats()
	{
	}

	override protected void _CalcEquipStats()
	{
		pEquip.CalculateHeroEquip( ref pStats.pEquip );
	}

	override protected void _CalcPassiveStats()
	{
		// Clearing first keeps repeated passes from stacking old passives; an id with no skill
		// row, such as 0, adds nothing.
		pStats.pPassive.Clear();
		_AddPassive( iPassive1Id );
		_AddPassive( iPassive2Id );
	}

	void _AddPassive( int skillId )
	{
		SkillTbl tbl = SkillTblMgr.PTR.Find( skillId );
		if( tbl == null ) return;
		pStats.pPassive.Add( tbl.GetBuffStat( pStats.pBase, 0f ) );
	}

	/// <summary>
	/// Each supporter's team-buff skill adds its percentages of the current maximum, as for
	/// mercenaries.
	/// </summary>
	override protected void _CalcTeamBuffStats( int teamDeckType )
	{
		TeamInfo team = InfoMgr.PTR.GetTeamInfo( teamDeckType );
		if( team == null ) return;

		// The percentages apply to the maximum as rebuilt here, before this pass's team buff is
		// added.
		pStats.SetMax( true );
		StatsType st = pStats.pTeamBuff;
		st.Clear();
		for( int i = 0; i < team.lsTeamBuff.Count; ++i )
		{
			MercenaryInfo merc = InfoMgr.PTR.GetMercenaryInfo( team.lsTeamBuff[i] );
			MercenaryTbl mercTbl = merc == null ? null : MercenaryTblMgr.PTR.Find( merc.iTableId );
			SkillTbl buff = mercTbl == null ? null : SkillTblMgr.PTR.Find( mercTbl.iskill_teambuff );
			// A supporter with no mercenary info, table row or team-buff skill adds nothing.
			if( buff == null ) continue;

			// Every supporter reads the same pMax, which changes only after the loop, so the buffs
			// add up rather than compound. For example, pMax.iHp 1005 with fm_status_hp 10 gives
			// 100.5, which the cast truncates to 100.
			st.iHp += (int)( pStats.pMax.iHp * ( buff.fm_status_hp / 100 ) );
			st.iPatk += (int)( pStats.pMax.iPatk * ( buff.fm_status_attack_physical / 100 ) );
			st.iPdef += (int)( pStats.pMax.iPdef * ( buff.fm_status_defense_physical / 100 ) );
			st.iMatk += (int)( pStats.pMax.iMatk * ( buff.fm_status_attack_magic / 100 ) );
			st.iMdef += (int)( pStats.pMax.iMdef * ( buff.fm_status_defense_magic / 100 ) );
			st.fDodge += pStats.pMax.fDodge * ( buff.fm_status_dodge / 100 );
			st.fCriticalRatio += pStats.pMax.fCriticalRatio * ( buff.fm_status_critical_rate / 100 );
			st.fCriticalDamage += pStats.pMax.fCriticalDamage * ( buff.fm_status_critical_damage / 100 );
		}
		pStats.pMax.Add( st );
	}
}
