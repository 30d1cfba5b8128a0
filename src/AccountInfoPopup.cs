/*
 * Shows the player's account popup with icon, greeting, nickname, level and experience, VIP level
 * and battle point, plus a nested panel for changing the nickname. onCreate caches the child
 * widgets by path and sends every button to onJJSoundClick, which acts on the clicked object's
 * name. A nickname change runs in stages: local length and character checks, a server duplicate
 * check, an OK/Cancel ruby confirmation, a local ruby balance check, and then the change request,
 * whose reply updates the stored nickname and cash. Each request shows the shared loading
 * indicator, and its callback hides it before reading the result code.
 */
using Nettention.Proud;
using UnityEngine;

public class AccountInfoPopup : BaseUI
{
    private UISprite _spIcon;
    private UIInput _ipGreetings;
    private UILabel _lbNickName;
    private UILabel _lbAccountLevel;
    private UILabel _lbVIPLevel;
    private UILabel _lbBattlePoint;
    private UILabel _lbGuild;
    private UILabel _lbMaxLevel;

    /// <summary>
    /// Nested nickname panel. While it is active, hide closes only this panel and leaves the whole
    /// popup open.
    /// </summary>
    private GameObject _goChangeNickNamePopup;
    private UIInput _ipNickName;
    private UILabel _lbChangeNickPrice;

    protected override void onCreate()
    {
        base.onCreate();

        // These paths must match the prefab's child names. The button names found below are also
        // the keys of the switch in onJJSoundClick.
        _spIcon = Utils.GetGameObject(obj, "spIconCharacter").GetComponent<UISprite>();
        _ipGreetings = Utils.GetGameObject(obj, "Greetings").GetComponent<UIInput>();
        _lbNickName = Utils.GetGameObject(obj, "Labels/lbNickName").GetComponent<UILabel>();
        _lbAccountLevel = Utils.GetGameObject(obj, "Labels/lbAccountLevel").GetComponent<UILabel>();
        _lbVIPLevel = Utils.GetGameObject(obj, "Labels/lbVIPLevel").GetComponent<UILabel>();
        _lbBattlePoint = Utils.GetGameObject(obj, "Labels/lbBattlePoint").GetComponent<UILabel>();
        _lbGuild = Utils.GetGameObject(obj, "Labels/lbGuild").GetComponent<UILabel>();
        _lbMaxLevel = Utils.GetGameObject(obj, "Labels/lbMaxLevel").GetComponent<UILabel>();

        _goChangeNickNamePopup = Utils.GetGameObject(obj, "ChangeNickNamePopup");
        _ipNickName = Utils.GetGameObject(_goChangeNickNamePopup, "NickName").GetComponent<UIInput>();
        _lbChangeNickPrice = Utils.GetGameObject(_goChangeNickNamePopup, "Price/lbPrice").GetComponent<UILabel>();

        // The panel starts hidden, so the first hide call closes the main popup rather than this
        // panel.
        ObjectUtils.SetActive(_goChangeNickNamePopup, false);

        var obj_tmp = Utils.GetGameObject(obj, "Base/spBgFade");
        // Each listener is registered with UIEffectSound.NONE and shares one handler. The click
        // sound is played in onJJSoundClick instead.
        UIEventListener.Get(obj_tmp, UIEffectSound.NONE).onJJClick = onJJSoundClick;

        obj_tmp = Utils.GetGameObject(obj, "Buttons/btnChangeNickName");
        UIEventListener.Get(obj_tmp, UIEffectSound.NONE).onJJClick = onJJSoundClick;

        obj_tmp = Utils.GetGameObject(obj, "Buttons/btnChangeGreetings");
        UIEventListener.Get(obj_tmp, UIEffectSound.NONE).onJJClick = onJJSoundClick;

        obj_tmp = Utils.GetGameObject(_goChangeNickNamePopup, "btnChange");
        UIEventListener.Get(obj_tmp, UIEffectSound.NONE).onJJClick = onJJSoundClick;

        obj_tmp = Utils.GetGameObject(_goChangeNickNamePopup, "btnCancel");
        UIEventListener.Get(obj_tmp, UIEffectSound.NONE).onJJClick = onJJSoundClick;
    }

    public override void show()
    {
        base.show();
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

        // Icon and labels are re-read from InfoMgr on every show, so values changed elsewhere
        // appear when the popup is reopened.
        PopupUpdate();
    }

    public override void hide()
    {
        // Closing steps back one level. An open nickname panel is closed first, and the method
        // returns without the sound or base.hide.
        if(_goChangeNickNamePopup.activeSelf == true)
        {
            ObjectUtils.SetActive(_goChangeNickNamePopup, false);
            return;
        }

        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        base.hide();
    }

    private void PopupUpdate()
    {
        SetIcon();
        SetLabels();
    }

