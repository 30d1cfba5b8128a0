/*
 * Placed on each list slot, it passes drag, press and click events to the EpicRecycledScrollView
 * given by setBaseInfos. Until that call, scrollView is null and the events are dropped.
 */
using UnityEngine;

[RequireComponent(typeof(BoxCollider))]
public class ListEventHandler : BaseBehaviour
{
    private EpicRecycledScrollView scrollView;
    public int listIndex;

    protected override void onCreate()
    {
        base.onCreate();
        // Turns off the component's own updates.
        enabled = false;
    }

    /// <summary>
    /// Called by the scroll view whenever this slot receives a data index.
    /// </summary>
    public void setBaseInfos(EpicRecycledScrollView parent, int idx)
    {
        this.scrollView = parent;
        this.listIndex = idx;
    }

    public void OnDrag(Vector2 delta)
    {
        if (scrollView != null)
        {
            scrollView.handleDrag(delta);
        }
    }
    public void OnPress(bool press)
    {
        if (scrollView != null)
        {
            scrollView.handlePress(press);
        }
    }

    /// <summary>
    /// Reports the slot's obj; the overload below reports the clicked child instead.
    /// </summary>
    public void OnClick()
    {
        if (scrollView != null)
        {
            scrollView.handleClick(this.obj, this.listIndex);
        }
    }

    public void OnClick(GameObject btn)
    {
        if (scrollView != null)
        {
            scrollView.handleClick(btn, this.listIndex);
        }
    }
}
