using UnityEngine;

/// <summary>
/// Figures of one stage play: the damage the team dealt, the play time and so the DPS, and the
/// transformation gauge that the damage fills.
/// </summary>
public class StageStatistics
{
	public TransformPoint pTransPoint = new TransformPoint();

	public long		lTotalDmg;		// damage dealt by the hero side
	public int		iCriCount;		// its critical hits
	public float	fPlayTime;		// seconds played, counted by StageDpsUpdator

	public float fDps
	{
		get
		{
			if (fPlayTime <= float.Epsilon) return 0f;
			return lTotalDmg / fPlayTime;
		}
	}

	/// <summary>
	/// Damage by the hero side counts and fills the gauge; damage by monsters does neither.
	/// </summary>
	public void AddDmg(ActorType type, int dmg, bool cri)
	{
		if (type != ActorType.HERO && type != ActorType.MERCENARY && type != ActorType.TRANSFORMER)
			return;

		lTotalDmg += dmg;
		if (cri) ++iCriCount;

		if (type != ActorType.TRANSFORMER)
			pTransPoint.AddTransPoint(dmg, cri);
	}

	public void NewAddDmg(ActorType type, bool alive, bool cri, float time)
	{
		if (type != ActorType.HERO && type != ActorType.MERCENARY)
			return;

		pTransPoint.NewAddTransPoint(type, alive, cri, time);
	}

	public void changPoint(float point)
	{
		pTransPoint.ChangeTransPoint(point);
	}
}
