/*
 * Asks the owner to cast a random skill via SmRandomSkill and reports Success even when there is
 * no owner.
 */
using BTree;

public class AiStateRandomSkill : BTreeState
{
    public AiStateRandomSkill(UnityEngine.GameObject owner)
        : base("AiStateRandomSkill")
    {
        this.owner = owner;
    }

    internal override BRunStatus DoTick()
    {
        if( owner )
        {
            owner.SendMessage("SmRandomSkill");
        }
        return BRunStatus.Success;
    }
}
