/*
 * Drives the chat popup: it binds NGUI inputs, text lists, tabs and buttons once, then mirrors
 * ChatMgr's text buffers into five text lists. Opening the popup registers it with ChatMgr, so
 * each incoming line calls UpdateUI, which reloads every list, shows the current channel and
 * clears the inputs. When the whisper tab is on, sending takes the whisper path, with a receiver
 * from a leading "/name" or the last remembered one. Otherwise the text is filtered and sent as a
 * normal message. The channel field checks a typed number against ChatMgr's range before asking
 * the server to switch.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChattingPopup : BaseUI
{
	/// <summary>
	/// A message starting with this character names its whisper receiver, as in "/name text".
	/// </summary>
	private const char WHISPER_IDENTIFIER = '/';
	/// <summary>
	/// Inclusive bounds on a nickname parsed from the "/" prefix; a parsed name outside them is
	/// discarded.
	/// </summary>
	private const int MAX_NICK_LENGTH = 16;
	private const int MIN_NICK_LENGTH = 1;

    private string _sMyNickName = string.Empty;
    public string _sMsgSender = string.Empty;
    public string _sChatMessage = string.Empty;
    public string _sWhisperSender = string.Empty;
    /// <summary>
    /// Last whisper target; it is reused when a whisper is typed without a "/" prefix.
    /// </summary>
    private string _sWhisperReceiver = string.Empty;

	private UIInput _input;
	private UIInput _inputServer;

	private UITextList _totalTxtList;
	private UITextList _systemTxtList;
	private UITextList _commonTxtList;
	private UITextList _whisperTxtList;
	private UITextList _guildTxtList;
	
	private UIToggle _totalTab;
	private UIToggle _whisperTab;

    // 귓말기능
	private UILabel _lbWhisperReceiver;

    /// <summary>
    /// 채널 범위 보여줬는지 체크
    /// </summary>
    private bool _bShowServerRange = false;


	#region UIV3
	protected override void onCreate()
	{
        base.onCreate();

		// A non-null input means the lookups already ran, so a repeated onCreate does not bind the
		// handlers twice.
		if (_input != null)
		{
            return;
		}

        #region OLD_CODE
		// Paths are relative to obj; OnClickEvent dispatches on object names, which must match the
		// last segment of these paths.
		_input = Utils.GetGameObject(obj, "Input/Input").GetComponent<UIInput>();
		_inputServer = Utils.GetGameObject(obj, "SelectServer/InputServer").GetComponent<UIInput>();

        UIEventListener.Get(_inputServer.gameObject).onClick = OnClickEvent;

		_totalTxtList = Utils.GetGameObject(obj, "ChatList/Total").GetComponent<UITextList>();
		_systemTxtList = Utils.GetGameObject(obj, "ChatList/System").GetComponent<UITextList>();
		_commonTxtList = Utils.GetGameObject(obj, "ChatList/Server").GetComponent<UITextList>();
		_whisperTxtList = Utils.GetGameObject(obj, "ChatList/Whisper").GetComponent<UITextList>();
		_guildTxtList = Utils.GetGameObject(obj, "ChatList/Guild").GetComponent<UITextList>();

        _lbWhisperReceiver = Utils.GetGameObject(obj, "SelectFriend/lbFriend").GetComponent<UILabel>();
		
		_totalTab = Utils.GetGameObject(obj, "Tabs/tabTotal").GetComponent<UIToggle>();
		_whisperTab = Utils.GetGameObject(obj, "Tabs/tabWhisper").GetComponent<UIToggle>();

        // Every tab routes to OnClickTab, which only plays a sound.
        GameObject btn = Utils.GetGameObject(obj, "Tabs/tabTotal");
		UIEventListener.Get(btn).onClick = OnClickTab;

		btn = Utils.GetGameObject(obj, "Tabs/tabCommon");
		UIEventListener.Get(btn).onClick = OnClickTab;

		btn = Utils.GetGameObject(obj, "Tabs/tabSystem");
		UIEventListener.Get(btn).onClick = OnClickTab;

		btn = Utils.GetGameObject(obj, "Tabs/tabWhisper");
		UIEventListener.Get(btn).onClick = OnClickTab;

		btn = Utils.GetGameObject(obj, "Tabs/tabGuild");
		UIEventListener.Get(btn).onClick = OnClickTab;

		btn = Utils.GetGameObject(obj, "Base/spBgFade");
        UIEventListener.Get(btn).onClick = OnClickEvent;	

        btn = Utils.GetGameObject(obj, "SelectServer/btnSelectServer");
        UIEventListener.Get(btn).onClick = OnClickEvent;

        // 친구 선택
		btn = Utils.GetGameObject(obj, "SelectFriend/btnSelectFriend");
        UIEventListener.Get(btn).onClick = OnClickEvent;

        btn = Utils.GetGameObject(obj, "btnSendMsg");
        UIEventListener.Get(btn).onClick = OnClickEvent;
        #endregion

    }

    /// <summary>
    /// Show
    /// </summary>
	public override void show()
    {
		base.show();

        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

        // Refreshes the channel bounds before the user can open the range hint or request a
        // switch.
        ChatMgr.PTR.SetChannelRange();

		// The total tab is selected before UpdateUI, so the popup opens on the combined log.
		_totalTab.value = true;
		InitChat();
		UpdateUI();
    }

    /// <summary>
    /// Hide
    /// </summary>
	public override void hide()
    {
		base.hide();
		
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
		
        // Resetting the flag lets the range hint appear again the next time the popup is open.
        _bShowServerRange = false;

        // Closing counts as reading all whispers, so the counter is zeroed and the alarm icons are
        // updated.
        ChatMgr.PTR._iNewMessegeCnt = 0;
        ChatMgr.PTR.UpdateAlarmIcon();
    }

    /// <summary>
    /// UI 업데이트
    /// </summary>
    public void UpdateUI()
    {
        // ChatMgr calls this for each stored line; because InputClear follows, any half-typed text
        // is wiped whenever a message arrives.
        LoadChat();
        PrintCurrentChannel(ChatMgr.PTR._iChatChannelNum);
        InputClear();
    }

	public void InitChat()
	{
        // If any popup is already registered, even this one, the method returns and the nickname
        // copy is skipped as well.
        ChattingPopup curPopup = ChatMgr.PTR._pChattingPopup;
		if (curPopup != null)
		{
			return;
		}
		
        ChatMgr.PTR._pChattingPopup = this;

        _sMyNickName = ChatMgr.PTR._sMyNickName;
	}

    /// <summary>
    /// 로컬에 저장된 채팅 메세지들을 불러옴
    /// </summary>
	public void LoadChat()
	{
		// Each list is cleared and then given its whole buffer as one entry, so the display is
		// rebuilt from ChatMgr rather than appended to.
		_totalTxtList.Clear();
		_systemTxtList.Clear();
		_commonTxtList.Clear();
		_whisperTxtList.Clear();
		_guildTxtList.Clear();

        _totalTxtList.Add(ChatMgr.PTR._totalTxt);
        _systemTxtList.Add(ChatMgr.PTR._systemTxt);
        _commonTxtList.Add(ChatMgr.PTR._commonTxt);
        _whisperTxtList.Add(ChatMgr.PTR._whisperTxt);
        _guildTxtList.Add(ChatMgr.PTR._guildTxt);
	}

    /// <summary>
    ///  입력된 메세지 보내기(귓말, 일반 메세지 구분안함)
    /// </summary>
    private void SendMsg()
    {
        // Empty input is ignored; this also keeps ParseToNickNameAndMessage from indexing an empty
        // string.
        if (string.IsNullOrEmpty(_input.value) == true)
        {
            return;
        }

        // With the whisper tab on, the text is handled as a whisper and never falls through to a
        // normal send.
        if (CheckWisper())
        {
            return;
        }

		string replacedMsg;
		// The filtered text, not the raw input, is what gets sent and stored.
		StringMgr.PTR.CheckFilteringText(_input.value, out replacedMsg);
        NetworkMain.Instance.ChatSend(_sMyNickName, replacedMsg);
        _sChatMessage = replacedMsg;
    }

    /// <summary>
    /// 버튼이벤트
    /// </summary>
    /// <param name="go"></param>
    private void OnClickEvent(GameObject go)
    {
		// Dispatch goes by the clicked object's name, so renaming one of these children in the
		// prefab disables its button.
		switch (go.name)
		{
		case "spBgFade":
			hide();
			break;
		case "InputServer":
            ShowChatChannelRange();
			break;
		case "btnSelectServer":
            RequestChangeChannel();
			break;
        case "btnSelectFriend":
			LobbyUIController.Inst.ShowFriendsPopup();
			// Hides this popup's object while the friends popup is shown.
			ObjectUtils.SetActive(obj, false);
            break;
		case "btnSendMsg":
            SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
			SendMsg();
			break;
		}
	}
	
	private void OnClickTab(GameObject go)
	{
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
	}

    /// <summary>
    /// 메세지 출력
    /// </summary>
	public void PrintChatMsg()
	{
        // InputClear sets _sChatMessage to an empty string, not null, so this check passes after a
        // clear.
        if (_sChatMessage == null)
            return;

        SetTotalMsg(ChatMgr.PTR._totalTxt);
        SetCommonMsg(ChatMgr.PTR._commonTxt);
        SetSystemMsg(ChatMgr.PTR._systemTxt);
        SetWhisperMsg(ChatMgr.PTR._whisperTxt);
        SetGuildMsg(ChatMgr.PTR._guildTxt);

        InputClear();
  	}

    private void SetTotalMsg(string msg)
    {
        _totalTxtList.Clear();
        _totalTxtList.Add(msg);
    }

    private void SetSystemMsg(string msg)
    {
        _systemTxtList.Clear();
        _systemTxtList.Add(msg);
    }

    private void SetCommonMsg(string msg)
    {
        _commonTxtList.Clear();
        _commonTxtList.Add(msg);
    }

    private void SetWhisperMsg(string msg)
    {
        _whisperTxtList.Clear();
        _whisperTxtList.Add(msg);
    }

    private void SetGuildMsg(string txt)
    {
    }

	/// <summary>
	/// Resets both inputs and sets the receiver label back to the localized placeholder;
	/// _sWhisperReceiver is kept, so the next unprefixed whisper goes to the same player.
	/// </summary>
	private void InputClear()
	{
		_input.value = string.Empty;

        _sMsgSender = string.Empty;
        _sChatMessage = string.Empty;

		_inputServer.value = string.Empty;

        _lbWhisperReceiver.text = Localize.Get("txt_nickname");
    }

    /// <summary>
    /// 귓말인지 체크
    /// </summary>
    /// <returns></returns>
    private bool CheckWisper()
    {
        // Whisper mode depends only on the tab state, not on the "/" prefix.
        if (_whisperTab.value == false)
        {
            return false;
        }

        SendRequestWisper(_input.value);
        return true;
    }

    /// <summary>
    /// 귓말요청
    /// </summary>
    /// <param name="msg"></param>
    private void SendRequestWisper(string msg)
    {
        string NickName = _sMyNickName;

        string nick = string.Empty;
        string message = string.Empty;

        // Example: "/bob hi" gives nick "bob" and message " hi". Plain "hi" gives an empty nick
        // and message "hi", so the remembered receiver is used.
        ParseToNickNameAndMessage(msg, out nick, out message);

        if (nick != string.Empty)
        {
            _sWhisperReceiver = nick;
        }
        else
        {
            nick = _sWhisperReceiver;
        }

        // With no receiver from the prefix or from memory, only the label is reset and nothing is
        // sent.
        if (nick == null || 0 >= nick.Length)
        {
            string strMsg = Localize.Get("txt_nickname");
            _lbWhisperReceiver.text = string.Format(strMsg);

            return;
        }

        // "/bob" with no text still stores bob as the receiver above but sends nothing.
        if (message == null || 0 >= message.Length)
        {
            return;
        }

        _lbWhisperReceiver.text = string.Format(nick);

        NetworkMain.Instance.ChatWisper(nick, message);
    }

    /// <summary>
    /// 입력문자에 '/' 가 붙은지 체크하여 '/' 가 붙었다면 문자를 잘라 내게끔 하는 메소드
    /// </summary>
    /// <param name="originMsg"></param>
    /// <param name="NickName"></param>
    /// <param name="Message"></param>
    private void ParseToNickNameAndMessage(string originMsg, out string NickName, out string Message)
    {
        NickName = string.Empty;
        Message = string.Empty;

        if (originMsg[0] != WHISPER_IDENTIFIER)
        {
            Message = originMsg;
            return;
        }

        // Strips the "/", then collects characters up to the first space or NUL as the nickname.
        string msg = originMsg.Remove(0, 1);

        for (int i = 0; i < msg.Length; i++)
        {
            var c = msg[i];

            if (c == ' ' || c == '\0')
            {
                // Message keeps the separator, so it starts with that space; with no separator,
                // Message stays empty.
                Message = msg.Remove(0, i);
                break;
            }

            NickName += c;
        }

        int MaxLen = MAX_NICK_LENGTH;
        int MinLen = MIN_NICK_LENGTH;

        // "/ hi" yields length 0, and a 17-character name exceeds 16; both clear NickName, so the
        // caller falls back to the remembered receiver while still using Message.
        if (MinLen > NickName.Length)
        {
            Debug.LogWarning("귓말요청의 닉네임의 길이가 너무 짧음!!");
            NickName = string.Empty;
        }
        else if (MaxLen < NickName.Length)
        {
            Debug.LogWarning("귓말요청의 닉네임의 길이가 너무 길다!!");
            NickName = string.Empty;
        }
    }

    /// <summary>
    /// 서버 목록 텍스트 출력
    /// </summary>
    private void ShowChatChannelRange()
    {
        // The range hint is shown at most once per popup opening; hide resets the flag.
        if (_bShowServerRange)
        {
            return;
        }

        int minSelectableServer = ChatMgr.PTR._iChannelMin;
        int maxSelectableServer = ChatMgr.PTR._iChannelMax;

        string msg = Localize.Get("msg_selectable_server_range");
        msg = string.Format("{0} : {1} ~ {2}", msg, minSelectableServer, maxSelectableServer);
        LobbyUIController.Inst.showMsgWithBtn(msg, null);

        _bShowServerRange = true;
    }

    /// <summary>
    /// 채널선택 버튼 클릭
    /// </summary>
    private void RequestChangeChannel()
    {
        string nextChannel = _inputServer.value;

        if (string.IsNullOrEmpty(nextChannel))
        {
            string msg = Localize.Get("msg_request_select_server");
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            return;
        }

        char c;
        for (int i = 0; i < nextChannel.Length; ++i)
        {
            c = nextChannel[i];
            // Characters rejected here are ASCII a–z, A–Z and '가' through U+D7AF. Everything else
            // is passed on to int.TryParse.
            if (('a' <= c && c <= 'z') || ('A' <= c && c <= 'Z') || ('가' <= c && c <= '\uD7AF'))
            {
                string msg = Localize.Get("msg_request_only_input_number");
                LobbyUIController.Inst.showMsgWithBtn(msg, null);
                _inputServer.value = string.Empty;
                return;
            }
        }

        int uInChannel;
        // int.TryParse also rejects what the character scan lets through, such as symbols or
        // digits too large for an int.
        if (!int.TryParse(_inputServer.value, out uInChannel))
        {
            string msg = Localize.Get("msg_request_only_input_number");
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            _inputServer.value = string.Empty;
            return;
        }
        int maxSelectableServer = ChatMgr.PTR._iChannelMax;
        int minSelectableServer = ChatMgr.PTR._iChannelMin;

        // Bounds are inclusive: with a range of 1 to 10, input 10 is accepted and 11 shows the
        // range message.
        if (uInChannel < minSelectableServer || uInChannel > maxSelectableServer)
        {
            string msg = Localize.Get("msg_selectable_server_range");
            msg = string.Format("{0} : {1} ~ {2}", msg, minSelectableServer, maxSelectableServer);
            LobbyUIController.Inst.showMsgWithBtn(msg, null);
            _inputServer.value = string.Empty;
            return;
        }

        // Writes back the parsed form, so input such as "007" is shown as 7 while the request is
        // pending.
        _inputServer.value = string.Format("{0}", uInChannel);
        NetworkMain.Instance.RequestChannelSelect(uInChannel, new NetworkMain.ReceiveEvent(_CbResultChangeChannel));
    }

    // 채팅서버 이동 콜백
    private void _CbResultChangeChannel(int result)
    {
        Networks.Log("_CbResultChangeChannel result : " + result);
		
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string errorMsg = Localize.Get("" + (eSE_TYPE)result);
            LobbyUIController.Inst.showMsgWithBtn(errorMsg, null);
            return;
        }
		
        // On success the inputs are cleared, which also empties the channel field until the next
        // UpdateUI writes the channel again.
        InputClear();
    }

    public void PrintCurrentChannel(int channel)
    {
        // Returns early when the field has not been bound yet.
        if (_inputServer == null)
            return;

        _inputServer.value = string.Format("{0:0}", channel);
        _inputServer.label.color = new Color32(0x39, 0x42, 0x4E, 255);
    }

    /// <summary>
    /// 아이템팝업에서 친구목록 팝업으로 넘어가 친구를 선택하면 호출되는 메소드
    /// </summary>
    /// <param name="nick">선택한 친구닉네임</param>
    public void SetWisper(string nick)
    {
        if (string.IsNullOrEmpty(nick))
        {
            return;
        }

        // The nickname becomes the receiver for whispers typed without a "/" prefix, and the
        // whisper tab is turned on so the next send takes the whisper path.
        _sWhisperReceiver = nick;

        _lbWhisperReceiver.text = string.Format(nick);
        _whisperTab.value = true;
        _totalTab.value = false;
    }
	#endregion
}
