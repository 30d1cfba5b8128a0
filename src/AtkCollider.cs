using UnityEngine;

/// <summary>
/// A collider that hurts what it touches. Atk stores the attack (skill, type, hit effect and
/// sound) and takes the owner's attack and critical figures at that moment; the body it touches
/// reads them and takes the damage.
/// </summary>
public class AtkCollider : GmCollider
{
	public SkillInfo	skillInfo;
	public AtkSkillType	eAtkSkillType;
	public int			iAtk;			// the owner's attack of this type
	public int			iAtk1Lv;		// the same attack at level 1
	public float		fCrir;			// critical ratio
	public float		fCrid;			// critical damage
	public GameObject	Fx;				// hit effect
	public AudioClip	Ac;				// hit sound
	public float		fVolume = 1f;
	public bool			bOnlyHit;		// the hit plays no reaction of the skill
	public bool			bOneKill;		// the hit is dealt without a touch (world boss finisher)
	public bool			bCharging;		// a charged attack
	public int			iPassCnt;		// bodies it may hit since Init(pass) (0: no limit)
	private int			_iHitCnt;

	public void Atk(Actor owner, AtkSkillType e, SkillInfo info, GameObject hitfx, AudioClip hitac, float volume, bool onlyHit, bool oneKill, bool charging = false)
	{
		this.owner = owner;
		_lsCollision.Clear();

		skillInfo = info;
		eAtkSkillType = e;
		Fx = hitfx;
		Ac = hitac;
		fVolume = volume;
		bOnlyHit = onlyHit;
		bOneKill = oneKill;
		bCharging = charging;

		if (owner == null || owner.pStats == null)
			return;

		Stats st = owner.pStats;
		if (e == AtkSkillType.MAGIC)
		{
			iAtk = st.pMax.iMatk;
			iAtk1Lv = st.iStatMatk1Lv;
		}
		else
		{
			iAtk = st.pMax.iPatk;
			iAtk1Lv = st.iStatPatk1Lv;
		}
		fCrir = st.pMax.fCriticalRatio;
		fCrid = st.pMax.fCriticalDamage;
	}

	public void Init(int pass)
	{
		iPassCnt = pass;
		_iHitCnt = 0;
		_lsCollision.Clear();
	}

	/// <summary>
	/// Counts one body hit; false once the collider has hit iPassCnt bodies.
	/// </summary>
	public bool Pass()
	{
		if (iPassCnt > 0 && _iHitCnt >= iPassCnt)
			return false;
		_iHitCnt++;
		return true;
	}
}
