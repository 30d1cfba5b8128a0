/*
 * Base of every tree node: it keeps an ordered list of states, filled by the constructors or the
 * add and insert calls, and each subclass's Tick walks that list in its own way, as BSelector does
 * one child per tick.
 */
using System;
using System.Collections.Generic;

namespace BTree
{
    /// <summary>
    /// A node of the tree that holds states and ticks them in its own order.
    /// </summary>
    public abstract class ITreeElement
    {
        public readonly String ActionName;
        public readonly Actions.EActionNodeType NodeType;
        /// <summary>
        /// Order matters, since a BSelector tries these from index 0 up, so a state added later is
        /// tried after those already held.
        /// </summary>
        protected readonly List<BTreeState> StatesList = new List<BTreeState>();

        protected ITreeElement(String actionName, Actions.EActionNodeType nodeType)
        {
            ActionName = actionName;
            NodeType = nodeType;
        }

        protected ITreeElement(String actionName, Actions.EActionNodeType nodeType, BTreeState state) : this(actionName, nodeType)
        {
            AddState(state);
        }

        protected ITreeElement(String actionName, Actions.EActionNodeType nodeType, params BTreeState[] states) : this(actionName, nodeType)
        {
            AddStates(states);
        }

        public virtual void AddState(BTreeState bState)
        {
            StatesList.Add(bState);
        }

        public virtual void AddStates(BTreeState[] bStates)
        {
            StatesList.AddRange(bStates);
        }

        /// <summary>
        /// Insert moves the state at index and all after it one place back; an index past Count
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public virtual void InsertState(BTreeState bState, int index)
        {
            StatesList.Insert(index, bState);
        }

        public abstract BRunStatus Tick();

        // Resets every state it holds.
        public virtual void Reset()
        {
            for (int i = 0; i < StatesList.Count; ++i)
            {
                if (StatesList[i] != null) StatesList[i].Reset();
            }
        }
    }
}
