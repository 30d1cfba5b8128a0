/*
 * Treats every EpicButton child as a tab and keeps one selected. onCreate renames each button Tab_
 * plus its position and routes its click to onClickEvent. That method reads the index back from
 * the name and calls changeSelectState. It selects that tab, clears any other selected tab, and
 * reports each change through onChangeSelected.
 */
using UnityEngine;
using System;

public class EpicToggleGroup : BaseBehaviour
{
    private Action<int, EpicButton, bool> cbOnChangeSelected;
    public Action<int, EpicButton, bool> onChangeSelected
    {
        set { cbOnChangeSelected = value; }
    }

    private EpicButton[] arButtons;
    private string TAB_NAME_PREFIX = "Tab_";

    /// <summary>
    /// Returns 0 until onCreate has collected the buttons.
    /// </summary>
    public int tabCnt
    {
        get
        {
            if (arButtons == null)
                return 0;
            return arButtons.Length;
        }
    }
    protected override void onCreate()
    {
        base.onCreate();

        arButtons = GetComponentsInChildren<EpicButton>();
        for (int i = 0; i < arButtons.Length; i++)
        {
            arButtons[i].onClick = onClickEvent;
            arButtons[i].name = string.Format(TAB_NAME_PREFIX + i.ToString());
        }
    }
    /// <summary>
    /// The chosen tab is selected and reported every time, even when it was already selected; other
    /// tabs are reported only if they were selected.
    /// </summary>
    public void changeSelectState(int idx)
    {
        for (int i = 0; i < arButtons.Length; i++)
        {
            if (idx == i)
            {
                notify(i, arButtons[i], true);
            }
            else
            {
                if (arButtons[i].selected)
                {
                    notify(i, arButtons[i], false);
                }
            }
        }
    }

    void notify(int idx, EpicButton btn, bool state)
    {
        btn.selected = state;
        if (cbOnChangeSelected != null)
        {
            cbOnChangeSelected(idx, btn, state);
        }
    }

    void onClickEvent(GameObject btn)
    { 
        // Removing the prefix leaves the index written by onCreate, for example Tab_2 gives 2.
        string idx = btn.name.Replace(TAB_NAME_PREFIX, string.Empty);
        int nIdx = Utils.ToInt32(idx);
        changeSelectState(nIdx);
    }
}
