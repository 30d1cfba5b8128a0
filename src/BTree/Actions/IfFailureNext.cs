/*
 * A selector node with no logic of its own; it only passes its name and children to BSelector.
 */
using BTree;


namespace BTree.Actions
{
    public class IfFailureNext : BSelector
    {
        public IfFailureNext(string actionName)
            : base(actionName)
        { }

        public IfFailureNext(string actionName, params BTreeState[] states)
            : base(actionName, states)
        { }

    }
}