    private void SetIcon()
    {
        // The icon comes from the hero table row of the hero currently played. tbl is dereferenced
        // without a check, so the hero id must exist in that table.
        int heroNum = InfoMgr.PTR.PlayHero().iTableId;
        HeroTbl tbl = HeroTblMgr.PTR.Find(heroNum);
        _spIcon.SetSpriteSet(tbl.srIcon);
    }

    private void SetLabels()
    {
        AccountInfo kAccountInfo = InfoMgr.PTR._kAccountInfo;
        // Without account info the method returns before touching any label, so each keeps its
        // previous text.
        if (kAccountInfo == null)
            return;

        string greeting = InfoMgr.PTR._kAccountInfo.sGreetings;
        // An empty greeting is replaced by the localized default text before it is put in the
        // input.
        if (greeting == string.Empty)
            greeting = Localize.Get("txt_greeting");

        _ipGreetings.value = greeting;
        _lbNickName.text = InfoMgr.PTR.strNickName;

        int nLv = kAccountInfo.iAccountLv;
        int nExp = kAccountInfo.iAccountExp;
        ExpTbl tbl = ExpTblMgr.PTR.Find(nLv);

        // Needed experience is read from the row for the current level. For example, level 5 with
        // 120 exp and a row value of 300 displays "5 (120/300)".
        int needExp = tbl.iAccountExp;

        _lbAccountLevel.text = string.Format("{0:0} ({1:0}/{2:0})", nLv, nExp, needExp);
        _lbVIPLevel.text = string.Format("{0:0}", InfoMgr.PTR._VIPInfo._byVIPLv);

        TeamInfo teamInfo = InfoMgr.PTR.GetStoryTeamInfo();
        int battlePoint = InfoMgr.PTR.GetTeamBattlePoint(teamInfo);
        _lbBattlePoint.text = string.Format("{0:0}", battlePoint);

        // The guild label always shows the localized preparing notice, and the max level label
        // below always shows 99.
        string guildName = Localize.Get("msg_notice_preparing");
        _lbGuild.text = guildName;

        _lbMaxLevel.text = string.Format("{0}", 99);
    }

    public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
    {
        // The button sound plays for every routed click, including the background fade that closes
        // the popup.
        base.onJJSoundClick(go, UISound);
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

        // The action is chosen by GameObject name, so renaming a button in the prefab removes its
        // action without any error.
        switch (go.name)
        {
            case "spBgFade":
                hide();
                break;
            case "btnChangeNickName":
                ShowChangeNickPopup();
                break;
            case "btnChangeGreetings":
                RequestUpdateGreetings();
                break;
            case "btnChange":
                RequestCheckOverlapNickName();
                break;
            case "btnCancel":
                ObjectUtils.SetActive(_goChangeNickNamePopup, false);
                break;
        }
    }

    private void ShowChangeNickPopup()
    {
        ObjectUtils.SetActive(_goChangeNickNamePopup, true);
        // The field is prefilled with the current nickname. Pressing change without editing it
        // ends early in RequestCheckOverlapNickName.
        _ipNickName.value = InfoMgr.PTR.strNickName;
        // The confirm text and the ruby check use the same price constant.
        _lbChangeNickPrice.text = string.Format("{0:0}", Const.CHANGE_NICKNAME_NEED_RUBY_AMOUNT);
    }

    private void RequestCheckOverlapNickName()
    {
        string nickName = _ipNickName.value;
        string currentNickName = InfoMgr.PTR.strNickName;
        // An unchanged nickname does nothing and shows no message.
        if (nickName.Equals(currentNickName))
            return;

        // Length is counted in UTF-16 chars, so 2 to 8 characters pass in any script. For example,
        // "AB" passes, while "A" and a 9-character name fail.
        if (nickName.Length > 8 || nickName.Length < 2)
        {
            // 닉네임은 한글 4~8자 또는 영문/숫자  8~16자까지 가능합니다.
            string message = Localize.Get("txt_limited_nickname_length");
            LobbyUIController.Inst.showMsgWithBtn(message);
            return;
        }

        // 특수문자 제한
        for (int i = 0; i < nickName.Length; ++i)
        {
            // The four ranges cover every printable ASCII character from '!' to '~' other than
            // digits and letters. Spaces and non-ASCII characters such as Hangul pass this loop.
            if(nickName[i] >= '!' && nickName[i] <= '/' || 
                nickName[i] >= ':' && nickName[i] <= '@' ||
                nickName[i] >= '[' && nickName[i] <= '`' ||
                nickName[i] >= '{' && nickName[i] <= '~')
            {
                // 특수문자,영문 닉네임은 다른 사용자에게 혼동을 줄 수 있어 사용하실 수 없습니다.
                string message = Localize.Get("txt_notice_limited_nickname");
                LobbyUIController.Inst.showMsgWithBtn(message);
                return;
            }
        }

        LobbyUIController.Inst.mLoading.show();
        // The reply of the server duplicate check is handled in CbRequestCheckOverlapNickName.
        NetworkMain.Instance.User_RequestChangeNickCheck(nickName, CbRequestCheckOverlapNickName);
    }

