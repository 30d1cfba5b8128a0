using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace BTree.Actions
{
    // This node can have multiple children.
    // All children are ticked. 
    // When a child counts as done and when this node completes is set by the completion criteria.
    public class BParallel : ITreeElement
    {
        // ChildCompletionCriteria can be set to completion criteria of ths element's childs
        private readonly EChildCompletion ChildCompletionCriteria;

        // ElementCompletionCriteria can be set to determine the completion criteria of this element 
        private readonly EComponentComplettion ElementCompletionCriteria;

        // dictionary contains <State, done>
        private readonly Dictionary<BTreeState, bool> DoneList = new Dictionary<BTreeState, bool>();

        #region Constructors
        // Constructors.
        public BParallel(String actionName, EChildCompletion childCompletionCriteria, 
            EComponentComplettion elementCompletionCriteria) : 
            base(actionName, EActionNodeType.Parallel)
        {
            ChildCompletionCriteria = childCompletionCriteria;
            ElementCompletionCriteria = elementCompletionCriteria;
        }
        public BParallel(String actionName, EChildCompletion childCompletionCriteria, 
            EComponentComplettion elementCompletionCriteria, params BTreeState[] states) : 
            base(actionName, EActionNodeType.Parallel, states)
        {
            ChildCompletionCriteria = childCompletionCriteria;
            ElementCompletionCriteria = elementCompletionCriteria;
        }
        #endregion

        #region Tick & Reset
        /// <summary>
        /// Children are started lazily: a state missing from DoneList gets OnStateStart when it is
        /// added. After DoneList is cleared, the next Tick therefore restarts every child. A state
        /// listed twice is keyed once, so it is started and ticked once per tick.
        /// </summary>
        public override BRunStatus Tick()
        {
            // load the dictionary the first time
            if (DoneList.Count != StatesList.Count)
            {
                // add children in nested states to the tree
                StatesList.ForEach(state =>
                {
                    // if the child of the node has not been added to the done list yet...
                    if (!DoneList.ContainsKey(state))
                    {
                        // add child and set executed to false
                        DoneList.Add(state, false);
                        state.OnStateStart();
                    }
                });
            }

            var retVal = BRunStatus.Running;

            // Loops over a snapshot because DoneList values are written inside the loop. Writing
            // to a Dictionary while enumerating it directly can invalidate the enumerator.
            DoneList.ToList().ForEach(child =>
            {
                // If child.Value == done don't execute anything, else execute node
                if (!DoneList[child.Key])
                {
                    // First node to fail during execution will return failure for the sequence 'SuccessOrFailure'
                    if (retVal == BRunStatus.Failure)
                    {
                        // After one child fails, the children later in enumeration order that are
                        // not yet done are not ticked on this tick.
                        return;
                    }

                    var result = child.Key.Tick();
                    switch (ChildCompletionCriteria)
                    {
                        case EChildCompletion.SuccessOrFailure:
                            if (result == BRunStatus.Failure || result == BRunStatus.Success)
                            {
                                DoneList[child.Key] = true;
                            }
                            break;
                        case EChildCompletion.SuccessOnly:
                            if (result == BRunStatus.Success)
                            {
                                DoneList[child.Key] = true;
                            }
                            else if (result == BRunStatus.Failure)
                            {
                                retVal = BRunStatus.Failure;
                            }
                            break;
                        // Under FailureOnly a child is marked done only together with a Failure
                        // result. This node then returns Running or Failure, never Success, and a
                        // succeeding child is ticked again on later ticks.
                        case EChildCompletion.FailureOnly:
                            if (result == BRunStatus.Failure)
                            {
                                retVal = BRunStatus.Failure;
                                DoneList[child.Key] = true;
                            }
                            break;
                        default:
                            break;
                    }
                }
            });

            // If retVal == RUNNING, continue with postack
            if (retVal == BRunStatus.Running)
            {
                // Example with All, SuccessOrFailure and three children. On tick 1 A succeeds
                // while B and C run, so the result is Running. On tick 2 B fails and C succeeds,
                // so all are done and the result is Success. A failed child counts as done here,
                // so the node can succeed despite it.
                switch (ElementCompletionCriteria)
                {
                    // if at least one node was executed -> (!) empty dictionary for reusing this node
                    case EComponentComplettion.One:
                        if (DoneList.Any(x => x.Value))
                        {
                            if (retVal != BRunStatus.Failure)
                            {
                                retVal = BRunStatus.Success;
                            }
                            DoneList.Clear();
                        }
                        break;
                    // all children have to terminate -> (!) empty dictionary for reusing this node
                    case EComponentComplettion.All:
                        // With no children All holds at once, so an empty node succeeds on its
                        // first tick. Under One it stays Running.
                        if (DoneList.All(x => x.Value))
                        {
                            if (retVal != BRunStatus.Failure)
                            {
                                retVal = BRunStatus.Success;
                            }
                            DoneList.Clear();
                        }
                        break;
                    default:
                        break;
                }
            }

            // if retVal == BRunStatus.Failure -> completion not compatible (fail fast in childCompletionCriteria occured)
            if (retVal == BRunStatus.Failure)
            {
                // (!) empty dictionary for reusing this node
                DoneList.Clear();
            }

            // BehaveNode has either NOT finished yet or if the completionCriteria is matched -> (!) empty Done_List
            return retVal;
        }

        public override void Reset()
        {
            base.Reset();

            // Clear Done-Dictionary
            DoneList.Clear();
        }
        #endregion
    }
}
