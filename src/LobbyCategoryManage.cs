/*
 * Expands and collapses up to four category buttons around a toggle button. A click on the child
 * named btnToggle flips _isOpend and calls either ActiveButtons or DisableButtons. Those methods
 * tween each assigned button between the local origin and an offset chosen by _eType and spaced by
 * _fGridDistance, and also switch the button's alpha through ActionUI. CloseCategoryList puts
 * every button back at the origin without a position tween and clears _isOpend, so the next toggle
 * click expands again. Unassigned button slots are skipped everywhere, so a layout can use fewer
 * than four buttons.
 */
using UnityEngine;

public class LobbyCategoryManage : BaseBehaviour {
    
    /// <summary>
    /// Selects which offset table ActiveButtons and DisableButtons use.
    /// </summary>
    public enum GRID_TYPE
    {
        HORIZONTAL, VERTICAL, RAINBOW
    }

    protected override void onCreate()
    {
        base.onCreate();

        // The lookup is by child name, so the toggle object must be named btnToggle, and
        // onClickEvent checks that same name.
        GameObject category_btn = Utils.GetGameObject(gameObject, "btnToggle");
        UIEventListener.Get(category_btn).onClick = onClickEvent;
    }

    /// <summary>
    /// _eType is read on every toggle, so changing it while the buttons are open makes
    /// DisableButtons start from the new layout's offsets rather than from where the buttons
    /// actually are.
    /// </summary>
    public GRID_TYPE _eType;
    public GameObject _goBtn01 = null;
    public GameObject _goBtn02 = null;
    public GameObject _goBtn03 = null;
    public GameObject _goBtn04 = null;
    /// <summary>
    /// Open state, which starts false so the first click expands the buttons.
    /// </summary>
    bool _isOpend = false;
    /// <summary>
    /// Spacing between neighbouring buttons in local units, multiplied by each button's slot
    /// factor.
    /// </summary>
    public float _fGridDistance = 110f;
    /// <summary>
    /// Tween time passed to every ActionUI.ActionPosition call, in both directions.
    /// </summary>
    public float _fDurantion = 0.1f;

    void onClickEvent(GameObject btn)
    {
        // Clicks from any object not named btnToggle are ignored.
        if (btn.name != "btnToggle")
            return;

        _isOpend = !_isOpend;

        if (_isOpend)
        {
            ActiveButtons();
        }
        else
        {
            DisableButtons();
        }
    }

    /// <summary>
    /// Offsets are local positions relative to each button's parent, and every tween starts from
    /// Vector3.zero.
    /// </summary>
    void ActiveButtons()
    {
        switch (_eType)
        {
            case GRID_TYPE.HORIZONTAL:
                // HORIZONTAL puts button n at x = n times the spacing, so with the default 110 the
                // buttons land at 110, 220, 330 and 440.
                if (_goBtn01 != null)
                {
                    ActionUI.ActionPosition(_goBtn01, _fDurantion, Vector3.zero, new Vector3(_fGridDistance, 0.0f, 0.0f));
                    ActionUI.SwitchActionAlpha(_goBtn01, 0.2f, 0.1f, false);
                }

                if (_goBtn02 != null)
                {
                    ActionUI.ActionPosition(_goBtn02, _fDurantion, Vector3.zero, new Vector3(_fGridDistance * 2, 0.0f, 0.0f));
                    ActionUI.SwitchActionAlpha(_goBtn02, 0.2f, 0.1f, false);
                }

                if (_goBtn03 != null)
                {
                    ActionUI.ActionPosition(_goBtn03, _fDurantion, Vector3.zero, new Vector3(_fGridDistance * 3, 0.0f, 0.0f));
                    ActionUI.SwitchActionAlpha(_goBtn03, 0.2f, 0.1f, false);
                }

                if (_goBtn04 != null)
                {
                    ActionUI.ActionPosition(_goBtn04, _fDurantion, Vector3.zero, new Vector3(_fGridDistance * 4, 0.0f, 0.0f));
                    ActionUI.SwitchActionAlpha(_goBtn04, 0.2f, 0.1f, false);
                }
                
                break;

            case GRID_TYPE.VERTICAL:

                break;
            case GRID_TYPE.RAINBOW:
                // RAINBOW raises all buttons to y = 170 and places button n at x = (n - 2) times
                // the spacing, giving -110, 0, 110 and 220 with the default spacing.
                if (_goBtn01 != null)
                {
                    ActionUI.ActionPosition(_goBtn01, _fDurantion, Vector3.zero, new Vector3(_fGridDistance * -1, 170.0f, 0.0f));
                    ActionUI.SwitchActionAlpha(_goBtn01, 0.2f, 0.1f, false);
                }

                if (_goBtn02 != null)
                {
                    ActionUI.ActionPosition(_goBtn02, _fDurantion, Vector3.zero, new Vector3(_fGridDistance * 0, 170.0f, 0.0f));
                    ActionUI.SwitchActionAlpha(_goBtn02, 0.2f, 0.1f, false);
                }

                if (_goBtn03 != null)
                {
                    ActionUI.ActionPosition(_goBtn03, _fDurantion, Vector3.zero, new Vector3(_fGridDistance * 1, 170.0f, 0.0f));
                    ActionUI.SwitchActionAlpha(_goBtn03, 0.2f, 0.1f, false);
                }

                if (_goBtn04 != null)
                {
                    ActionUI.ActionPosition(_goBtn04, _fDurantion, Vector3.zero, new Vector3(_fGridDistance * 2, 170.0f, 0.0f));
                    ActionUI.SwitchActionAlpha(_goBtn04, 0.2f, 0.1f, false);
                }

                break;
        }
    }