    private void CbRequestCheckOverlapNickName(int result, object packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log("_CbLogin result : " + (eSE_TYPE)result);
        // A nonzero result is an eSE_TYPE code, and its enum name is used as the localization key
        // for the error text.
        if (result != 0)
        {
            string name = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsg(name, true);
            return;
        }

        // On success the packet is a boxed bool that is true when the name is already taken.
        bool bOverlap = (bool)packet;
        string message;
        if (bOverlap == true)
        {
            // 이미 같은 닉네임이 존재합니다.
            message = Localize.Get("txt_exist_overlap_nickname");
            LobbyUIController.Inst.showMsgWithBtn(message);
        }
        else
        {
            // {0:0}루비를 사용하여 닉네임을 변경하시겠습니까?
            message = Localize.Get("txt_ask_change_nickname");
            // The price placeholder is filled with the same constant shown in the panel and
            // checked in RequestCreateNickName.
            message = string.Format(message, Const.CHANGE_NICKNAME_NEED_RUBY_AMOUNT);

            LobbyUIController.Inst.showOkCancelQuestion(message, (sel) =>
            {
                if (sel == QuestionBox.Select.Positive)
                    RequestCreateNickName();
            });
        }
    }

    private void RequestCreateNickName()
    {
        // 닉네임 길이 확인
        string nickName = _ipNickName.value;
        int nickNameLength = nickName.Length;
        // The input is read again here rather than passed on from the duplicate check, so the 2 to
        // 8 length rule is applied to the current value.
        if (nickNameLength > 8 || nickNameLength < 2)
        {
            // 닉네임은 한글 4~8자 또는 영문/숫자  8~16자까지 가능합니다.
            string message = Localize.Get("txt_limited_nickname_length");
            LobbyUIController.Inst.showMsgWithBtn(message);
            return;
        }

        // 루비 개수 확인
        int ruby = Const.CHANGE_NICKNAME_NEED_RUBY_AMOUNT;
        int currentRuby = InfoMgr.PTR._kAccountInfo.iCash;
        // The balance is checked locally against the cached iCash. A balance exactly equal to the
        // price passes.
        if (ruby > currentRuby)
        {
            // "루비가 부족하여 닉네임을 변경할 수 없습니다."
            string message = Localize.Get("msg_not_enough_ruby");
            LobbyUIController.Inst.showMsgWithBtn(message);
            return;
        }

        LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.User_RequestChangeNick(nickName, CbChangeNickName);
    }

    private void CbChangeNickName(int result, ByteArray Packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        Networks.Log("_CbLogin result : " + (eSE_TYPE)result);
        if (result != 0)
        {
            string name = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsg(name, true);
            return;
        }

        // The reply is read in order: first the new nickname, then the remaining cash. The reads
        // must keep this order to match the packet.
        Message pakcet = new Message(Packet);
        string nickName;
        Nettention.Proud.Marshaler.Read(pakcet, out nickName);
        InfoMgr.PTR.strNickName = nickName;
        _lbNickName.text = nickName;

        int cashPoint;
        Nettention.Proud.Marshaler.Read(pakcet, out cashPoint);
        InfoMgr.PTR._kAccountInfo.iCash = cashPoint;
        // The top bar is refreshed after iCash is stored, so it shows the balance after the ruby
        // is spent.
        InfoMgr.PTR.UpdateTopbar();

        // Only the nickname panel is closed. The account popup stays open, showing the new name in
        // its label.
        ObjectUtils.SetActive(_goChangeNickNamePopup, false);

        // 닉네임이 변경되었습니다.
        string message = Localize.Get("msg_nickname_changed_success");
        LobbyUIController.Inst.showMsgWithBtn(message);
    }

    private void RequestUpdateGreetings()
    {
        string greetings = _ipGreetings.value;
        LobbyUIController.Inst.mLoading.show();
        // The typed greeting is sent without local checks. The reply's greeting, not the typed
        // text, is what gets stored and written back.
        NetworkMain.Instance.BaseInfo_RequestUpdateGreetings(greetings, CbRequestUpdateGreetings);
    }

    private void CbRequestUpdateGreetings(int result, ByteArray Packet)
    {
        LobbyUIController.Inst.mLoading.hide();
        if (result != 0)
        {
            string name = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsg(name, true);
            return;
        }

        Message pakcet = new Message(Packet);
        string greeting;
        Nettention.Proud.Marshaler.Read(pakcet, out greeting);
        InfoMgr.PTR._kAccountInfo.sGreetings = greeting;
        _ipGreetings.value = greeting;
    }
}
