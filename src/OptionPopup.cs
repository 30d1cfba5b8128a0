/*
 * Runs the options popup. Three tabs switch between the account, game and alarm setting panels.
 * Three language toggles edit a pending choice held in _eSelectedLanguage. Opening the popup
 * selects the account tab and copies the stored language from OptionMgr into that pending field.
 * Toggle clicks only change the pending value and redraw the toggles. Nothing is stored until the
 * background fade is clicked: if the pending language differs, it is written to OptionMgr, saved
 * and applied to localization, and then the popup closes through the lobby back action.
 */
using UnityEngine;
using GameEnum;
using LitJson;

public class OptionPopup : BasePopupPanel
{
    /// <summary>
    /// Tab toggles, indexed in the order onCreate looks them up: account, game, alarm.
    /// </summary>
    private UIToggle[]		_tgTabs				= new UIToggle[3];
	private AccountSetting  _pAccountSetting;
    private GameSetting     _pGameSetting;
    private AlarmSetting    _pAlarmSetting;
    private UIToggle[]      _tgLanguage         = new UIToggle[3];
    /// <summary>
    /// Pending language choice; it differs from OptionMgr's stored value only until the fade click
    /// commits it.
    /// </summary>
    private Language        _eSelectedLanguage;

    protected override void onCreate()
    {
        base.onCreate();
        // Turns off this component's per-frame Unity callbacks, so the popup reacts only to click
        // events.
        enabled = false;

        GameObject Obj = Utils.GetGameObject(obj, "Base/spFade");
        UIEventListener.Get(Obj).onClick = onClickEvent;

        Transform Tabs = Utils.GetGameObject(obj, "Tabs").transform;

		// Every child under Tabs is routed to OnClickTab, which dispatches on the child's object
		// name, so a tab's name must match one of its cases to do anything.
		foreach (Transform cTabBtn in Tabs)
		    UIEventListener.Get(cTabBtn.gameObject).onClick = OnClickTab;

        _tgTabs[0]              = Utils.GetGameObject(obj, "Tabs/tabAccountSetting").GetComponent<UIToggle>();
        _tgTabs[1]              = Utils.GetGameObject(obj, "Tabs/tabGameSetting").GetComponent<UIToggle>();
        _tgTabs[2]              = Utils.GetGameObject(obj, "Tabs/tabAlarmSetting").GetComponent<UIToggle>();

		_pAccountSetting		= Utils.GetGameObject(obj, "AccountSetting").GetComponent<AccountSetting>();
        _pGameSetting           = Utils.GetGameObject(obj, "GameSetting").GetComponent<GameSetting>();
        _pAlarmSetting          = Utils.GetGameObject(obj, "AlarmSetting").GetComponent<AlarmSetting>();


        // Language
        GameObject Language     = Utils.GetGameObject(obj, "Language");
        // The language group starts hidden, although its three toggles are still looked up and
        // wired below.
        ObjectUtils.SetActive(Language, false);

        _tgLanguage[0]             = Utils.GetGameObject(obj, "Language/Korean").GetComponent<UIToggle>();
        UIEventListener.Get(_tgLanguage[0].gameObject).onClick = onClickEvent;

        _tgLanguage[1]             = Utils.GetGameObject(obj, "Language/English").GetComponent<UIToggle>();
        UIEventListener.Get(_tgLanguage[1].gameObject).onClick = onClickEvent;

        _tgLanguage[2]             = Utils.GetGameObject(obj, "Language/Chinese").GetComponent<UIToggle>();
        UIEventListener.Get(_tgLanguage[2].gameObject).onClick = onClickEvent;

        // 쿠폰 키패드 기능 추가
        _pAccountSetting._Coupon= Utils.GetGameObject(obj, "CouponPanel").GetComponent<CouponPanel>();

    }

    public override void show()
    {
        base.show();
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		// Setting the first tab's toggle and showing its panel directly makes every opening start
		// on the account tab, whichever tab was used last.
		_tgTabs[0].value		= true;
		_pAccountSetting.Show();
        // The pending choice starts from the stored value, so isOptionChanged reports false until
        // the user picks a different language.
        _eSelectedLanguage      = OptionMgr.PTR.eLanguage;

        updateUI();
    }

    public override void hide()
    {
        base.hide();
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
    }

    void updateUI()
    {
        SetLanguage();
    }

    void SetLanguage()
    {
        // Only the toggle for the pending language is switched on; a language outside these three
        // cases leaves every toggle as it was.
        switch (_eSelectedLanguage)
        {
            case Language.Korean:
                _tgLanguage[0].value  = true;
                break;
            case Language.English:
                _tgLanguage[1].value  = true;
                break;
            case Language.Chinese:
                _tgLanguage[2].value  = true;
                break;
        }
    }
	
	void OnClickTab(GameObject go)
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
        // Dispatches on the clicked tab's object name; any other name only plays the click sound.
        switch (go.name)
		{
		case "tabAccountSetting":
			_pAccountSetting.Show();
			break;
		case "tabGameSetting":
			_pGameSetting.Show();
            break;
        case "tabAlarmSetting":
            _pAlarmSetting.Show();
            break;
        }
	}

    void onClickEvent(GameObject btn)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        switch (btn.name)
        {
            case "Korean":
                _eSelectedLanguage = Language.Korean;
                updateUI();
                break;
            case "English":
                _eSelectedLanguage = Language.English;
                updateUI();
                break;
            case "Chinese":
                _eSelectedLanguage = Language.Chinese;
                updateUI();
                break;
            // Clicking the background is the close action, and it commits the language first only
            // when it changed. For example, stored English with pending Korean is saved and
            // selected before closing, while an unchanged choice just closes.
            case "spFade":
                if (isOptionChanged())
                {
                    OptionMgr.PTR.eLanguage = _eSelectedLanguage;

                    OptionMgr.PTR.Save();

                    // The enum member's name is the string handed to Localize to switch languages.
                    Localize.SelectLanguage(OptionMgr.PTR.eLanguage.ToString());

                    LobbyUIController.Inst.onBackPressed();
                }
                else
                {
                    LobbyUIController.Inst.onBackPressed();
                }
                break;
        }
    }

    bool isOptionChanged()
    {
        int i = QualitySettings.GetQualityLevel();
        // Only the language is compared, so no other setting counts as a change here.
        return _eSelectedLanguage == OptionMgr.PTR.eLanguage ? false : true;
    }

    void OnClickAccountSetting(GameObject go)
    {
        switch (go.name)
        {
            case "btnSelectLeaderHero":
                break;

        }

        switch (go.name)
        {
            case "btnInputCode":
                break;

        }

        switch (go.name)
        {
            case "btnInquiry":
                break;

        }

        switch (go.name)
        {
            case "btnAgreement":
                break;

        }

        switch (go.name)
        {
            case "btnWithdrawal":
                break;
        }
    }
}
