/*
 * Shows a purchase confirmation popup for one shop entry. Each of the three Show methods fills in
 * the name, price and currency icon, stores the caller's index and callback, then activates the
 * object and plays the open sound. Pressing OK hands the stored index back to the callback and
 * closes the popup; Cancel only closes it. Each Show method calls onCreate first, so the label
 * lookups and button bindings exist before any field is written.
 */
using System;
using UnityEngine;

// 일반상점 구매창
public class BuyCheckPopup : BaseBehaviour
{
	/// <summary>
	/// Index handed back unchanged to m_cbRequest when OK is pressed.
	/// </summary>
	private int m_iIndex;

	//////////////////////// 변수들
	private UILabel m_lbTitle;
	private UILabel m_lbName;
	private UILabel m_lbPrice;
    private UISprite m_spPaymentIcon;

    /// <summary>
    /// Set by the latest Show call, so a later Show replaces it; a null callback makes OK just
    /// close the popup.
    /// </summary>
    private System.Action<int> m_cbRequest;

    private bool m_isCreate = false;

	//////////////////////// 멤버 함수들

	protected override void onCreate()
	{
        if(m_isCreate == false)
        {
			m_isCreate = true;
        }
		base.onCreate();

		this.m_lbTitle = Utils.GetGameObject(this.obj, "Base/spTitleBg/lbTitle").GetComponent<UILabel>();
		this.m_lbName = Utils.GetGameObject(this.obj, "lbName").GetComponent<UILabel>();
        this.m_lbPrice = Utils.GetGameObject(this.obj, "lbPrice").GetComponent<UILabel>();
        this.m_spPaymentIcon = Utils.GetGameObject(this.obj, "Base/spIcon").GetComponent<UISprite>();

        GameObject go = Utils.GetGameObject(this.obj, "Buttons/btnCancel");
        UIEventListener.Get(go).onClick = this.OnClickButton;
        go = Utils.GetGameObject(this.obj, "Buttons/btnOk");
        UIEventListener.Get(go).onClick = this.OnClickButton;
	}


    public void ShowCostTypeRuby(int index, string name, int price, System.Action<int> cb)
    {
        // The full setup runs again on every show, re-fetching the labels and reassigning the
        // click handlers, so the labels are bound before they are written below.
        onCreate();

        this.m_iIndex = index;
        this.m_lbName.text = name;
        // The "{0:0}" format prints the integer with no decimals, e.g. 1500 becomes "1500".
        this.m_lbPrice.text = string.Format("{0:0}", price);
        this.m_spPaymentIcon.SetSpriteSet("PbStroneItem-RubyInven");
        this.m_cbRequest = cb;
		ObjectUtils.SetActive(this.obj, true);

		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    public void ShowCostTypePlayPoint(int index, string name, int price, System.Action<int> cb)
    {
        onCreate();

        this.m_iIndex = index;
        this.m_lbName.text = name;
        this.m_lbPrice.text = string.Format("{0:0}", price);
        this.m_spPaymentIcon.SetSpriteSet("PbNCommonUI-i_playpoint");
        this.m_cbRequest = cb;
		ObjectUtils.SetActive(this.obj, true);
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    public void ShowCostTypeGold(int index, string name, int price, System.Action<int> cb)
    {
        onCreate();

        this.m_iIndex = index;
        this.m_lbName.text = name;
        this.m_lbPrice.text = string.Format("{0:0}", price);
        this.m_spPaymentIcon.SetSpriteSet("PbStroneItem-GoldInven");
        this.m_cbRequest = cb;
		ObjectUtils.SetActive(this.obj, true);
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    public void Hide()
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

		ObjectUtils.SetActive(this.obj, false);
	}

	/////////////////////////////////////////////// UI 버튼 가져오는 함수
	private void OnClickButton(GameObject go)
	{
		// Buttons are told apart by GameObject name, so a button with any other name matches no
		// case and its click does nothing.
		switch (go.name)
		{
            case "btnCancel":
                this.Hide();
                break;

            case "btnOk":
                {
                    if (this.m_cbRequest != null)
                        this.m_cbRequest(m_iIndex);
                }
                this.Hide();
                break;
        }
    }
}
