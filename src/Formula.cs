using UnityEngine;

/// <summary>
/// Battle and growth formulas. Damage is the attack reduced by the defence, (atk * atk) / (atk +
/// def), at least 1 and at most the defender's max HP. Stat curves grow linearly per level by the
/// GrowVariableTbl row's percent of the level-1 value: the row whose id is the grade for
/// mercenaries, the row with id 0 for heroes (and transformers). Without a row a stat does not
/// grow. Monster stats come from their four attributes times the level.
/// </summary>
public static class Formula
{
	public const int HERO_GROW_ID = 0;

	public static int Damage(int atk, int def, int maxHp)
	{
		if (atk <= 0) return 1;

		float dmg = (float)atk * atk / (atk + Mathf.Max(def, 0));
		return Mathf.Clamp(Mathf.RoundToInt(dmg), 1, Mathf.Max(maxHp, 1));
	}

	// criticalDamage is the extra damage in percent.
	public static int CriticalDamage(int atk, int def, int maxHp, float criticalDamage)
	{
		float dmg = Damage(atk, def, maxHp) * (1f + criticalDamage * 0.01f);
		return Mathf.Clamp(Mathf.RoundToInt(dmg), 1, Mathf.Max(maxHp, 1));
	}

	static int _Grow(int value, float ratio, int lv)
	{
		return (int)(value * (1f + (lv - 1) * ratio * 0.01f));
	}

	static GrowVariableTbl _Row(int id)
	{
		return GrowVariableTblMgr.PTR.Find(id);
	}

	public static int GetHp_Hero(int value, int lv)	{ GrowVariableTbl g = _Row(HERO_GROW_ID); return g == null ? value : _Grow(value, g.fstatus_hp, lv); }
	public static int GetPAtk_Hero(int value, int lv)	{ GrowVariableTbl g = _Row(HERO_GROW_ID); return g == null ? value : _Grow(value, g.fstatus_patk, lv); }
	public static int GetMAtk_Hero(int value, int lv)	{ GrowVariableTbl g = _Row(HERO_GROW_ID); return g == null ? value : _Grow(value, g.fstatus_matk, lv); }
	public static int GetPDef_Hero(int value, int lv)	{ GrowVariableTbl g = _Row(HERO_GROW_ID); return g == null ? value : _Grow(value, g.fstatus_pdef, lv); }
	public static int GetMDef_Hero(int value, int lv)	{ GrowVariableTbl g = _Row(HERO_GROW_ID); return g == null ? value : _Grow(value, g.fstatus_mdef, lv); }

	public static int GetHp_Merc(int value, int grade, int lv)	{ GrowVariableTbl g = _Row(grade); return g == null ? value : _Grow(value, g.fstatus_hp, lv); }
	public static int GetPAtk_Merc(int value, int grade, int lv)	{ GrowVariableTbl g = _Row(grade); return g == null ? value : _Grow(value, g.fstatus_patk, lv); }
	public static int GetMAtk_Merc(int value, int grade, int lv)	{ GrowVariableTbl g = _Row(grade); return g == null ? value : _Grow(value, g.fstatus_matk, lv); }
	public static int GetPDef_Merc(int value, int grade, int lv)	{ GrowVariableTbl g = _Row(grade); return g == null ? value : _Grow(value, g.fstatus_pdef, lv); }
	public static int GetMDef_Merc(int value, int grade, int lv)	{ GrowVariableTbl g = _Row(grade); return g == null ? value : _Grow(value, g.fstatus_mdef, lv); }

	public static int MonHp(int power, int stamina, int lv)			{ return (power + stamina * 4) * lv; }
	public static int MonHpRecov(int intelligence, int stamina, int lv)	{ return (intelligence + stamina) * lv / 10; }
	public static int MonAtk(int power, int intelligence, int lv)		{ return (power * 2 + intelligence / 2) * lv; }
	public static int MonDef(int power, int stamina, int lv)			{ return (power + stamina) * lv; }
	public static int MonMagAtk(int power, int intelligence, int lv)	{ return (intelligence * 2 + power / 2) * lv; }
	public static int MonMagDef(int intelligence, int stamina, int lv)	{ return (intelligence + stamina) * lv; }
	public static int MonAtkSpd(int power, int dexterity, int intelligence, int lv)	{ return (power + dexterity * 2 + intelligence) / 4 * lv; }
	public static float MonDge(int dexterity, int stamina, int lv)		{ return (dexterity * 0.1f + stamina * 0.05f) * lv; }
	public static float MonCritcRat(int power, int dexterity, int intelligence, int stamina, int lv)	{ return (power + dexterity * 2 + intelligence + stamina) * 0.02f * lv; }
	public static float MonCritcDmg(int dexterity, int intelligence, int lv)	{ return (dexterity + intelligence) * 0.1f * lv; }
}
