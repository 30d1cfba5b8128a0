/*
 * An attack collider that deals area damage once, after a delay. Init starts a coroutine that
 * waits _fDmgTime seconds, gathers targets within _fRadius of this object and sends each one an
 * SmDmg message. In stage play the targets are the playing team when the owner is a monster, and
 * monsters otherwise; in PvP they are the opposing team, chosen by the owner's PvP actor type.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RangeCollier : AtkCollider
{
	protected List<Transform> _ls = new List<Transform>();
	public float _fRadius;			// 스킬 대미지 범위.
	public float _fDmgTime;			// 대미지가 들어가는 시간.
	private SkillInfo skillInfo;
	
	private void Start()
	{
		
	}

	#region	Method
	public void Init(Actor owner, SkillInfo info, float radius, float dmgtime)
	{
		base.Init(owner);

		_fRadius = radius;
		_fDmgTime = dmgtime;
		skillInfo = info;
		_SwitchCoroutine(_DmgTimeCorutn(_fDmgTime), true);
	}

	protected void _FindTargetToStage()
	{
		if (owner._eActorType == ActorType.MON)
		{
			_ls = new List<Transform>(TeamMgr.PTR.PlayingTeam());
			_ls.RemoveAll(c => !c || Vector3.Distance(c.position, tfMine.position) > _fRadius);
		}
		else
		{
			MonMgr.PTR.Mons(ref _ls, tfMine.position, _fRadius);
		}
	}

	protected void _FindTargetToPvp()
	{
		switch (owner._ePvpActorType)
		{
			case PvpActorType.MY_HERO:
			case PvpActorType.MY_MERCENARY1:
			case PvpActorType.MY_MERCENARY2:
			{
				_ls = PvpMgr.PTR.GetOtherTeam();
				break;
			}
			case PvpActorType.OTHER_HERO:
			case PvpActorType.OTHER_MERCENARY1:
			case PvpActorType.OTHER_MERCENARY2:
			{
				_ls = PvpMgr.PTR.GetMyTeam();
			}
			break;
			
		}
	}
	#endregion

	#region	Coroutine
	protected IEnumerator _DmgTimeCorutn(float f)
	{
		yield return new WaitForSeconds(f);

		if (PlayMode.eGameMode == GameMode.STAGE)
		{
			_FindTargetToStage();
		}

		if (PlayMode.bIsPvp)
		{
			_ls.Clear();
			List<Transform> ls = null;
			switch (owner._ePvpActorType)
			{
				case PvpActorType.MY_HERO:
				case PvpActorType.MY_MERCENARY1:
				case PvpActorType.MY_MERCENARY2:
				{
					ls = PvpMgr.PTR.GetOtherTeam();
					break;
				}
					
				case PvpActorType.OTHER_HERO:
				case PvpActorType.OTHER_MERCENARY1:
				case PvpActorType.OTHER_MERCENARY2:
				{
					ls = PvpMgr.PTR.GetMyTeam();
				}
				break;
			}

			if (ls != null)
			{
				// Copying the team into _ls means the radius filter below removes entries from
				// _ls, not from the list the manager returned.
				_ls.AddRange(ls);
			}
			// Removing at j shifts the next entry into slot j, so j is stepped back to check it; a
			// target exactly at the radius is kept.
			for (int j = 0; j < _ls.Count; j++)
			{
				Transform c = _ls[j];
				if (!c || Vector3.Distance(c.position, tfMine.position) > _fRadius)
				{
					_ls.Remove(c);
					j--;
				}
			}
		}
		else
		{
			if (owner._eActorType != ActorType.MON)
			{
				MonMgr.PTR.Mons(ref _ls, tfMine.position, _fRadius);//└·╝╝╣ý Ö½╝Ø.
			}
		}

		if (_ls.Count == 0)
		{
			yield break;
		}

		var len = _ls.Count;
		for (int i = 0; i < len; i++)
		{
			Transform tTarget = _ls[i];
			if (!tTarget) continue;

			if (!tTarget.gameObject.activeInHierarchy) continue;

			if (tTarget.name.Contains("trans")) continue;

			// Each SmDmg carries a new AtkHelper built from the owner, the skill and the attack
			// fields of the base collider.
			tTarget.SendMessage("SmDmg", new AtkHelper(owner,
				skillInfo,
				(int)eAtkSkillType, 
				iAtk1Lv, 
				iAtk, 
				(int)owner._eActorType, 
				fCrid, 
				fCrir, 
				fVolume,
				owner.goMine,
				Fx,
				Ac));
		} // for
	}
	#endregion
}
