/*
 * Keeps one persistent chat manager that receives chat-server events and stores the chat history
 * as text buffers. Init registers four callbacks with NetworkMain once per run. Each callback
 * formats an incoming login, common, whisper or system line with NGUI color tags and appends it to
 * the total buffer plus one per-kind buffer. When a ChattingPopup has registered itself in
 * _pChattingPopup, each stored line calls its UpdateUI, which re-reads these buffers. Whispers
 * from other players also raise an unread counter that drives two alarm icons, and the popup
 * resets that counter when it closes.
 */
using UnityEngine;

public sealed class ChatMgr : MonoBehaviour
{
	#region property
	private static ChatMgr _Mgr = null;
	private static GameObject _go = null;
	/// <summary>
	/// Creates a GameObject holding the manager on first access and marks it DontDestroyOnLoad, so
	/// buffers and callbacks survive scene loads; later accesses return the same instance.
	/// </summary>
	public  static ChatMgr PTR
	{
		get
		{
			if (null == _Mgr)
			{
				_go = new GameObject ();
				_go.AddComponent<ChatMgr> ();
				_go.name = "ChatMgr";
				_Mgr = _go.GetComponent<ChatMgr> ();
				DontDestroyOnLoad (_Mgr);
			}
			
			return _Mgr;
		}
	}
	#endregion property
	
	/// <summary>
	/// Static, so Init registers callbacks at most once per process even if it is called from
	/// several places.
	/// </summary>
	public static bool _isInit = false;

	/// <summary>
	/// Set by ChattingPopup.InitChat; while it is non-null, each stored line refreshes that popup.
	/// </summary>
	public ChattingPopup _pChattingPopup = null;

    public string _sMyNickName;
    public string _sMsgSender;
    public string _sChatMessage;
    public string _sWisperNickName;
	
	/// <summary>
	/// Accumulated chat logs with one message per line, joined by newlines; _totalTxt gets every
	/// kind of message, the others only their own kind.
	/// </summary>
	public string _totalTxt = string.Empty;
	public string _systemTxt = string.Empty;
	public string _commonTxt = string.Empty;
	public string _whisperTxt = string.Empty;
	public string _guildTxt = string.Empty;
	
	public int  _iChatChannelNum;
    public int  _iChannelMin;
    public int  _iChannelMax;
    /// <summary>
    /// Unread whisper count from other players; UpdateAlarmIcon shows it, and ChattingPopup.hide
    /// resets it to 0.
    /// </summary>
    public int 	_iNewMessegeCnt = 0;

	public GameObject _goNewAlarmIcon1 = null;
	public GameObject _goNewAlarmIcon2 = null;

    public void Init()
	{
		if (_isInit == true)
		{
			return;
		}

		_isInit = true;
        // The nickname is captured only here; whisper senders are later compared with it to tell
        // the player's own messages apart.
        _sMyNickName = InfoMgr.PTR.strNickName;

        NetworkMain.Instance.SetupChattingLogonCompleteCallback(new NetworkMain.ReceiveEventObj(_CbLogonChat));
        NetworkMain.Instance.SetupChattingMessageCallback(new NetworkMain.ReceiveEventChatting(_CbReceiveChatMsg));
        NetworkMain.Instance.SetupWisperChattingCallback(new NetworkMain.ReceiveEventWisper(_CbReceiveWhisperMsg));
        NetworkMain.Instance.SetupSystemMessageCallback(new NetworkMain.ReceiveEventObjectOnly(_CbReceiveSystemMsg));
	}
	
	public void Clear()
	{
		_totalTxt = string.Empty;
		_commonTxt = string.Empty;
		_systemTxt = string.Empty;
		_whisperTxt = string.Empty;
	}

    /// <summary>
    /// 채팅 서버 로그인 콜백
    /// </summary>
    /// <param name="result">결과</param>
    /// <param name="ChannelNum">채널</param>
    private void _CbLogonChat(int result, object ChannelNum)
    {
        Networks.Log("_CbLogonChat result : " + result);

        // On failure the stored message is the localized searching text; on success the server's
        // channel number fills {0} of the entered text, so channel 3 gives that text with 3 in
        // place of {0}.
        if (result != (int)eSE_TYPE.eSE_OK)
        {
            _sChatMessage = Localize.Get("msg_searching_chatting_server");
        }
        else
        {
            string sChannelMessage = Localize.Get("msg_entered_chatting_server");
            _iChatChannelNum = (int)ChannelNum;
            _sChatMessage = string.Format(sChannelMessage, _iChatChannelNum);
        }

		string prefix = Localize.Get( "btn_system" );
		string text = string.Format("[FFFF00]［{0}］ {1}[-]", prefix, _sChatMessage);

		// An empty buffer takes _sChatMessage as it is; a non-empty one gets the tagged text
		// appended on a new line.
		if (_totalTxt.Length <= 0)
		{
			_totalTxt = _sChatMessage;
		}
		else
		{
			_totalTxt = string.Format("{0}\n{1}", _totalTxt, text);
		}

		if (_systemTxt.Length <= 0)
		{
			_systemTxt = _sChatMessage;
		}
		else
		{
			_systemTxt = string.Format("{0}\n{1}", _systemTxt, text);
		}

		// Only a popup registered through InitChat is refreshed; without one the text keeps
		// accumulating until a popup loads it.
		if (_pChattingPopup != null)
		{
			_pChattingPopup.UpdateUI();
		}
    }

