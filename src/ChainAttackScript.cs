using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The chain of a chain attack: from the actor that was hit, the effect flies on to up to
/// nTargetCount actors of the same side within fRange of it, one after another, and deals each the
/// chain damage with the hit effect. Then it goes back to EffectPool.
/// </summary>
public class ChainAttackScript : MonoBehaviour
{
	private float		fSpeed;
	private int			iDamage;
	private GameObject	gHitEffect;
	private Actor		pAttack;
	private List<Actor>	lsTargets = new List<Actor>();

	public void Init(int tblId, ActorType type, Transform start, float speed, int damage, float range, GameObject hitEffect, Actor attack, int targetCount)
	{
		fSpeed = speed;
		iDamage = damage;
		gHitEffect = hitEffect;
		pAttack = attack;

		lsTargets.Clear();
		List<Transform> ls = new List<Transform>();
		if (type == ActorType.MON)
			MonMgr.PTR.Mons(ref ls, start.position, range);
		else
			ls.AddRange(TeamMgr.PTR.PlayingTeam());

		// nearest first
		ls.Sort((a, b) => (a.position - start.position).sqrMagnitude.CompareTo((b.position - start.position).sqrMagnitude));
		for (int i = 0; i < ls.Count && lsTargets.Count < targetCount; i++)
		{
			if (!ls[i] || ls[i] == start || !ls[i].gameObject.activeInHierarchy)
				continue;
			if ((ls[i].position - start.position).sqrMagnitude > range * range)
				continue;
			Actor a = ls[i].GetComponent<Actor>();
			if (a && a._eState != StateType.DEATH)
				lsTargets.Add(a);
		}

		transform.parent = null;
		transform.position = start.position;
	}

	void Update()
	{
		while (lsTargets.Count > 0 && (!lsTargets[0] || lsTargets[0]._eState == StateType.DEATH))
			lsTargets.RemoveAt(0);
		if (lsTargets.Count == 0)
		{
			EffectPool.Inst.Return(gameObject);
			return;
		}

		Actor target = lsTargets[0];
		Vector3 dest = target.transform.position;
		transform.position = Vector3.MoveTowards(transform.position, dest, fSpeed * Time.deltaTime);
		if ((transform.position - dest).sqrMagnitude > 0.01f)
			return;

		lsTargets.RemoveAt(0);
		_Damage(target);
	}

	void _Damage(Actor target)
	{
		if (PlayMode.mUi != null)
			PlayMode.mUi.SmPrintDmg(target, iDamage, false, pAttack);

		GameObject eff = EffectPool.Inst.Get(gHitEffect);
		if (eff)
			Utils.Attach(eff.transform, target.transform);

		if (target.pStats.Hp(-iDamage) == false)
		{
			// a monster dies through its full death path
			target.SendMessage("RemoveTimeDeath", SendMessageOptions.DontRequireReceiver);
			return;
		}
		target.SendMessage("SendMsgUpdateHpUi");
	}
}
