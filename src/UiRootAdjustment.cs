/*
 * Raises UIRoot's manual height when the screen is narrower than the target aspect, so the target
 * width fits; wider or equal screens keep the current setting.
 */
using UnityEngine;

[RequireComponent (typeof(UIRoot))]
public class UiRootAdjustment : MonoBehaviour
{
    private UIRoot _uiRoot;
    public int TargetWidth;
    public int TargetHeight;

    protected void Awake ()
    {
        _uiRoot = GetComponent<UIRoot>();
    }

    protected void OnEnable ()
    {
        if (_uiRoot == null)
        {
            return;
        }

        var realWidth = (float) Screen.width / Screen.height;
        var targetWidth = (float) TargetWidth / TargetHeight;
        if (realWidth >= targetWidth)
        {
            return;
        }

        // E.g. target 1280x720 on a 1000x800 screen: 1280 / 1.25 gives 1024.
        var modifiedHeight = (int) (TargetWidth / realWidth);
        _uiRoot.manualHeight = modifiedHeight;
    }
}
