/*
 * Each tick asks the owner whether its auto active skill is cooling down and, if not, invokes the
 * skill with nAutoSkillId. It succeeds either way and fails only when there is no owner.
 */
using UnityEngine;
using BTree;

public class AiStateAutoActiveSkill : BTreeState
{
	bool _bIsCooltime;
	ActionB1 _pCb = new ActionB1();
    int nAutoSkillId;

	public AiStateAutoActiveSkill(GameObject owner,int skillId)
		: base("AiStateAutoActiveSkill")
	{
		this.owner = owner;
		_pCb.action = _CbSetCooltime;
        nAutoSkillId = skillId;
	}

	internal override BRunStatus DoTick()
	{
		if (owner == null)
		{
			return BRunStatus.Failure;
		}

		if (owner)
		{
			owner.SendMessage("SmAskAutoActiveCooltime", _pCb);
		}

		if (_bIsCooltime)
		{
			return BRunStatus.Success;
		}

		owner.SendMessage("SmInvokeAutoActiveSkill" , nAutoSkillId);

		return BRunStatus.Success;
	}

	protected void _CbSetCooltime(bool cooltime)
	{
		_bIsCooltime = cooltime;
	}
}