    /// <summary>
    /// 세팅 채팅 콜백
    /// </summary>
    /// <param name="result">결과</param>
    private void _CbReceiveChatMsg(int result, string sender, string message)
    {
        Networks.Log("_CbSetupChat result : " + result);

        // The lobby loading indicator is hidden before the result check, so it closes on both
        // success and error.
        LobbyUIController.Inst.mLoading.hide();

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            // The localization key is the enum member name of the result code; on error nothing is
            // appended to any buffer.
            string errorMsg = Localize.Get("" + (eSE_TYPE)result);
            LobbyUIController.Inst.showMsgWithBtn(errorMsg, null);
            return;
        }

        _sMsgSender = sender;
		_sChatMessage = message;

		string prefix = Localize.Get( "btn_common" );
		// Builds "[prefix] sender : message" with NGUI color tags, where [-] closes each color
		// span.
		string text = string.Format("[FF0066]［{0}］ {1}[-] [A3B0BF]: {2}[-]", prefix, sender, message);

		if (_totalTxt.Length <= 0)
		{
			_totalTxt = text;
		}
		else
		{
			_totalTxt = string.Format("{0}\n{1}", _totalTxt, text);
		}

		if (_commonTxt.Length <= 0)
		{
			_commonTxt = text;
		}
		else
		{
			_commonTxt = string.Format("{0}\n{1}", _commonTxt, text);
		}
		
		if (_pChattingPopup != null)
		{
			_pChattingPopup.UpdateUI();
		}
    }

    /// <summary>
    /// 세팅 귓말 콜백
    /// </summary>
    /// <param name="result">결과</param>
    /// <param name="sender">보낸사람</param>
    /// <param name="receive">받는사람</param>
    /// <param name="message">메세지</param>
    private void _CbReceiveWhisperMsg(int result, string sender, string receive, string message)
    {
        Networks.Log("_CbSetupChat result : " + result);

        LobbyUIController.Inst.mLoading.hide();

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string errorMsg = Localize.Get("" + (eSE_TYPE)result);
            LobbyUIController.Inst.showMsgWithBtn(errorMsg, null);
            return;
        }

        // Only whispers from someone else count as unread; the player's own whisper is stored but
        // not counted.
        if (sender != _sMyNickName)
        {
			_iNewMessegeCnt++;
			UpdateAlarmIcon();
        }

		_sWisperNickName = sender;
        _sMsgSender = sender;
        _sChatMessage = message;

		string prefix = Localize.Get( "btn_whisper" );
		string text = string.Format("[32cd32]［{0}］ {1}[-] [A3B0BF]: {2}[-]", prefix, sender, message);

		if (_totalTxt.Length <= 0)
		{
			_totalTxt = text;
		}
		else
		{
			_totalTxt = string.Format("{0}\n{1}", _totalTxt, text);
		}

		if (_whisperTxt.Length <= 0)
		{
			_whisperTxt = text;
		}
		else
		{
			_whisperTxt = string.Format("{0}\n{1}", _whisperTxt, text);
		}
		
		if (_pChattingPopup != null)
		{
			_pChattingPopup.UpdateUI();
		}
    }

    /// <summary>
    /// 세팅 시스템 콜백
    /// </summary>
    /// <param name="packet"></param>
    private void _CbReceiveSystemMsg(object packet)
    {
        Networks.Log("_CbReceiveSystemMsg result CallBack");

        LobbyUIController.Inst.mLoading.hide();

		// The packet must be a string; any other object makes this cast throw
		// InvalidCastException.
		string message = (string)packet;

		string prefix = Localize.Get( "btn_system" );
		message = string.Format("[FFFF00]［{0}］ {1}[-]", prefix, message);

		if (_totalTxt.Length <= 0)
		{
			_totalTxt = message;
		}
		else
		{
			_totalTxt = string.Format("{0}\n{1}", _totalTxt, message);
		}

		if (_systemTxt.Length <= 0)
		{
			_systemTxt = message;
		}
		else
		{
			_systemTxt = string.Format("{0}\n{1}", _systemTxt, message);
		}
		
		if (_pChattingPopup != null)
		{
			_pChattingPopup.UpdateUI();
		}
    }

    /// <summary>
    /// Copies the selectable channel bounds from NetworkMain; ChattingPopup.show calls this before
    /// the range hint or a channel request can use them.
    /// </summary>
    public void SetChannelRange()
    {
        _iChannelMin = NetworkMain.Instance.m_MinChannel;
        _iChannelMax = NetworkMain.Instance.m_MaxChannel;
    }

    /// <summary>
    /// Each icon is optional and handled on its own; the count goes to OperatorController only when
    /// the first icon exists, with 0 sent when nothing is unread.
    /// </summary>
    public void UpdateAlarmIcon()
    {
        if (_goNewAlarmIcon1 != null)
        {
            if (_iNewMessegeCnt > 0)
            {
                ObjectUtils.SetActive(_goNewAlarmIcon1, true);
                OperatorController.Inst.EventChat(_iNewMessegeCnt);
            }
            else
            {
                ObjectUtils.SetActive(_goNewAlarmIcon1, false);
                OperatorController.Inst.EventChat(0);
            }
        }

		if (_goNewAlarmIcon2 != null)
		{
			if (_iNewMessegeCnt > 0)
			{
				ObjectUtils.SetActive(_goNewAlarmIcon2, true);
			}
			else
			{
				ObjectUtils.SetActive(_goNewAlarmIcon2, false);
			}
		}
    }
}
