/*
 * Runs the chat side of the network client: a second NetClient carries chat to a separate chat
 * server and to a peer group, while the main game connection's stubs deliver the chat server
 * address, whisper replies and channel-select replies. OnWakeChat builds and attaches the chat
 * proxies and stubs, and Chat_Initialize binds the reply handlers. A NotifyChatServerInfo message
 * leads to TryConnectChattingServer, which either connects or logs on again over the existing
 * connection. Connecting needs both the server address and the logon callback: whichever of
 * SetupChattingLogonCompleteCallback and the server info comes last starts the connection.
 */
using UnityEngine;
using System;
using Nettention.Proud;

public partial class NetworkMain : MonoBehaviour
{
    /// <summary>
    /// Creates the chat proxies and stubs and attaches them to a new chat NetClient. It must run
    /// before the other methods here, which all use these fields without null checks.
    /// </summary>
    private void OnWakeChat()
    {
        m_ChatC2SProxy = new EpicChatC2S.Proxy();
        m_ChatS2CStub = new EpicChatS2C.Stub();
        m_ChatC2CProxy = new EpicChatC2C.Proxy();
        m_ChatC2CStub = new EpicChatC2C.Stub();

        m_NetChatClient = new NetClient();
        m_NetChatClient.AttachProxy(m_ChatC2SProxy);
        m_NetChatClient.AttachStub(m_ChatS2CStub);

        m_NetChatClient.AttachProxy(m_ChatC2CProxy);
        m_NetChatClient.AttachStub(m_ChatC2CStub);
    }

    /// <summary>
    /// Keeps the existing chat connection only when server info was stored before, the client is
    /// connected, and the address matches. The port is not compared, so a new port on the same
    /// address keeps the old connection.
    /// </summary>
    private void TryConnectChattingServer(System.Guid Protocol, NamedAddrPort ServerInfo)
    {
        bool bNeedNewConnection = true;
        
        if (m_ChatServerAddrPort != null &&
            m_NetChatClient.HasServerConnection() == true &&
            m_ChatServerAddrPort.addr == ServerInfo.addr)
        {
            bNeedNewConnection = false;
        }

        // The new address and protocol are stored before connecting because ConnectChatServer
        // reads them from these fields.
        m_ChatServerAddrPort = ServerInfo;
        m_ChatServerProtocol = Protocol;

        if (bNeedNewConnection)
        {
            // Drops any current session before connecting to the new server. ConnectChatServer
            // also replaces the client's connection handlers.
            m_NetChatClient.Disconnect();
            ConnectChatServer();
        }
        else
        {
            if (m_NetChatClient.HasServerConnection() == false)
            {
                ConnectChatServer();
                return;
            }
            
            // Same server and still connected: there is no reconnect, just a fresh logon with the
            // current nickname and m_TargetChannelNum, so a channel set by RequestChannelSelect
            // takes effect.
            Debug.Log("Already Has Connection Tring ReLogon!");
            m_ChatC2SProxy.RequestLogon(HostID.HostID_Server, RmiContext.FastEncryptedReliableSend,
                                InfoMgr.PTR.strNickName, m_TargetChannelNum);
        }
    }

