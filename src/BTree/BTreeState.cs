using System;
using UnityEngine;

namespace BTree
{
    /// <summary>
    /// A leaf of the tree: a state of its owner. OnStateStart runs when the state becomes current,
    /// Tick runs it once and gives its status.
    /// </summary>
    public abstract class BTreeState
    {
        public GameObject owner;
        public readonly String StateName;

        protected BTreeState(String stateName)
        {
            StateName = stateName;
        }

        public virtual void OnStateStart() { }

        public BRunStatus Tick()
        {
            return DoTick();
        }

        internal abstract BRunStatus DoTick();

        protected internal virtual void Reset() { }
    }
}
