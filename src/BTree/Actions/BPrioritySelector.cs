using System;

namespace BTree.Actions
{
    // A priority selector uses its children as a list, ordered by priority. 
    // It tries them each, in order, until one of them doesn’t return failure. It then returns whatever result that child returns, success or failure.
    public class BPrioritySelector : ITreeElement
    {
        // Priority Selector needs Information about witch action-index has the highest priority at the moment.
        private readonly Func<int> SelectTopPriorityIndex;

        // Index of last executed child
        private int LastIndex = -1;

        #region Constructors
        public BPrioritySelector(String actionName, Func<int> selectTopPriorityIndex): base(actionName, EActionNodeType.PrioritySelector)
        {
            SelectTopPriorityIndex = selectTopPriorityIndex;
        }
        
        public BPrioritySelector(String actionName, Func<int> selectTopPriorityIndex, params BTreeState[] states): base(actionName, EActionNodeType.PrioritySelector, states)
        {
            SelectTopPriorityIndex = selectTopPriorityIndex;
        }
        #endregion

        #region Delegate return the index of the State witch has the highest priority
        private int SelectTopPriority()
        {
            // If no priority function is assigned, return an invalid index
            if (SelectTopPriorityIndex == null)
            {
                return (-1);
            }
            return SelectTopPriorityIndex();
        }
        #endregion

        public override BRunStatus Tick()
        {
            if (StatesList == null || StatesList.Count == 0)
            {
                LastIndex = -1;
                return BRunStatus.Failure;
            }

            var topPriorityIndex = SelectTopPriority();

            // A null selector or an index outside 0..Count-1 fails and clears LastIndex. The next
            // valid choice is then started again, even if it is the same child.
            if (topPriorityIndex < 0 || topPriorityIndex >= StatesList.Count)
            {
                LastIndex = -1;
                return BRunStatus.Failure;
            }

            // Execute node OnStateStart() if it is the first time this node is executed.
            if (LastIndex != topPriorityIndex)
            {
                // OnStateStart runs only when the chosen index changes. The child being left is
                // not reset or told. A child that returned Success or Failure is ticked again
                // without a restart while it stays on top.
                StatesList[topPriorityIndex].OnStateStart();
            }

            LastIndex = topPriorityIndex;
            return StatesList[topPriorityIndex].Tick();
        }

        public override void Reset()
        {
            base.Reset();

            LastIndex = -1;
        }
    }
}
