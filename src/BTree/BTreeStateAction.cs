using System;

namespace BTree
{
    /// <summary>
    /// A state that runs a whole node, so a node can stand among the states of another node.
    /// Starting the state starts the node over.
    /// </summary>
    public class BTreeStateAction : BTreeState
    {
        private readonly ITreeElement _pElement;

        public BTreeStateAction(String stateName, ITreeElement element) : base(stateName)
        {
            _pElement = element;
        }

        public override void OnStateStart()
        {
            _pElement.Reset();
        }

        internal override BRunStatus DoTick()
        {
            return _pElement.Tick();
        }

        protected internal override void Reset()
        {
            _pElement.Reset();
        }
    }
}
