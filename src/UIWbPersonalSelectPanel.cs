/*
 * Holds a scroll view of selectable world-boss entries. Each child of the scroll view's Grid gets
 * a TouchEventHandler, added if missing, whose clicks go to onClickEvent. Only an item named Item0
 * reacts, switching the root to the lobby panel. setDepth keeps the scroll view's own UIPanel one
 * level above the given depth, and coming to the top resets the scroll position.
 */
using UnityEngine;

public class UIWbPersonalSelectPanel : UIRootWbPersonal.ChildPanel
{
    private UIScrollView mScrollView;

    private bool isInitialized = false;

    protected override void Awake()
    {
        base.Awake();

        if (!isInitialized)
        {
            initVariables();
        }
    }

    private void initVariables()
    {
        if (isInitialized)
            return;

        mScrollView = GetComponentInChildren<UIScrollView>();

        Transform item_parent = ObjectUtils.GetChild(mScrollView, "Grid");
        for (int i = 0; i < item_parent.childCount; i++)
        {
            Transform item = item_parent.GetChild(i);
            TouchEventHandler eventHandler = item.GetComponent<TouchEventHandler>();
            if (null == eventHandler)
            {
                eventHandler = item.gameObject.AddComponent<TouchEventHandler>();
            }
            eventHandler.cbClick = onClickEvent;
        }

        isInitialized = true;
    }

    public override void setDepth(int depth)
    {
        base.setDepth(depth);

        // setDepth also initializes, because it needs mScrollView and can be called while the flag
        // is still false.
        if (!isInitialized)
        {
            initVariables();
        }

        UIPanel panel = mScrollView.GetComponent<UIPanel>();
        if (null != panel)
        {
            // The inner panel sits at depth + 1, for example 11 for a panel depth of 10, so the
            // list draws above this panel.
            panel.depth = depth + 1;
        }
    }

    public override void onTopRegistered(UIRootWbPersonal.WbStack topPanel)
    {
        base.onTopRegistered(topPanel);

        mScrollView.ResetPosition();
    }

    public override void onTopReleased(UIRootWbPersonal.WbStack topPanel)
    {
        base.onTopReleased(topPanel);
    }

    public override void onClickEvent(GameObject btn)
    {
        switch (btn.name)
        {
            case "Item0":
                // HideBackStack hides the select panel behind the lobby.
                mRoot.setUI(UIRootWbPersonal.WbStack.Lobby, StackOption.HideBackStack);
                break;
        }
    }
}
