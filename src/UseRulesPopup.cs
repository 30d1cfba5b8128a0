/*
 * Shows a terms popup with two agreement checkboxes and a final button whose look depends on both.
 * JJInit caches the labels, tick icons and the final button's dim overlay and label from fixed
 * child paths, then sends clicks on the children of Buttons to JJClickEvent. Each checkbox click
 * flips its own flag, shows or hides its tick, and calls CheckedAll to refresh the final button.
 */
using UnityEngine;
using Nettention.Proud;
using SyriLix;

public class UseRulesPopup : JJPopupBase
{
    private UILabel _lbUseRules;
    private UILabel _lbUseAgreement;
    private GameObject _goFirstCheckIcon;
    private GameObject _goSecondCheckIcon;
    private GameObject _goFinalCheckDim;
    private UILabel _lbFinalCheckTxt;
    private bool _bIsFirstChecked = false;
    private bool _bIsSecondChecked = false;
	
	// Use this for initialization
    public override void JJInit()
    {
        base.JJInit();
        _lbUseRules = Utils.GetGameObject(obj, "UseRules/ScrollView/lbTxt").GetComponent<UILabel>();
        _lbUseAgreement = Utils.GetGameObject(obj, "UseAgreement/ScrollView/lbTxt").GetComponent<UILabel>();
        _goFirstCheckIcon = Utils.GetGameObject(obj, "Buttons/btnFirstCheckBox/spCheck");
        _goSecondCheckIcon = Utils.GetGameObject(obj, "Buttons/btnSecondCheckBox/spCheck");
        _goFinalCheckDim = Utils.GetGameObject(obj, "Buttons/btnFinalCheckBox/spDim");
        _lbFinalCheckTxt = Utils.GetGameObject(obj, "Buttons/btnFinalCheckBox/lbTxt").GetComponent<UILabel>();
        // Registers click handling for the children of the Buttons node, with no click sound.
        JJButtonEvent("Buttons", UIEffectSound.NONE);
        
    }

    protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
    {
        base.JJClickEvent(ButtonObj, sound);
        // Dispatch is by the clicked object's name, so a renamed button in the prefab no longer
        // matches any case.
        switch (ButtonObj.name)
        {
            case "btnFirstCheckBox":
                _bIsFirstChecked = !_bIsFirstChecked;
                ObjectUtils.SetActive(_goFirstCheckIcon, _bIsFirstChecked);
                CheckedAll();
                break;
            case "btnSecondCheckBox":
                _bIsSecondChecked = !_bIsSecondChecked;
                ObjectUtils.SetActive(_goSecondCheckIcon, _bIsSecondChecked);
                CheckedAll();
                break;
            case "btnFinalCheckBox":
                // The final button only re-applies the dim state here; this class takes no further
                // action on it.
                CheckedAll();
                break;
        }
    }

    /// <summary>
    /// Returns true only when both boxes are ticked. For example, first on and second off gives
    /// false and keeps the dim overlay shown. Only the outline (effect) color differs between the
    /// two states.
    /// </summary>
    bool CheckedAll()
    {
        if (_bIsFirstChecked && _bIsSecondChecked)
        {
            ObjectUtils.SetActive(_goFinalCheckDim, false);
            _lbFinalCheckTxt.color = new Color32(233, 229, 232, 255);
            _lbFinalCheckTxt.effectColor = new Color32(71, 61, 80, 255);
            return true;
        }
        else
        {
            ObjectUtils.SetActive(_goFinalCheckDim, true);
            _lbFinalCheckTxt.color = new Color32(233, 229, 232, 255);
            _lbFinalCheckTxt.effectColor = new Color32(61, 58, 63, 255);
            return false;
        }
    }
}
