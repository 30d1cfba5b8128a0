using UnityEngine;

/// <summary>
/// An attack sent by message ("SmDmg") instead of through a collider: the same figures as an
/// AtkCollider carries.
/// </summary>
public class AtkHelper
{
	public Actor		owner;
	public SkillInfo	skillInfo;
	public AtkSkillType	eAtkSkillType;
	public int			iAtk1Lv;
	public int			iAtk;
	public ActorType	eActorType;
	public float		fCrid;
	public float		fCrir;
	public float		fVolume;
	public GameObject	gOwner;
	public GameObject	Fx;
	public AudioClip	Ac;

	public AtkHelper(Actor owner, SkillInfo info, int atkSkillType, int atk1Lv, int atk, int actorType, float crid, float crir, float volume, GameObject gOwner, GameObject fx, AudioClip ac)
	{
		this.owner = owner;
		skillInfo = info;
		eAtkSkillType = (AtkSkillType)atkSkillType;
		iAtk1Lv = atk1Lv;
		iAtk = atk;
		eActorType = (ActorType)actorType;
		fCrid = crid;
		fCrir = crir;
		fVolume = volume;
		this.gOwner = gOwner;
		Fx = fx;
		Ac = ac;
	}
}
