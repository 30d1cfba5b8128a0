/*
 * A sequence node that ticks one child at a time, calling OnStateStart before a child's first
 * tick. A Success from a child moves on to the next child, and the node reports Running until the
 * last child succeeds. A Failure restarts the node from the first child.
 */
using BTree;



namespace BTree.Actions
{
    public class IfSuccessNext : ITreeElement
    {
        /// <summary>
        /// Index of the child being run; it persists across ticks.
        /// </summary>
        private int CurrentChildIndex;
        private bool HasStarted = false;

        public IfSuccessNext(string actionName)
            : base(actionName, EActionNodeType.Sequence)
        { }

        public IfSuccessNext(string actionName, params BTreeState[] states)
            : base(actionName, EActionNodeType.Sequence, states)
        { }

        public override BRunStatus Tick()
        {
            if (StatesList == null || StatesList.Count == 0)
            {
                HasStarted = false;
                return BRunStatus.Failure;
            }

            // After a full pass, the next tick wraps back to the first child.
            if (CurrentChildIndex >= StatesList.Count)
            {
                HasStarted = false;
                CurrentChildIndex = 0;
            }

            if (!HasStarted)
            {
                HasStarted = true;
                StatesList[CurrentChildIndex].OnStateStart();
            }

            BRunStatus childStatus = StatesList[CurrentChildIndex].Tick();

            switch (childStatus)
            {
                case BRunStatus.Running:
                    return BRunStatus.Running;

                case BRunStatus.Success:
                    CurrentChildIndex++;
                    HasStarted = false;
                    // With 3 children, a Success from index 2 raises the index to 3 and returns
                    // Success; the next Tick wraps to 0.
                    return CurrentChildIndex >= StatesList.Count
                        ? BRunStatus.Success : BRunStatus.Running;

                case BRunStatus.Failure:
                default:
                    CurrentChildIndex = 0;
                    HasStarted = false;
                    return BRunStatus.Failure;

                // Reports Failure but keeps the index, so the next tick restarts the same child
                // with OnStateStart.
                case BRunStatus.Return_Failure:
                    HasStarted = false;
                    return BRunStatus.Failure;
            }
        }

        public override void Reset()
        {
            base.Reset();

            CurrentChildIndex = 0;
            HasStarted        = false;
        }
    }    
}
