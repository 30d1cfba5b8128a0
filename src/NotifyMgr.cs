/*
 * Receives server notifications and turns them into client state and UI: system messages, world
 * boss and PvP open flags, the login event record, farm completion, and server-wide kick and
 * notice broadcasts. A single instance is reached through PTR, which creates it on first use and
 * keeps it across scene loads. The open flags and login event data are stored here for other code
 * to read through the getters and public fields. UI reactions go to LobbyUIController.Inst when
 * out of game, or to PlayMode.mUi when in game.
 */
using UnityEngine;
using Nettention.Proud;

public class NotifyMgr : MonoBehaviour
{
    private static NotifyMgr Inst = null;
    /// <summary>
    /// Creates a GameObject carrying this component on first access. After Clear resets Inst, the
    /// next access builds a fresh instance.
    /// </summary>
    public static NotifyMgr PTR
    {
        get
        {
            if (null == Inst)
            {
                GameObject bb = new GameObject { name = string.Format("NotifyMgr") };
                Inst = bb.AddComponent<NotifyMgr>();
                GameObject.DontDestroyOnLoad(Inst);
            }
            return Inst;

        }
    }

    private bool _isInit = false;
    [SerializeField] private bool _bIsWorldBossOpen = false;
    [SerializeField] private bool _bIsPvpOpen = false;
    public bool bIsOpenedLoginEventPanel = true;
    public I3 _loginEventData = null;

    /// <summary>
    /// Nulls the static reference before destroying the object, so PTR creates a new instance
    /// instead of returning the destroyed one.
    /// </summary>
    public void Clear()
    {
        if (Inst != null)
            Inst = null;
        Destroy(gameObject);
    }

    #region SERVER_NOTIFI
    // 공지 메세지 전달 (ex. 업데이트 알림 등)
    public void _CbReceiveSystemMsg(int result)
    {
        Networks.Log("_CbReceiveSystemMsg result : " + result);

        // Codes 100 and 101 each show their own localized message, and its button resets and
        // returns to the lobby. Any other code is only logged.
        if (result == 100)
        {
            string sysMsg = Localize.Get("msg_login_already_connected_account");
            LobbyUIController.Inst.showMsgWithBtn(sysMsg, LobbyUIController.Inst.InitAndGotoLobby);
        }
        else if (result == 101)
        {
            string sysMsg = Localize.Get("msg_login_duplication_new_connect");
            LobbyUIController.Inst.showMsgWithBtn(sysMsg, LobbyUIController.Inst.InitAndGotoLobby);
        }
    }

    // 월드보스 이벤트 공지, 월드보스 이벤트 상태체킹
    public void _CbReceiveWorldBossEventOpenMsg(object Packet)
    {
        Networks.Log("_CbReceiveWorldBossEventOpenMsg result : " + Packet);

        // The flag is stored before the lobby check, so GetIsWorldBossOpen reflects the latest
        // notice even when no lobby UI exists.
        _bIsWorldBossOpen = (bool)Packet;

        if (LobbyUIController.Inst == null)
        {
            return;
        }

        UIKey worldbossKey = LobbyUIController.Inst.topKey;

        // The player is prompted only for a close notice while the world boss screen is on top.
        // The button hides the world boss lobby panel, then moves to Home and hides the back
        // stack.
        if (_bIsWorldBossOpen == false && worldbossKey == UIKey.Worldboss)
        {
            string sysMsg = Localize.Get("msg_cant_enter");
            string sysMsg2 = Localize.Get("msg_return_to_lobby");
            sysMsg = string.Format("{0}\n{1}", sysMsg, sysMsg2);

            LobbyUIController.Inst.showMsgWithBtn(sysMsg, () => {
                var uiRootWbPersonal = LobbyUIController.Inst.GetUIRootWbPersonal();
                var lobbyPanel = uiRootWbPersonal.GetWorldBossLobby();
                lobbyPanel.hide();

                LobbyUIController.Inst.setUI(UIKey.Home, StackOption.HideBackStack);
            });
           
        }
    }

    public bool GetIsWorldBossOpen()
    {
        return _bIsWorldBossOpen;
    }
    // PvP 이벤트 공지, PvP 이벤트 상태체킹
    public void _CbReceivePvpEventOpenMsg(object Packet)
    {
        Networks.Log("_CbReceivePvpEventOpenMsg result : " + Packet);

        // Stored before the lobby check, as with the world boss flag. A close notice prompts only
        // when the PvP screen is on top.
        _bIsPvpOpen = (bool)Packet;

        if (LobbyUIController.Inst == null)
        {
            return;
        }

        UIKey pvpKey = LobbyUIController.Inst.topKey;

        if (_bIsPvpOpen == false && pvpKey == UIKey.pvpNew)
        {
            string sysMsg = Localize.Get("msg_cant_enter");
            string sysMsg2 = Localize.Get("msg_return_to_lobby");
            sysMsg = string.Format("{0}\n{1}", sysMsg, sysMsg2);

            LobbyUIController.Inst.showMsgWithBtn(sysMsg, () => {
                LobbyUIController.Inst.setUI(UIKey.Home, StackOption.HideBackStack);
            });
        }
    }

