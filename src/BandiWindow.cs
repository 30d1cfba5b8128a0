/*
 * Shows a tutorial message popup with a portrait sprite and a next button, and sends that button's
 * click either to a caller-supplied close callback or to the tutorial manager. onCreate finds the
 * children and hides the button; ShowBandiMsg sets the text, reveals and fades in the button and
 * picks a portrait by face type. A click runs the stored callback and destroys obj, or otherwise
 * advances the tutorial until the group is End, when it destroys this window.
 */
using UnityEngine;
using System.Collections;

public class BandiWindow : BaseBehaviour
{
    private UILabel _lbMsg;
    private UISprite _spBandi;
    private GameObject _btnNext;
    private System.Action _cbClose;
    public AudioClip _adSound;
    /// <summary>
    /// Seconds between characters in PrintText: a 40-character message takes 40 × 0.015 = 0.6 s,
    /// then 0.315 s more before the button appears.
    /// </summary>
    private float _fMsgPrintSpeed = 0.015f;
    protected override void onCreate()
    {
        _lbMsg = Utils.GetGameObject(base.gameObject, "lbMsg").GetComponent<UILabel>();
        _spBandi = Utils.GetGameObject(base.gameObject, "spBandi").GetComponent<UISprite>();
        _btnNext = Utils.GetGameObject(base.gameObject, "GuideFinger");
        UIEventListener.Get(_btnNext).onClick = onClickEvent;
        ObjectUtils.SetActive(_btnNext, false);
    }
	public void SwitchPanel(bool isActive)
	{
		ObjectUtils.SetActive(this.gameObject , isActive);
	}
    /// <summary>
    /// cbClose is stored before delegating, and nothing here resets it, so every later click runs
    /// it instead of advancing the tutorial.
    /// </summary>
    public void ShowBandiMsg(string msg, BandiFace faceType, System.Action cbClose)
    {
        _cbClose = cbClose;
        ShowBandiMsg(msg, faceType);
    }
    public void ShowBandiMsg(string msg, BandiFace faceType = BandiFace.NORMAL)
    {
		if( !_lbMsg )
		{
			_lbMsg = Utils.GetGameObject(gameObject, "lbMsg").GetComponent<UILabel>() ;
		}
        _lbMsg.text = msg;

        ObjectUtils.SetActive(_btnNext, true);
        ActionUI.ActionAlphaOn(_btnNext, 0.5f);

        // A face value outside these four cases leaves the current portrait unchanged.
        switch (faceType)
        {
            case BandiFace.NORMAL: 
				_spBandi.SetSpriteSet("PbTutorialUI-Tutorial_Popup_Character_01") ;
				break ;
            case BandiFace.THINK: 
				_spBandi.SetSpriteSet("PbTutorialUI-Tutorial_Popup_Character_02") ;
				break ;
            case BandiFace.JOKE: 
				_spBandi.SetSpriteSet("PbTutorialUI-Tutorial_Popup_Character_03") ;
				break ;
            case BandiFace.WINK: 
				_spBandi.SetSpriteSet("PbTutorialUI-Tutorial_Popup_Character_04") ;
				break ;
        }
    }

    private IEnumerator PrintText(string msg)
    {
        var chArr = msg.ToCharArray();
        var idx = 0;
        var cacheMsg = string.Empty;

        _lbMsg.text = string.Empty;

        while (idx < chArr.Length)
        {
            yield return new WaitForSeconds(_fMsgPrintSpeed);
            cacheMsg += chArr[idx];
            _lbMsg.text = cacheMsg;
            idx++;
        }

        yield return new WaitForSeconds(_fMsgPrintSpeed + 0.3f);
        ObjectUtils.SetActive(_btnNext, true);
        ActionUI.ActionAlphaOn(_btnNext, 0.5f);
    }

    private void onClickEvent(GameObject go)
    {
        if (_cbClose != null)
        {
            _cbClose();
            Utils.Destroy(obj);
            return;
        }
        // Without a callback, the button is hidden after each step until the next ShowBandiMsg
        // shows it again.
        if (TutorialMgr.PTR.GetTutorialGroup() != TutorialOrder.End)
        {
            TutorialMgr.PTR.TutorialNextStep();
            ObjectUtils.SetActive(_btnNext, false);
        }
        else
        {
            Utils.Destroy(base.gameObject);
        }
    }
}
