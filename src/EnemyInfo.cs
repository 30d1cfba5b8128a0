using UnityEngine;

/// <summary>
/// A monster at a level: the table's stats, grown by the monster formulas from its power,
/// dexterity, intelligence and stamina at that level, plus its passive skills.
/// </summary>
[System.Serializable]
public class EnemyInfo : ActorInfo
{
	public int iLv = 1;

	override protected void _CalcBaseStats()
	{
		EnemyTbl tbl = EnemyTblMgr.PTR.Find(iTableId);
		if (tbl == null) return;

		int pow = tbl.istatus_power;
		int dex = tbl.istatus_dexterity;
		int intl = tbl.istatus_intelligence;
		int sta = tbl.istatus_stamina;

		StatsType b = pStats.pBase;
		b.iHp				= tbl.istatus_hp + Formula.MonHp(pow, sta, iLv);
		b.iHpRecover		= Formula.MonHpRecov(intl, sta, iLv);
		b.iPatk				= tbl.istatus_patk + Formula.MonAtk(pow, intl, iLv);
		b.iPdef				= tbl.istatus_pdef + Formula.MonDef(pow, sta, iLv);
		b.iMatk				= tbl.istatus_matk + Formula.MonMagAtk(pow, intl, iLv);
		b.iMdef				= tbl.istatus_mdef + Formula.MonMagDef(intl, sta, iLv);
		b.iAtkSpeed			= Formula.MonAtkSpd(pow, dex, intl, iLv);
		b.fDodge			= tbl.fstatus_dodge + Formula.MonDge(dex, sta, iLv);
		b.fCriticalRatio	= tbl.fstatus_cri_probability + Formula.MonCritcRat(pow, dex, intl, sta, iLv);
		b.fCriticalDamage	= tbl.fstatus_cri_damage + Formula.MonCritcDmg(dex, intl, iLv);
	}

	// Monsters are not enchanted.
	override protected void _CalcStrengthStats()
	{
	}

	// Monsters wear no equipment.
	override protected void _CalcEquipStats()
	{
	}

	override protected void _CalcPassiveStats()
	{
		pStats.pPassive.Clear();

		EnemyTbl tbl = EnemyTblMgr.PTR.Find(iTableId);
		if (tbl == null) return;

		_AddPassive(tbl.iskill_passive1);
		_AddPassive(tbl.iskill_passive2);
	}

	void _AddPassive(int skillId)
	{
		SkillTbl tbl = SkillTblMgr.PTR.Find(skillId);
		if (tbl == null) return;
		pStats.pPassive.Add(tbl.GetBuffStat(pStats.pBase, 0f));
	}

	// Monsters have no team.
	override protected void _CalcTeamBuffStats(int teamDeckType)
	{
	}
}