    public bool GetIsPvpOpen()
    {
        return _bIsPvpOpen;
    }
    #endregion //SERVER_NOTIFI

    /// <summary>
    /// 로그인기념 이벤트 상자 여부 확인후 정보를 등록한다.
    /// </summary>
    public void CbLoginEvent(int result, ByteArray packet)
    {
        // A nonzero result is turned into its eSE_TYPE name, localized and logged, and no event
        // data is stored.
        if (result != 0)
        {
            string msg = Localize.Get(((eSE_TYPE)result).ToString());
            Debug.Log(msg);

            return;
        }

        var msg2 = new Message(packet);
        short iMonth;
        byte iDay;
        byte contentID;

        // Fields are read as month (short), day (byte), then content ID (byte). The reads must
        // match the order the sender wrote them, or later values shift.
        Marshaler.Read(msg2, out iMonth);
        Marshaler.Read(msg2, out iDay);
        Marshaler.Read(msg2, out contentID);

        Debug.Log(iMonth + "/" + iDay + "/" + contentID);

        _loginEventData = new I3(iMonth, iDay, (int)contentID);
        // Marks the login event panel as not yet opened, so the stored data is waiting to be
        // shown.
        bIsOpenedLoginEventPanel = false;
    }

    

    public delegate void SiwtchFarmAlram(bool isActive);
    public SiwtchFarmAlram _cbFarmAlram;
    public bool _bIsComplateFarm = false;

    public void CbComplateFarm()
    {
        // The flag is set before the callback, so code that registers _cbFarmAlram later can still
        // read that a farm completed.
        _bIsComplateFarm = true;

        if (_cbFarmAlram != null)
            _cbFarmAlram(true);
    }
    public void CbSetupAllClientKickCallback(int result, object packet)
    {
        // Out of game the lobby UI shows the message, otherwise the in-game UI does. If the chosen
        // UI is null, nothing is shown.
        if (InfoMgr.PTR.gameMode == GameMode.OUT_GAME)
        {
            if (LobbyUIController.Inst != null)
            {
                if (result != 0)
                {
                    string msg = Localize.Get(((eSE_TYPE)result).ToString());
                    LobbyUIController.Inst.showMsgWithBtn(msg, null);
                    return;
                }

                // On success the game is paused and the server text is shown with a button that
                // quits the application. An error result only shows the localized error and does
                // not quit.
                Utils.Pause(true);
                string sysMsg = (string)packet;

                LobbyUIController.Inst.showMsgWithBtn(sysMsg, () => { Application.Quit(); }); 
            }
        }
        else
        {
            if (PlayMode.mUi != null)
            {
                if (result != 0)
                {
                    string msg = Localize.Get(((eSE_TYPE)result).ToString());
                    PlayMode.mUi.MsgBox.showWithButton(msg, null);
                    return;
                }

                Utils.Pause(true);
                string sysMsg = (string)packet;

                PlayMode.mUi.MsgBox.showWithButton(sysMsg, () => { Application.Quit(); }); 
            }
        }
    }

    public void CbSetupAllClientNotifyCallback(int result, object packet)
    {
        // Uses the same routing and error handling as the kick callback, but a successful notice
        // opens the notice panel without pausing or quitting.
        if (InfoMgr.PTR.gameMode == GameMode.OUT_GAME)
        {
            if (LobbyUIController.Inst != null)
            {
                if (result != 0)
                {
                    string msg = Localize.Get(((eSE_TYPE)result).ToString());
                    LobbyUIController.Inst.showMsgWithBtn(msg, null);
                    return;
                }
                string sysMsg = (string)packet;

                LobbyUIController.Inst.ShowNoticeMessagePanel(sysMsg);
            }
        }
        else
        {
            if (PlayMode.mUi != null)
            {
                if (result != 0)
                {
                    string msg = Localize.Get(((eSE_TYPE)result).ToString());
                    PlayMode.mUi.MsgBox.showWithButton(msg, null);
                    return;
                }
                string sysMsg = (string)packet;

                PlayMode.mUi.ShowNoticeMessagePanel(sysMsg);
            }
        }
    }
}
