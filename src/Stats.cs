using System.Collections.Generic;

/// <summary>
/// An actor's stats: the sources, their sum (pMax, without the team buff, which callers add on
/// top), the current HP, the shield's HP and the buffs and debuffs in force, by skill id.
/// </summary>
[System.Serializable]
public class Stats
{
	public StatsType	pBase		= new StatsType();
	public StatsType	pStrength	= new StatsType();
	public StatsType	pEquip		= new StatsType();
	public StatsType	pPassive	= new StatsType();
	public StatsType	pTeamBuff	= new StatsType();
	public StatsType	pMax		= new StatsType();

	public int	iHp;
	public int	iPrevHp;
	public int	iStatPatk1Lv;
	public int	iStatPdef1Lv;
	public int	iStatMatk1Lv;
	public int	iStatMdef1Lv;
	public int	iGuardHp;
	public int	iGuardMaxHp;

	public List<KeyValuePair<int, StatsType>>	lsBuff		= new List<KeyValuePair<int, StatsType>>();
	public List<KeyValuePair<int, StatsType>>	lsDebuff	= new List<KeyValuePair<int, StatsType>>();

	public float HpRatio
	{
		get { return pMax.iHp <= 0 ? 0f : (float)iHp / pMax.iHp; }
	}

	public int getHp()		{ return iHp; }
	public int getMaxHp()	{ return pMax.iHp; }

	/// <summary>
	/// Sums the sources and the buffs, less the debuffs, into pMax. True refills HP; otherwise HP
	/// is kept within the new maximum.
	/// </summary>
	public void SetMax( bool bFillHp )
	{
		pMax.Clear();
		pMax.Add( pBase );
		pMax.Add( pStrength );
		pMax.Add( pEquip );
		pMax.Add( pPassive );
		foreach( KeyValuePair<int, StatsType> buff in lsBuff ) pMax.Add( buff.Value );
		foreach( KeyValuePair<int, StatsType> debuff in lsDebuff ) {
			StatsType st = new StatsType();
			st.Add( debuff.Value );
			Multi( st, -1f );
			pMax.Add( st );
		}
		iHp = bFillHp ? pMax.iHp : System.Math.Min( iHp, pMax.iHp );
	}

	/// <summary>
	/// Adds delta to HP within 0 and the maximum; false once HP is 0.
	/// </summary>
	public bool Hp( int delta )
	{
		iHp = System.Math.Max( 0, System.Math.Min( pMax.iHp, iHp + delta ) );
		return iHp > 0;
	}

	public void SetGuardHp( int hp )
	{
		iGuardHp = hp;
		if( iGuardMaxHp < hp ) {
			iGuardMaxHp = hp;
		}
	}

	/// <summary>
	/// False when the damage breaks the shield.
	/// </summary>
	public bool SetDamagedGuardHp( int dmg )
	{
		iGuardHp = System.Math.Max( 0, iGuardHp - dmg );
		return iGuardHp > 0;
	}

	/// <summary>
	/// A skill's buff stands once: false when it is already in force.
	/// </summary>
	public bool AddBuff( int skillId, StatsType st )		{ return _Add( lsBuff, skillId, st ); }
	public bool AddDebuff( int skillId, StatsType st )		{ return _Add( lsDebuff, skillId, st ); }
	public bool RemoveBuff( int skillId )					{ return _Remove( lsBuff, skillId ); }
	public bool RemoveDebuff( int skillId )					{ return _Remove( lsDebuff, skillId ); }
	public void ClearBuff()		{ lsBuff.Clear(); SetMax( false ); }
	public void ClearDebuff()	{ lsDebuff.Clear(); SetMax( false ); }

	bool _Add( List<KeyValuePair<int, StatsType>> list, int skillId, StatsType st )
	{
		if( list.Exists( b => b.Key == skillId ) ) {
			return false;
		}
		list.Add( new KeyValuePair<int, StatsType>( skillId, st ) );
		SetMax( false );
		return true;
	}

	bool _Remove( List<KeyValuePair<int, StatsType>> list, int skillId )
	{
		if( list.RemoveAll( b => b.Key == skillId ) == 0 ) {
			return false;
		}
		SetMax( false );
		return true;
	}

	/// <summary>
	/// Scales every value of st by ratio (whole stats truncated).
	/// </summary>
	public static void Multi( StatsType st, float ratio )
	{
		st.iHp = (int)( st.iHp * ratio );
		st.iHpRecover = (int)( st.iHpRecover * ratio );
		st.iPatk = (int)( st.iPatk * ratio );
		st.iPdef = (int)( st.iPdef * ratio );
		st.iMatk = (int)( st.iMatk * ratio );
		st.iMdef = (int)( st.iMdef * ratio );
		st.iAtkSpeed = (int)( st.iAtkSpeed * ratio );
		st.fDodge *= ratio;
		st.fCriticalRatio *= ratio;
		st.fCriticalDamage *= ratio;
	}

	/// <summary>
	/// The battle point shown for an actor: its summed stats (HP counted a tenth, rates in
	/// percent), plus 10 a level, 100 a grade and 20 a skill level-up.
	/// </summary>
	public int GetBattlePoint( int lv, int grade, int skillLvUpCnt )
	{
		float point = pMax.iHp / 10f + pMax.iPatk + pMax.iMatk + pMax.iPdef + pMax.iMdef
			+ ( pMax.fDodge + pMax.fCriticalRatio ) * 100f + pMax.fCriticalDamage;
		return (int)point + lv * 10 + grade * 100 + skillLvUpCnt * 20;
	}
}
