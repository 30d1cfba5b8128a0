using System;
using UnityEngine;

namespace BTree.Actions
{
    // 'Func<bool> ConditionalTestFunc' expects a function reference or delegate to a function with no parameters that returns a boolean.
    // If this is this nodes value is true, the state is executed, if it is false, this element allways returns failure without execution.
    public class BDecorator : ITreeElement
    {
        private readonly Func<bool> ConditionalTestFunc;
        private bool HasStarted;

        // Values to indicate if Action is done and Result (Success/Failure) of the Action when done
        BRunStatus Result;

        #region Constructors
        // Constructor
        public BDecorator(String actionName, Func<bool> conditionalTestFunc) : base(actionName, EActionNodeType.Decorator)
        {
            ConditionalTestFunc = conditionalTestFunc;
        }
        public BDecorator(String actionName, Func<bool> conditionalTestFunc, BTreeState state) : base(actionName, EActionNodeType.Decorator, state)
        {
            ConditionalTestFunc = conditionalTestFunc;
        }
        #endregion

        #region BTreeState Handling
        // Using AddState(s) and Insert(State) is only allowed once (cannot have multiple states for a Decorator)
        public override void AddState(BTreeState bState)
        {
            if (StatesList.Count == 0)
            {
                base.AddState(bState);
            }
            else
            {
                Debug.LogError(String.Format("BDecorator '{0}' can only have one state. AddState failed for state '{1}'", ActionName, bState.StateName));
            }
        }

        // Using AddState(s) and Insert(State) is only allowed once (cannot have multiple states for a Decorator)
        public override void AddStates(BTreeState[] bStates)
        {
            // Takes an array of exactly one state, and only while none is held. Anything else logs
            // and adds nothing.
            if (StatesList.Count == 0 && bStates.Length == 1)
            {
                base.AddStates(bStates);
            }
            else
            {
                Debug.LogError(String.Format("BDecorator '{0}' can only have one state. AddStates failed", ActionName));
            }
        }

        // Using AddState(s) and Insert(State) is only allowed once (cannot have multiple states for a Decorator)
        public override void InsertState(BTreeState bState, int index)
        {
            if (StatesList.Count == 0)
            {
                base.InsertState(bState, index);
            }
            else
            {
                Debug.LogError(String.Format("BDecorator '{0}' can only have one state. InsertState failed for state '{1}'", ActionName, bState.StateName));
            }
        }
        #endregion

        #region ConditionalTest Function
        /// <summary>
        /// A null test function counts as false, so the decorator fails every tick instead of
        /// throwing.
        /// </summary>
        private bool ConditionalTest()
        {
            // If no test function is assigned RETURN FALSE <=> FAILURE
            if (ConditionalTestFunc == null)
            {
                return (false);
            }
            // Called on every tick, also while the state is running, and always before the state
            // is ticked. A false result skips the state entirely for that tick.
            return ConditionalTestFunc();
        }
        #endregion

        // Performs the properly ordered Calls to the state it holds
        // N.B. when the decorator returns failure it is opted to allow implicit restarts (like with Selector/Squence)
        public override BRunStatus Tick()
        {
            // Check if there are states available
            if (StatesList.Count == 0)
            {
                // Checked before the condition, so the test function is never called when no state
                // is held.
                return (BRunStatus.Failure);
            }

            // If condition is not matched to allow state execution RETURN FAILURE
            if (ConditionalTest())
            {
                if (!HasStarted)
                {
                    HasStarted = true;
                    StatesList[0].OnStateStart();
                }

                // Check/Update if action is done
                Result = StatesList[0].Tick();
                // Only Failure clears HasStarted. After Success the state is not restarted on the
                // next tick unless Reset is called.
                if (Result == BRunStatus.Failure)
                {
                    // HasStarted is reset false, when result is failed so that the element has to be 'started' again when continuing (since Reset() is not automatically called after an error happend)
                    HasStarted = false;
                }
                return Result;
            }
            else
            {
                // HasStarted is left as it is here. If the condition turns false mid-run and later
                // true again, the state resumes with Tick and gets no second OnStateStart.
                return (BRunStatus.Failure);
            }
        }

        /// <summary>
        /// Clearing HasStarted makes the next passing tick call OnStateStart again.
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // Has Started is also set back false when reset is called
            HasStarted = false;
        }
    }
}
