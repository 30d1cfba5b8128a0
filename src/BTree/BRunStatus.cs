/*
 * Lists the run states a behaviour-tree node can report, with None as default.
 */
using UnityEngine;

namespace BTree
{
    public enum BRunStatus
    {
        None,
        Running,
        Success,
        Failure,
        Return_Failure
    }
}