    private void ConnectChatServer()
    {
        // Without a logon callback the connection is not started.
        // SetupChattingLogonCompleteCallback calls this method again once the callback is set and
        // an address is known.
        if(mCB_ChatLogonResult == null)
        {
            Debug.Log("ConnectChatServer() - Chatting LogonResult CallBack Not Setted!! - Return");
            return;
        }

        // Logon is sent only after the join succeeds. A failed join is ignored here, so no logon
        // result reaches the callback.
        m_NetChatClient.JoinServerCompleteHandler = (ErrorInfo info, ByteArray replyFromServer) =>
        {
            if (info.errorType == ErrorType.ErrorType_Ok)
            {
                m_ChatC2SProxy.RequestLogon(HostID.HostID_Server, RmiContext.FastEncryptedReliableSend,
                                InfoMgr.PTR.strNickName, m_TargetChannelNum);
            }
        };

        // Disconnection from the chat server is reported to the lobby UI only while the game mode
        // is OUT_GAME.
        m_NetChatClient.LeaveServerHandler = (ErrorInfo info) =>
        {
            GameMode gm = InfoMgr.PTR.gameMode;
            if (gm == GameMode.OUT_GAME)
                LobbyUIController.Inst.SmServerDisconnected();
        };

        // The group HostID from peer join and leave events is the destination ChatSend uses for
        // peer-to-peer messages.
        m_NetChatClient.P2PMemberJoinHandler = (HostID memberHostID, HostID groupHostID, int memberCount, ByteArray customField) =>
        {
            m_ChatP2PGroup = groupHostID;
        };

        m_NetChatClient.P2PMemberLeaveHandler = (HostID memberHostID, HostID groupHostID, int memberCount) =>
        {
            m_ChatP2PGroup = groupHostID;
        };


        Debug.Log("ConnectChatServer() - Inited Delegate Callbacks! - Next SetParams");
        NetConnectionParam cp = new NetConnectionParam();
        cp.enableAutoConnectionRecovery = true;
        
        Debug.Log("ConnectChatServer() - SetParams 1");
        cp.serverIP = m_ChatServerAddrPort.addr;

        Debug.Log("ConnectChatServer() - SetParams 2");
        cp.serverPort = m_ChatServerAddrPort.port;

        Debug.Log("ConnectChatServer() - SetParams 3");
        // The protocol GUID from the server info becomes the connection's protocol version.
        cp.protocolVersion = new Nettention.Proud.Guid(m_ChatServerProtocol);

        Debug.Log("ConnectChatServer() - SetParams 4");
        // Connect returning true only means the attempt started; the outcome arrives later in
        // JoinServerCompleteHandler. The final log line prints either way.
        if (m_NetChatClient.Connect(cp) == true)
        {
            Debug.Log("Try Connect To Chatting Server");
        }
        else
        {
            Debug.Log("Connect Chatting Server FAILED!");
        }
        Debug.Log("ConnectChatServer() - Connect Call Success");
    }

    /// <summary>
    /// Binds handlers on the chat stubs and on the main game stub. Each handler returns true to
    /// mark the message as handled.
    /// </summary>
    private void Chat_Initialize()
    {
        m_ChatS2CStub.ReplyLogon = new EpicChatS2C.Stub.ReplyLogonDelegate((HostID remote, RmiContext RMI, Int32 Result, Int32 ChannelNum, Int32 MinChannel, Int32 MaxChannel) =>
        {
            // Channel bounds are stored before the callback runs, so the callback can already read
            // them.
            m_MinChannel = MinChannel;
            m_MaxChannel = MaxChannel;

            if(mCB_ChatLogonResult!=null)
            {
                mCB_ChatLogonResult(Result, ChannelNum);
            }

            Debug.Log("Chatting Server Logon Result - " + (eSE_TYPE)Result + " Channel:" + ChannelNum);
            return true;
        });

        m_ChatS2CStub.NotifyWisper = new EpicChatS2C.Stub.NotifyWisperDelegate((HostID remote, RmiContext RMI, String Sender, String MyNick, String Message) =>
        {
            if (mCB_ChatWisper != null)
            {
                // Incoming whispers pass 0 as the result. They share the callback with
                // ReplyChatWisper, which passes the server's result and the own nickname as
                // sender.
                mCB_ChatWisper(0, Sender, MyNick, Message);
            }

            return true;
        });

        // NotifyGuidChat messages are accepted and discarded.
        m_ChatS2CStub.NotifyGuidChat = new EpicChatS2C.Stub.NotifyGuidChatDelegate((HostID remote, RmiContext RMI, String SenderNick, String Message) =>
        {
            return true;
        });

        m_ChatS2CStub.NotifySystemMessage = new EpicChatS2C.Stub.NotifySystemMessageDelegate((HostID remote, RmiContext RMI, String Message) =>
        {
            if (mCB_SystemMessage != null)
            {
                mCB_SystemMessage(Message);
            }

            return true;
        });

        m_S2CStub.NotifyChatServerInfo = new EpicHeroS2C.Stub.NotifyChatServerInfoDelegate((HostID remote, RmiContext RMI, ByteArray Packet) =>
        {
            ushort port;
            String addr;
            System.Guid Protocol;

            // Fields are read in a fixed order, port then address then protocol, and this must
            // match how the packet was written.
            Message pkt = new Message(Packet);
            pkt.Read(out port);
            pkt.Read(out addr);
            pkt.Read(out Protocol);

            NamedAddrPort ServerInfo = new NamedAddrPort();
            ServerInfo.port = port;
            ServerInfo.addr = addr;

            Debug.Log("Chat Server Info Recived ConnectTo:" + addr);

            TryConnectChattingServer(Protocol, ServerInfo);

            return true;
        });

        
        m_S2CStub.ReplyChatWisper = new EpicHeroS2C.Stub.ReplyChatWisperDelegate((HostID remote, RmiContext RMI, Int32 Result, String TargetNick, String Message) =>
        {
            if(mCB_ChatWisper!=null)
            {
                mCB_ChatWisper(Result, InfoMgr.PTR.strNickName, TargetNick, Message);
            }

            return true;
        });

        m_S2CStub.ReplyChannelSelect = new EpicHeroS2C.Stub.ReplyChannelSelectDelegate((HostID remote, RmiContext RMI, Int32 Result) =>
        {
            if (mCB_ChannelSelect != null)
            {
                mCB_ChannelSelect(Result);
                // The channel-select callback is one-shot. It is cleared after the first reply, so
                // a later reply with no new request reaches nobody.
                mCB_ChannelSelect = null;
            }

            Debug.Log("ReplyChannelSelect Result - " + (eSE_TYPE)Result );
            return true;
        });

        // Chat from peers in the group arrives here and is passed on with result 0.
        m_ChatC2CStub.NotifyChatMsg = new EpicChatC2C.Stub.NotifyChatMsgDelegate((HostID remote, RmiContext RMI, String SenderNick, String Message) =>
        {
            if(mCB_ChatRecive!=null)
            {
                mCB_ChatRecive(0, SenderNick, Message);
            }

            return true;
        });

        Debug.Log("NetworkMain :: Chat_Initialize");
    }

