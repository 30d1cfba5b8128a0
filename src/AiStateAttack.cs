/*
 * Asks the owner, if it still exists, to invoke its skill, and always reports Failure.
 */
using UnityEngine;
using BTree;

public class AiStateAttack : BTreeState
{

	public AiStateAttack(GameObject owner) : base("AiStateAttack")
	{
		this.owner = owner;
	}

	internal override BRunStatus DoTick()
	{
		if (owner)
		{
			owner.SendMessage("SmInvokeSkill2");
			
		}
		return BRunStatus.Failure;
	}
}
