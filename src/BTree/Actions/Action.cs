/*
 * Declares three behaviour-tree enums: node kind, child completion rule, and a one-or-all
 * completion count.
 */
using UnityEngine;

namespace BTree.Actions
{
    public enum EActionNodeType
    {
        /// <summary>
        /// None has value zero, so a default-initialised field of this type holds None.
        /// </summary>
        None,
        Sequence,
        Selector,
        PrioritySelector,
        Parallel,
        Action,
        Decorator
    }

    public enum EChildCompletion
    {
        SuccessOrFailure,
        SuccessOnly,
        FailureOnly
    }

    public enum EComponentComplettion
    {
        One,
        All
    }
}
