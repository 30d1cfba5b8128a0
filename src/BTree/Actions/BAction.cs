using System;
using UnityEngine;

namespace BTree.Actions
{
    /// <summary>
    /// Wraps at most one state. OnStateStart runs before the first Tick, and runs again after a
    /// Failure or a Reset.
    /// </summary>
    public class BAction : ITreeElement
    {
        // Values to indicate if Action is done and Result (Success/Failure) of the Action when done
        private BRunStatus Result;
        private bool HasStarted;

        #region Constructors
        // Constructor
        public BAction(String actionName) : base(actionName, EActionNodeType.Action)
        {
        }
        public BAction(String actionName, BTreeState state) : base(actionName, EActionNodeType.Action, state)
        {
        }
        #endregion

        #region BTreeState Handling
        // Using AddState(s) and Insert(State) is only allowed once (cannot have multiple states for an action)
        public override void AddState(BTreeState bState)
        {
            // A second state never replaces the first. The existing one stays and the call only
            // logs.
            if (StatesList.Count == 0)
            {
                base.AddState(bState);
            }
            else
            {
                Debug.LogError(String.Format("BAction '{0}' can only have one state. AddState failed for state '{1}'", ActionName, bState.StateName));
            }
        }

        // Using AddState(s) and Insert(State) is only allowed once (cannot have multiple states for an action)
        public override void AddStates(BTreeState[] bStates)
        {
            // Accepts an array of exactly one element, and only while no state is held. An empty
            // or longer array is rejected with a log and nothing is added.
            if (StatesList.Count == 0 && bStates.Length == 1)
            {
                base.AddStates(bStates);
            }
            else
            {
                Debug.LogError(String.Format("BAction '{0}' can only have one state. AddStates failed", ActionName));
            }
        }

        // Using AddState(s) and Insert(State) is only allowed once (cannot have multiple states for an action)
        public override void InsertState(BTreeState bState, int index)
        {
            if (StatesList.Count == 0)
            {
                base.InsertState(bState, index);
            }
            else
            {
                Debug.LogError(String.Format("BAction '{0}' can only have one state. InsertState failed for state '{1}'", ActionName, bState.StateName));
            }
        }
        #endregion

        // Performs the properly ordered Calls to the state it holds
        public override BRunStatus Tick()
        {
            // If no state is assigned RETURN FAILURE
            if (StatesList.Count == 0)
            {
                // With no state this always fails and leaves HasStarted untouched.
                return (BRunStatus.Failure);
            }

            if (!HasStarted)
            {
                HasStarted = true;
                StatesList[0].OnStateStart();
            }

            // Check/Update if action is done
            Result = StatesList[0].Tick();
            // Only Failure clears HasStarted. After Success the flag stays set, so a further Tick
            // goes straight to the state's Tick without OnStateStart until Reset is called.
            if (Result == BRunStatus.Failure)
            {
                // HasStarted is reset false, when result is failed so that the element has to be 'started' again when continuing (since Reset() is not automatically called after an error happend)
                HasStarted = false;
            }
            return Result;
        }

        public override void Reset()
        {
            base.Reset();
            // Has Started is also set back false when reset is called
            HasStarted = false;
        }
    }
}
