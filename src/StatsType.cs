/// <summary>
/// One set of actor stats. Stats keeps one of these per source (base, enchant, equipment,
/// passive, team buff) and their sum in pMax.
/// </summary>
[System.Serializable]
public class StatsType
{
	public int		iHp;
	public int		iHpRecover;
	public int		iPatk;
	public int		iPdef;
	public int		iMatk;
	public int		iMdef;
	public int		iAtkSpeed;
	public float	fDodge;
	public float	fCriticalRatio;
	public float	fCriticalDamage;

	public void Clear()
	{
		iHp = iHpRecover = iPatk = iPdef = iMatk = iMdef = iAtkSpeed = 0;
		fDodge = fCriticalRatio = fCriticalDamage = 0f;
	}

	public void Add( StatsType st )
	{
		if( st == null ) {
			return;
		}
		iHp += st.iHp;
		iHpRecover += st.iHpRecover;
		iPatk += st.iPatk;
		iPdef += st.iPdef;
		iMatk += st.iMatk;
		iMdef += st.iMdef;
		iAtkSpeed += st.iAtkSpeed;
		fDodge += st.fDodge;
		fCriticalRatio += st.fCriticalRatio;
		fCriticalDamage += st.fCriticalDamage;
	}
}
