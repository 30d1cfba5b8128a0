using UnityEngine;

/// <summary>
/// The transformation gauge. Hits and kills by the team fill it up to the transformer's
/// ichang_point; full, the hero can transform, and transforming empties it.
/// </summary>
public class TransformPoint
{
	const float HIT_POINT	= 1f;	// a hit
	const float CRI_POINT	= 2f;	// a critical hit
	const float KILL_POINT	= 5f;	// a kill

	public float fCurrent;
	public float fMax;

	public float fRatio
	{
		get
		{
			if (fMax <= 0f) return 0f;
			return fCurrent / fMax;
		}
	}

	public void Init(int transformerTblId)
	{
		fCurrent = 0f;
		fMax = 0f;

		TransformerTbl tbl = TransformerTblMgr.PTR.Find(transformerTblId);
		if (tbl != null)
			fMax = tbl.ichang_point;
	}

	// OLD: a point for each hit that dealt damage, two for a critical one.
	public void AddTransPoint(int dmg, bool cri)
	{
		if (dmg <= 0) return;
		_Add(cri ? CRI_POINT : HIT_POINT);
	}

	// NEW: a hit by the team gives a point (two when critical), a kill (no longer alive) more.
	public void NewAddTransPoint(ActorType type, bool alive, bool cri, float time)
	{
		if (!alive)
			_Add(KILL_POINT);
		else
			_Add(cri ? CRI_POINT : HIT_POINT);
	}

	// ratio is a part of the full gauge: -0.2 takes a fifth off.
	public void ChangeTransPoint(float ratio)
	{
		_Add(fMax * ratio);
	}

	public bool canTransform()
	{
		return fMax > 0f && fCurrent >= fMax;
	}

	public void Reset()
	{
		fCurrent = 0f;
	}

	public void SetTransPontMax()
	{
		fCurrent = fMax;
	}

	void _Add(float f)
	{
		fCurrent = Mathf.Clamp(fCurrent + f, 0f, fMax);
	}
}