    /// <summary>
    /// Mirrors ActiveButtons: each tween starts at the open offset and ends at Vector3.zero, so the
    /// offset tables in both methods must be changed together.
    /// </summary>
    void DisableButtons()
    {
        switch (_eType)
        {
            case GRID_TYPE.HORIZONTAL:
                if (_goBtn01 != null)
                {
                    ActionUI.ActionPosition(_goBtn01, _fDurantion, new Vector3(_fGridDistance, 0.0f, 0.0f), Vector3.zero);
                    ActionUI.SwitchActionAlpha(_goBtn01, true, 0.01f);
                }

                if (_goBtn02 != null)
                {
                    ActionUI.ActionPosition(_goBtn02, _fDurantion, new Vector3(_fGridDistance * 2, 0.0f, 0.0f), Vector3.zero);
                    ActionUI.SwitchActionAlpha(_goBtn02, true, 0.01f);
                }

                if (_goBtn03 != null)
                {
                    ActionUI.ActionPosition(_goBtn03, _fDurantion, new Vector3(_fGridDistance * 3, 0.0f, 0.0f), Vector3.zero);
                    ActionUI.SwitchActionAlpha(_goBtn03, true, 0.01f);
                }

                if (_goBtn04 != null)
                {
                    ActionUI.ActionPosition(_goBtn04, _fDurantion, new Vector3(_fGridDistance * 4, 0.0f, 0.0f), Vector3.zero);
                    ActionUI.SwitchActionAlpha(_goBtn04, true, 0.01f);
                }

                break;

            case GRID_TYPE.VERTICAL:

                break;
            case GRID_TYPE.RAINBOW:
                if (_goBtn01 != null)
                {
                    ActionUI.ActionPosition(_goBtn01, _fDurantion, new Vector3(_fGridDistance * -1, 170.0f, 0.0f), Vector3.zero);
                    ActionUI.SwitchActionAlpha(_goBtn01, true, 0.01f);
                }

                if (_goBtn02 != null)
                {
                    ActionUI.ActionPosition(_goBtn02, _fDurantion, new Vector3(_fGridDistance * 0, 170.0f, 0.0f), Vector3.zero);
                    ActionUI.SwitchActionAlpha(_goBtn02, true, 0.01f);
                }

                if (_goBtn03 != null)
                {
                    ActionUI.ActionPosition(_goBtn03, _fDurantion, new Vector3(_fGridDistance * 1, 170.0f, 0.0f), Vector3.zero);
                    ActionUI.SwitchActionAlpha(_goBtn03, true, 0.01f);
                }

                if (_goBtn04 != null)
                {
                    ActionUI.ActionPosition(_goBtn04, _fDurantion, new Vector3(_fGridDistance * 2, 170.0f, 0.0f), Vector3.zero);
                    ActionUI.SwitchActionAlpha(_goBtn04, true, 0.01f);
                }
                
                break;
        }
    }

    /// <summary>
    /// Public reset that places each assigned button at the origin at once instead of tweening it
    /// there.
    /// </summary>
    public void CloseCategoryList()
    {
        if (_goBtn01 != null)
        {
            _goBtn01.transform.localPosition = Vector3.zero;
            ActionUI.SwitchActionAlpha(_goBtn01, true, 0.0f);
        }

        if (_goBtn02 != null)
        {
            _goBtn02.transform.localPosition = Vector3.zero;
            ActionUI.SwitchActionAlpha(_goBtn02, true, 0.0f);
        }

        if (_goBtn03 != null)
        {
            _goBtn03.transform.localPosition = Vector3.zero;
            ActionUI.SwitchActionAlpha(_goBtn03, true, 0.0f);
        }

        if (_goBtn04 != null)
        {
            _goBtn04.transform.localPosition = Vector3.zero;
            ActionUI.SwitchActionAlpha(_goBtn04, true, 0.0f);
        }

        // Cleared so the stored state matches the collapsed buttons and the next toggle click
        // expands them.
        _isOpend = false;
    }
}
