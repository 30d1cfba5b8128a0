/*
 * Lets the player pick a coupon event and redeem a code for it. show asks the server for the event
 * list, and CbRequestCouponList clones the template CouponButton once per event into the grid. A
 * button click calls ShowInputCoupon, which swaps the list for the input area and remembers that
 * coupon's type. OK checks the typed code locally, RequestUseCoupon sends type and code, and the
 * reply appears in the result popup. Every button goes through onJJSoundClick, which picks the
 * action by the clicked object's name, and hide empties both the stored list and the grid.
 */
using System.Collections.Generic;
using UnityEngine;

public class CouponPanel : BaseUI
{
    private UILabel m_lbSubTitle;

    private UIScrollView m_svCouponList;
    private UIGrid m_gdCouponList;
    private CouponButton m_pOriginCouponButton;

    private GameObject m_goInput;
    private UIInput m_ipCouponNumber;
    private UILabel m_lbCouponContent;
    [SerializeField]
    private byte m_bySelectedType;

    private GameObject m_goBtnBack;
    private GameObject m_goBtnOk;
    private GameObject m_goBtnClose;

    private GameObject m_goResultPopup;
    private UILabel m_lbResultText;

    List<NetCouponEventInfo> m_lsCouponInfo = new List<NetCouponEventInfo>();

    protected override void onCreate()
    {
        base.onCreate();
        m_lbSubTitle = Utils.GetGameObject(obj, "lbSubTitle").GetComponent<UILabel>();

        m_svCouponList = Utils.GetGameObject(obj, "ScrollView").GetComponent<UIScrollView>();
        m_gdCouponList = Utils.GetGameObject(obj, "ScrollView/Grid").GetComponent<UIGrid>();
        // The template sits under ScrollView/Child, not under the Grid, so the grid holds only
        // clones.
        m_pOriginCouponButton = Utils.GetGameObject(m_svCouponList.gameObject, "Child/CouponButton").GetComponent<CouponButton>();

        m_goInput = Utils.GetGameObject(obj, "Input");
        m_ipCouponNumber = Utils.GetGameObject(m_goInput, "InputCouponNumber").GetComponent<UIInput>();
        m_lbCouponContent = Utils.GetGameObject(m_goInput, "lbContent").GetComponent<UILabel>();

        m_goBtnBack = Utils.GetGameObject(obj, "Buttons/btnBack");
        m_goBtnOk = Utils.GetGameObject(obj, "Buttons/btnOk");
        m_goBtnClose = Utils.GetGameObject(obj, "Buttons/btnClose");

        UIEventListener.Get(m_goBtnBack).onJJClick = onJJSoundClick;
        UIEventListener.Get(m_goBtnOk).onJJClick = onJJSoundClick;
        UIEventListener.Get(m_goBtnClose).onJJClick = onJJSoundClick;

        m_goResultPopup = Utils.GetGameObject(obj, "ResultPopup");
        m_lbResultText = Utils.GetGameObject(m_goResultPopup, "lbText").GetComponent<UILabel>();
        GameObject GoBtnResultOk = Utils.GetGameObject(m_goResultPopup, "btnResultOk");
        UIEventListener.Get(GoBtnResultOk).onJJClick = onJJSoundClick;
    }

    public override void show()
    {
        base.show();
        m_lbSubTitle.text = Localize.Get("txt_choice_coupon");
        // Hides the input first so the list area shows while the request runs.
        SetActiveInput(false);
        RequestCouponList();
    }

    public override void hide()
    {
        base.hide();
        m_lsCouponInfo.Clear();
        // Clearing the grid matters because every show builds a new set of buttons; leaving the
        // old ones would show each coupon twice.
        Utils.RemoveChild(m_gdCouponList.transform);
    }

    private void RequestCouponList()
    {
        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.RequestCouponEventInfo(CbRequestCouponList);
    }

