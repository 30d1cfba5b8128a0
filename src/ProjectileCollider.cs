/*
 * Data shared by projectiles: owner types, skill ID, timestamp, and the effect, sound and volume
 * for a normal hit.
 */
using UnityEngine;

public class ProjectileCollider : ColliderBase
{
	[HideInInspector]
	public				ActorType		_eActorType;

	[HideInInspector]
	public				PvpActorType	_ePvpActorType;

	public				int				SkillID;
	
	[HideInInspector]
	public				float			ProjectileTimestamp;

	public				GameObject		NormalHitEffect;
	public				AudioClip		NormalHitSound;
	public				float			NormalHitVolume;
}
