using System;

namespace BTree
{
    /// <summary>
    /// Selector that ticks one child per tick: a child's Failure moves on to the next child on the
    /// following tick, a Success ends the selector with Success. When every child failed it fails.
    /// </summary>
    public class BSelector : ITreeElement
    {
        private int CurrentChildIndex;
        private bool HasStarted = false;

        public BSelector(String actionName)
            : base(actionName, Actions.EActionNodeType.Selector)
        { }

        public BSelector(String actionName, params BTreeState[] states)
            : base(actionName, Actions.EActionNodeType.Selector, states)
        { }

        public override BRunStatus Tick()
        {
            if (StatesList.Count == 0)
            {
                HasStarted = false;
                return BRunStatus.Failure;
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
                    CurrentChildIndex = 0;
                    HasStarted = false;
                    return BRunStatus.Success;

                default:
                    HasStarted = false;
                    if (++CurrentChildIndex < StatesList.Count)
                    {
                        return BRunStatus.Running;
                    }
                    CurrentChildIndex = 0;
                    return BRunStatus.Failure;
            }
        }

        public override void Reset()
        {
            base.Reset();

            CurrentChildIndex = 0;
            HasStarted = false;
        }
    }
}