    private void CbRequestCouponList(int result, object Object)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log("_CbTeamInfo result : " + result);

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            // The error text is looked up with the enum member's name as the localization key.
            string ErrorMessage = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(ErrorMessage, null);
            return;
        }

        // On success the payload is cast straight to the event list; this list is what
        // ShowInputCoupon later searches.
        m_lsCouponInfo = (List<NetCouponEventInfo>)Object;

        MakeCouponButtons(m_lsCouponInfo);
    }

    private void MakeCouponButtons(List<NetCouponEventInfo> lsCouponInfo)
    {
        for (int i = 0; i < lsCouponInfo.Count; ++i)
        {
            byte Type = lsCouponInfo[i]._CouponType;
            string ImageURL = lsCouponInfo[i]._CouponEventImageUrl;
            string SubTitle = lsCouponInfo[i]._CouponEventTitle;
            string Description = lsCouponInfo[i]._CouponEventText;

            CouponButton btnCouponButton = Instantiate(m_pOriginCouponButton) as CouponButton;
            Utils.AddChild(m_gdCouponList.gameObject, btnCouponButton.gameObject);
            // The coupon type goes in as the button's byte, so a click calls ShowInputCoupon with
            // that type.
            btnCouponButton.SetData(Type, ImageURL, SubTitle, Description, ShowInputCoupon);
        }

        // Laid out once after every clone is added rather than per clone.
        m_gdCouponList.Reposition();
    }

    public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
    {
        base.onJJSoundClick(go, UISound);
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        // The case labels must match the object names found in onCreate; a renamed button falls
        // through and does nothing beyond the sound.
        switch (go.name)
        {
            case "btnBack": SetActiveInput(false); break;
            case "btnOk": RequestUseCoupon(); break;
            case "btnClose": hide(); break;
            case "btnResultOk": HideResultPopup(); break;
        }
    }

    /// <summary>
    /// Input area with back and OK on one side and the list on the other are always shown in
    /// opposition; close stays as it is.
    /// </summary>
    private void SetActiveInput(bool isActive)
    {
        ObjectUtils.SetActive(m_goInput, isActive);

        ObjectUtils.SetActive(m_goBtnBack, isActive);
        ObjectUtils.SetActive(m_goBtnOk, isActive);
        ObjectUtils.SetActive(m_svCouponList, !isActive);
    }

    private void ShowInputCoupon(byte byType)
    {
        m_lbSubTitle.text = Localize.Get("txt_input_coupon_number");

        string limitText = Localize.Get("txt_input_coupon_number_character_limit");
        int limit = m_ipCouponNumber.characterLimit;

        // The placeholder shows the input's character limit, e.g. a limit of 12 fills the format's
        // {0} with 12.
        m_ipCouponNumber.label.text = string.Format(limitText, limit);
        m_ipCouponNumber.value = null;
        m_bySelectedType = byType;
        SetActiveInput(true);

        // There is no break, so if several entries share the type the last one's text is shown; if
        // none match, the label keeps its earlier text.
        for (int i = 0; i < m_lsCouponInfo.Count; ++i)
        {
            NetCouponEventInfo CouponEventInfo = m_lsCouponInfo[i];

            if (CouponEventInfo._CouponType == byType)
            {
                m_lbCouponContent.text = CouponEventInfo._CouponEventText;
            }
        }
    }

    private void RequestUseCoupon()
    {
        string CouponNumber = m_ipCouponNumber.value;

        if (CouponNumber == string.Empty)
        {
            string errorMessage = Localize.Get("txt_notice_limited_nickname");
            ShowResultPopup(errorMessage);
            return;
        }

        // The four ranges are all printable ASCII punctuation (0x21-0x2F, 0x3A-0x40, 0x5B-0x60,
        // 0x7B-0x7E); && binds tighter than ||, so each pair is one range. Letters, digits, spaces
        // and non-ASCII pass, while "AB-12" stops at '-'.
        for (int i = 0; i < CouponNumber.Length; i++)
        {
            if (CouponNumber[i] >= '!' && CouponNumber[i] <= '/' || CouponNumber[i] >= ':' && CouponNumber[i] <= '@' || CouponNumber[i] >= '[' && CouponNumber[i] <= '`' || CouponNumber[i] >= '{' && CouponNumber[i] <= '~')
            {
                string errorMessage = Localize.Get("txt_notice_limited_nickname");
                ShowResultPopup(errorMessage);
                return;
            }
        }

        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.RequestCouponReward(m_bySelectedType, CouponNumber, CbRequestUseCoupon);
    }

    private void CbRequestUseCoupon(int result)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log("_CbTeamInfo result : " + result);

        // Every failure code gets the same message, unlike the list request, which shows text for
        // the specific code.
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string errorMessage = Localize.Get("txt_notice_invalid_coupon");
            ShowResultPopup(errorMessage);
            return;
        }

        string Popupmessage = Localize.Get("msg_coupon_used_success");
        ShowResultPopup(Popupmessage);
    }

    private void ShowResultPopup(string srMessege)
    {
        ObjectUtils.SetActive(m_goResultPopup, true);
        m_lbResultText.text = srMessege;
    }

    /// <summary>
    /// Only the popup closes; the input area stays up so another code can be typed.
    /// </summary>
    private void HideResultPopup()
    {
        ObjectUtils.SetActive(m_goResultPopup, false);
    }
}