    public void SetupChattingLogonCompleteCallback(ReceiveEventObj _cb)
    {
        mCB_ChatLogonResult = _cb;

        // If server info came first, this starts the connection that ConnectChatServer skipped for
        // lack of a callback. Each call made with a known address calls ConnectChatServer again.
        if(m_ChatServerAddrPort!=null)
        {
            ConnectChatServer();
        }
    }
    //Receive Chatting Messages
    public void SetupChattingMessageCallback(ReceiveEventChatting _cb)
    {
        mCB_ChatRecive = _cb;
    }
    public void SetupWisperChattingCallback(ReceiveEventWisper _cb)
    {
        mCB_ChatWisper = _cb;
    }
    //Receive System Messages
    public void SetupSystemMessageCallback(ReceiveEventObjectOnly _cb)
    {
        mCB_SystemMessage = _cb;
    }

    public void ChatSend(String Sender, String Message)
    {
        // Each message goes both to the chat server and to the peer group, both sent unreliably,
        // so either copy may be lost.
        m_ChatC2SProxy.NotifyChatMsg(HostID.HostID_Server, RmiContext.UnreliableSend,
                            Sender, Message);

        m_ChatC2CProxy.NotifyChatMsg(m_ChatP2PGroup, RmiContext.UnreliableSend,
                            Sender, Message);
        
        Debug.Log("NetworkMain - ChatSend() Sender=" + Sender + " Message=" + Message);

    }

    public void ChatWisper(String Target, String Message)
    {
        // Whispers go over the main game connection, not the chat client, and the reply comes back
        // as ReplyChatWisper.
        m_C2SProxy.RequestWisper(HostID.HostID_Server, RmiContext.ReliableSend,
                            Target, Message);

        Debug.Log("NetworkMain - ChatWisper() Target=" + Target + " Message=" + Message);
    }

    public void RequestChannelSelect(Int32 ChannelNum, ReceiveEvent _cb)
    {
        // A second request before the reply replaces the callback, so only the latest caller is
        // told. The channel number is kept for later logons.
        mCB_ChannelSelect = _cb;
        m_TargetChannelNum = ChannelNum;

        m_C2SProxy.RequestChannelSelect(HostID.HostID_Server, RmiContext.ReliableSend,
                            ChannelNum );

        Debug.Log("NetworkMain - RequestChannelSelect() ChannelNum=" + ChannelNum);
    }

}
