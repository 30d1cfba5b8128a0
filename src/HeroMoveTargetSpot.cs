using UnityEngine;

/// <summary>
/// The trigger box of a stage spot ("name-n-s"). A hero entering it starts the HEROMOVE respawn
/// rules on this spot; any other object entering it is checked against the TARGETMOVE rules and
/// clear terms (that object moved to this spot).
/// </summary>
public class HeroMoveTargetSpot : MonoBehaviour
{
	void OnTriggerEnter(Collider other)
	{
		if (!PlayMode.bIsStage)
			return;

		Actor actor = other.GetComponentInParent<Actor>();
		if (actor && actor._eActorType == ActorType.HERO)
		{
			StageMgr.PTR.HeroMove(name);
			return;
		}
		StageMgr.PTR.TargetMove(actor ? actor.name : other.name, name);
	}
}
