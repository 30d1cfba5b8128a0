/*
 * Sends the client's item, PvP, world boss, shop and skill requests to the server through ProudNet
 * and hands each reply back to the caller. Most public request methods store a caller-supplied
 * callback in a field kept for that message, then send the matching request reliably to the server
 * through m_C2SProxy. The *_Initialize methods assign lambdas on m_S2CStub for the replies. When a
 * reply arrives, its lambda passes the result code and payload to the stored callback and then
 * clears the field, so each reply callback fires at most once. Each message kind has only one
 * field, so only one request of a kind can wait for its reply at a time, and sending it again
 * before the reply replaces the earlier callback. The PvP-open and world-boss-open notifications
 * work differently: separate methods register their callbacks, and those callbacks stay in place
 * across messages.
 */
using System.Collections.Generic;
using UnityEngine;
using Nettention.Proud;
using System.Timers;


public partial class NetworkMain : MonoBehaviour
{

    #region Item - Process
    /// <summary>
    /// Assigns the item reply handlers on m_S2CStub. It must have run before an Item_Request* reply
    /// arrives, because only these lambdas forward a reply to the stored mCB_Item_* callback. Each
    /// `=` replaces whatever handler the stub member held before, so calling this twice still
    /// leaves one handler per reply.
    /// </summary>
    private void Item_Initialize()
    {
        // Reply to Item_RequestItemNew. The ItemInfo is passed on whatever _result says, because
        // this lambda does not check the result code, so the callback has to look at _result
        // before it relies on NewItem.
        this.m_S2CStub.ReplyItemNew = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            int _result, ItemInfo NewItem) =>
        {
            // A reply that finds no stored callback is dropped without a log line, for example a
            // second reply that arrives after the field was already cleared.
            if (this.mCB_Item_ItemNew != null)
            {
                // The (int) cast has no effect, since _result is already declared int; the same
                // holds for every cast of this kind below.
                this.mCB_Item_ItemNew((int)_result, NewItem);
                // The field is cleared only after the callback returns. A callback that calls
                // Item_RequestItemNew again from inside itself stores its new callback first, and
                // this line then wipes that new callback, so the later reply is dropped.
                mCB_Item_ItemNew = null;
            }

            // True is returned whether or not a callback was waiting, so from the stub's side
            // every reply counts as handled.
            return true;
        };

        // The item list arrives already decoded as a List<ItemInfo>. The compound, decomposition,
        // sell and level-up replies below instead pass a raw ByteArray, which the callback has to
        // parse itself.
        this.m_S2CStub.ReplyItemInformation = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            int _result, List<ItemInfo> vecItems) =>
        {
            if (this.mCB_Item_ItemInfomation != null)
            {
                this.mCB_Item_ItemInfomation((int)_result, vecItems);
                mCB_Item_ItemInfomation = null;
            }

            return true;
        };

        // Answers Item_RequestItemBuy and has the same shape as the item-new reply: a result code
        // and one decoded ItemInfo.
        this.m_S2CStub.ReplyItemBuy = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            int _result, ItemInfo NewItem) =>
        {
            if (this.mCB_Item_ItemBuy != null)
            {
                this.mCB_Item_ItemBuy((int)_result, NewItem);
                mCB_Item_ItemBuy = null;
            }

            return true;
        };

        // 아이템 합성
        this.m_S2CStub.ReplyItemCompound = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int _result, Nettention.Proud.ByteArray _packet) =>
        {
            // From here on, the item replies carry an undecoded ByteArray. This class only
            // forwards it and never reads its layout.
            if (this.mCB_Item_ItemCompound != null)
            {
                this.mCB_Item_ItemCompound((int)_result, _packet);
                mCB_Item_ItemCompound = null;
            }

            return true;
        };

        // 아이템 분해
        this.m_S2CStub.ReplyItemDecomposition = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int _result, Nettention.Proud.ByteArray _packet) =>
        {
            if (this.mCB_Item_ItemDecomposition != null)
            {
                this.mCB_Item_ItemDecomposition((int)_result, _packet);
                mCB_Item_ItemDecomposition = null;
            }

            return true;
        };

        // 아이템 판매
        this.m_S2CStub.ReplyItemSell = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int _result, Nettention.Proud.ByteArray _packet) =>
        {
            if (this.mCB_Item_ItemSell != null)
            {
                this.mCB_Item_ItemSell((int)_result, _packet);
                mCB_Item_ItemSell = null;
            }

            return true;
        };

        // 아이템 레벨업
        this.m_S2CStub.ReplyItemLevelUp = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int _result, Nettention.Proud.ByteArray Packet) =>
        {
            if (this.mCB_Item_ItemLevelUp != null)
            {
                this.mCB_Item_ItemLevelUp((int)_result, Packet);
                mCB_Item_ItemLevelUp = null;
            }

            return true;
        };

        // 아이템 강화
        this.m_S2CStub.ReplyItemEnchantUp = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int _result, Nettention.Proud.ByteArray Packet) =>
        {
            if (this.mCB_Item_ItemEnchantUp != null)
            {
                this.mCB_Item_ItemEnchantUp((int)_result, Packet);
                mCB_Item_ItemEnchantUp = null;
            }

            return true;
        };

        // 경험치 포션 사용
        this.m_S2CStub.ReplyItemUseExpPotion = (Nettention.Proud.HostID _remote, Nettention.Proud.RmiContext _rmiContext, int _result, Nettention.Proud.ByteArray Packet) =>
        {
            if (this.mCB_Item_ItemUseExpPotion != null)
            {
                this.mCB_Item_ItemUseExpPotion((int)_result, Packet);
                mCB_Item_ItemUseExpPotion = null;
            }

            return true;
        };

        // 선택 아이템 판매
        this.m_S2CStub.ReplySelectedItemSell = (Nettention.Proud.HostID _remote, Nettention.Proud.RmiContext _rmiContext, int _result, Nettention.Proud.ByteArray Packet) =>
        {
            // The multi-item sell reply uses mCB_Item_ItemSellSelected, separate from
            // mCB_Item_ItemSell. A single-stack sell and a selected-items sell can therefore both
            // wait for replies without overwriting each other's callback.
            if (this.mCB_Item_ItemSellSelected != null)
            {
                this.mCB_Item_ItemSellSelected((int)_result, Packet);
                mCB_Item_ItemSellSelected = null;
            }

            return true;
        };

        Debug.Log("NetworkMain :: Item_Initialize");
    }

    /// <summary>
    /// The callback is stored before the send, so it is already in the field by the time the stub
    /// dispatches the reply. _item_id and _amount go out without any range check, so zero or
    /// negative amounts are sent as given.
    /// </summary>
    public void Item_RequestItemNew(int _item_id, int _amount, ReceiveEventObj _cb)
    {
        mCB_Item_ItemNew = _cb;

        // HostID_Server addresses the server peer, and ReliableSend asks ProudNet for guaranteed,
        // ordered delivery. Every request in this class uses the same pair.
        this.m_C2SProxy.RequestItemNew(HostID.HostID_Server, RmiContext.ReliableSend, _item_id, _amount);
        Debug.Log("NetworkMain - Item_RequestItemNew() item_id=" + _item_id + " amount=" + _amount);
    }

    /// <summary>
    /// A single item index is sent, yet the reply delivers a List&lt;ItemInfo&gt; to the callback,
    /// so the callback should expect a list even for one item.
    /// </summary>
    public void Item_RequestItemInformation(int _item_idx, ReceiveEventObj _cb)
    {
        mCB_Item_ItemInfomation = _cb;

        this.m_C2SProxy.RequestItemInformation(HostID.HostID_Server, RmiContext.ReliableSend, _item_idx);
        Debug.Log("NetworkMain - RequestItemInformation() item_idx=" + _item_idx);
    }

    public void Item_RequestItemBuy(int _item_id, int _amount, ReceiveEventObj _cb)
    {
        mCB_Item_ItemBuy = _cb;

        this.m_C2SProxy.RequestItemBuy(HostID.HostID_Server, RmiContext.ReliableSend, _item_id, _amount);
        Debug.Log("NetworkMain - Item_RequestItemBuy() item_id=" + _item_id + " amount=" + _amount);
    }

    /// <summary>
    /// Sends exactly five item indices in the order given. The server's answer comes back as a
    /// ByteArray through ReplyItemCompound.
    /// </summary>
    public void Item_RequestItemCompound(int _item_idx_1, int _item_idx_2, int _item_idx_3, int _item_idx_4, int _item_idx_5, ReceiveEventRMI _cb)
    {
        mCB_Item_ItemCompound = _cb;

        this.m_C2SProxy.RequestItemCompound(HostID.HostID_Server, RmiContext.ReliableSend, _item_idx_1, _item_idx_2, _item_idx_3, _item_idx_4, _item_idx_5);
        Debug.Log("NetworkMain - Item_RequestItemCompound() item_idx_1=" + _item_idx_1 + " item_idx_2=" + _item_idx_2 + " item_idx_3=" + _item_idx_3 + " item_idx_4=" + _item_idx_4 + " item_idx_5=" + _item_idx_5);
    }

    /// <summary>
    /// The decomposition result is delivered as an unparsed packet to mCB_Item_ItemDecomposition.
    /// </summary>
    public void Item_RequestItemDecomposition(int _item_idx, ReceiveEventRMI _cb)
    {
        mCB_Item_ItemDecomposition = _cb;

        this.m_C2SProxy.RequestItemDecomposition(HostID.HostID_Server, RmiContext.ReliableSend, _item_idx);
        Debug.Log("NetworkMain - Item_RequestItemDecomposition() item_idx=" + _item_idx);
    }

    /// <summary>
    /// Sells _amount from one item index. Selling several chosen items at once goes through
    /// Item_ReqeustSelectedItemSell, whose reply uses its own callback field.
    /// </summary>
    public void Item_RequestItemSell(int _item_idx, int _amount, ReceiveEventRMI _cb)
    {
        mCB_Item_ItemSell = _cb;

        this.m_C2SProxy.RequestItemSell(HostID.HostID_Server, RmiContext.ReliableSend, _item_idx, _amount);
        Debug.Log("NetworkMain - Item_RequestItemSell() item_idx=" + _item_idx + " amount=" + _amount);
    }

    /// <summary>
    /// The list is passed to the proxy as given. Count and duplicates are not checked, so an empty
    /// list is still sent. Unlike the other item requests, this method writes no log line.
    /// </summary>
    public void Item_ReqeustSelectedItemSell(List<int> listItem, ReceiveEventRMI _cb)
    {
        mCB_Item_ItemSellSelected = _cb;

        this.m_C2SProxy.RequestSelectedItemSell(HostID.HostID_Server, RmiContext.ReliableSend, listItem);
    }

    /// <summary>
    /// _target_lv is sent unchanged as the level asked for. The reply packet goes to
    /// mCB_Item_ItemLevelUp.
    /// </summary>
    public void Item_RequestItemLevelUp(int _item_idx, int _target_lv, ReceiveEventRMI _cb)
    {
        mCB_Item_ItemLevelUp = _cb;

        this.m_C2SProxy.RequestItemLevelUp(HostID.HostID_Server, RmiContext.ReliableSend, _item_idx, _target_lv);
        Debug.Log("NetworkMain - Item_RequestItemLevelUp() item_idx=" + _item_idx + " target_lv=" + _target_lv);
    }

    public void Item_RequestItemEnchantUp(int _item_idx, ReceiveEventRMI _cb)
    {
        mCB_Item_ItemEnchantUp = _cb;

        this.m_C2SProxy.RequestItemEnchantUp(HostID.HostID_Server, RmiContext.ReliableSend, _item_idx);
        Debug.Log("NetworkMain - Item_RequestEnchantUp() item_idx=" + _item_idx);
    }

    /// <summary>
    /// Sends the mercenary index, item index and amount in that order. Only the item index appears
    /// in the log line below.
    /// </summary>
    public void Item_RequestItemUseExpPotion(int _merc_idx, int _item_idx, int _item_amount, ReceiveEventRMI _cb)
    {
        mCB_Item_ItemUseExpPotion = _cb;

        this.m_C2SProxy.RequestItemUseExpPotion(HostID.HostID_Server, RmiContext.ReliableSend, _merc_idx, _item_idx, _item_amount);
        Debug.Log("NetworkMain - Item_RequestItemUseExpPotion() item_idx=" + _item_idx);
    }
    #endregion

    #region Pvp - Process
    /// <summary>
    /// Assigns the PvP handlers. Seven of them are one-shot reply handlers like the item ones.
    /// NotifyPvpOpen instead uses a callback that stays until PvpOpenCallBack replaces it.
    /// </summary>
    private void Pvp_Initialize()
    {
        this.m_S2CStub.ReplyPvpMyRecord = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            int _result, Nettention.Proud.ByteArray Packet) =>
        {
            if (this.mCB_Pvp_MyRecord != null)
            {
                this.mCB_Pvp_MyRecord((int)_result, Packet);
                mCB_Pvp_MyRecord = null;
            }

            return true;
        };

        // Answers Pvp_RequestRankList, forwarding the page's packet unparsed.
        this.m_S2CStub.ReplyPvpRankList = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            int _result, Nettention.Proud.ByteArray Packet) =>
        {
            if (this.mCB_Pvp_RankList != null)
            {
                this.mCB_Pvp_RankList((int)_result, Packet);
                mCB_Pvp_RankList = null;
            }

            return true;
        };

        // Answers Pvp_Request4List. The opponent list comes back as an unparsed packet.
        this.m_S2CStub.ReplyPvp4List = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            int _result, Nettention.Proud.ByteArray Packet) =>
        {
            if (this.mCB_Pvp_4List != null)
            {
                this.mCB_Pvp_4List((int)_result, Packet);
                mCB_Pvp_4List = null;
            }

            return true;
        };

        // The play-start reply is routed to mCB_Pvp_EnemyInformation, the field that
        // Pvp_RequestEnemyInformation sets. The request and reply names do not match the field
        // name.
        this.m_S2CStub.ReplyPVPPlayStart = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            int _result, Nettention.Proud.ByteArray Packet) =>
        {
            if (this.mCB_Pvp_EnemyInformation != null)
            {
                this.mCB_Pvp_EnemyInformation((int)_result, Packet);
                mCB_Pvp_EnemyInformation = null;
            }

            return true;
        };

        // Answers Pvp_RequestSendResult after the match result has been reported.
        this.m_S2CStub.ReplyPvpSendResult = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            int _result, Nettention.Proud.ByteArray Packet) =>
        {
            if (this.mCB_Pvp_SendResult != null)
            {
                this.mCB_Pvp_SendResult((int)_result, Packet);
                mCB_Pvp_SendResult = null;
            }

            return true;
        };

        // The rank-reward reply carries only a result code, so its callback takes a single int and
        // no payload.
        this.m_S2CStub.ReplyPvpRankReward = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            int _result) =>
        {
            if (this.mCB_Pvp_RankReward != null)
            {
                this.mCB_Pvp_RankReward((int)_result);
                mCB_Pvp_RankReward = null;
            }
            return true;
        };

        // This is a server push, not a reply to a stored request. The callback is not cleared, so
        // one registration through PvpOpenCallBack receives every later open or close notice.
        this.m_S2CStub.NotifyPvpOpen = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            bool IsOpen) =>
        {
            Debug.Log("Received NotifyPvpOpen Info - isOpen:" + IsOpen.ToString());
            if (mCB_Pvp_Open != null)
            {
                this.mCB_Pvp_Open(IsOpen);
            }
            else
            {
                // With no callback registered, the notice is only logged and its IsOpen value is
                // lost. A later PvpOpenCallBack does not replay it.
                Debug.Log("Error! WorldUserBosNotifyPvpOpensEvent Open Callback Is NULL!");
            }
            return true;
        };

        // Answers Pvp_RequestOpenTime. Its field, mCB_Pvp_OpenTime, is separate from the world
        // boss time field, so both time queries can wait for replies at once.
        this.m_S2CStub.ReplyPvpTime = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            int _result, Nettention.Proud.ByteArray Packet) =>
        {
            if (this.mCB_Pvp_OpenTime != null)
            {
                this.mCB_Pvp_OpenTime((int)_result, Packet);
                mCB_Pvp_OpenTime = null;
            }
            return true;
        };

        Debug.Log("NetworkMain :: Pvp_Initialize");
    }

    /// <summary>
    /// PVP 로비 요청
    /// </summary>
    public void Pvp_RequestMyRecord(ReceiveEventRMI _cb)
    {
        mCB_Pvp_MyRecord = _cb;

        this.m_C2SProxy.RequestPvpMyRecord(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Pvp_RequestMyRecord()");
    }

    /// <summary>
    /// 랭킹 명단을 요청
    /// </summary>
    public void Pvp_RequestRankList(int _page, ReceiveEventRMI _cb)
    {
        mCB_Pvp_RankList = _cb;

        // _page is not validated here, so negative or out-of-range pages are still sent.
        this.m_C2SProxy.RequestPvpRankList(HostID.HostID_Server, RmiContext.ReliableSend, _page);
        Debug.Log("NetworkMain - Pvp_RequestRankList() page=" + _page);
    }

    /// <summary>
    /// 4명의 적 명단을 요청
    /// </summary>
    public void Pvp_Request4List(ReceiveEventRMI _cb)
    {
        mCB_Pvp_4List = _cb;

        this.m_C2SProxy.RequestPvp4List(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Pvp_Request4List()");
    }

    /// <summary>
    /// 적대 팀의 정보를 받아옵니다.
    /// </summary>
    public void Pvp_RequestEnemyInformation(string EnemyNick, ReceiveEventRMI _cb)
    {
        mCB_Pvp_EnemyInformation = _cb;

        // The opponent is identified by nickname, and the string is sent without any check here.
        this.m_C2SProxy.RequestPVPPlayStart(HostID.HostID_Server, RmiContext.ReliableSend, EnemyNick);
        Debug.Log("NetworkMain - Pvp_RequestEnemyInformation() enemy=" + EnemyNick);
    }

    /// <summary>
    /// 싸움이 끝나면 상대방의 결과를 서버에 전달
    /// </summary>
    public void Pvp_RequestSendResult(string EnemyNick, byte iTactics, int _result, ReceiveEventRMI _cb)
    {
        mCB_Pvp_SendResult = _cb;

        // _result is narrowed to a byte for the wire. Values 0 to 255 pass unchanged. Under C#'s
        // default unchecked context, 256 becomes 0 and -1 becomes 255.
        this.m_C2SProxy.RequestPvpSendResult(HostID.HostID_Server, RmiContext.ReliableSend, EnemyNick, iTactics, (byte)_result);
        Debug.Log("NetworkMain - Pvp_RequestSendResult()");
    }

    /// <summary>
    /// 보상을 요청함.
    /// </summary>
    public void Pvp_RequestRankReward(ReceiveEvent _cb)
    {
        // The callback is a ReceiveEvent because ReplyPvpRankReward delivers only the result code.
        mCB_Pvp_RankReward = _cb;

        this.m_C2SProxy.RequestPvpRankReward(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Pvp_RankReward()");
    }

    /// <summary>
    /// Sends the open query without a callback. A later NotifyPvpOpen reaches only the listener set
    /// through PvpOpenCallBack, so that listener has to be in place before the notice arrives or
    /// the value is lost.
    /// </summary>
    public void Pvp_RequestPvpOpen()
    {
        this.m_C2SProxy.RequestPvpOpen(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - RequestPvpOpen()");
    }

    /// <summary>
    /// Registers the lasting open/close listener, replacing any earlier one. Passing null makes
    /// later notices only log an error.
    /// </summary>
    public void PvpOpenCallBack(ReceiveEventObjectOnly _cb)
    {
        mCB_Pvp_Open = _cb;
        Debug.Log("NetworkMain - PvpOpenCallBack()");
    }

    public void Pvp_RequestOpenTime(ReceiveEventRMI _cb)
    {
        // The reply to this time query goes to mCB_Pvp_OpenTime. It does not share a field with
        // the world boss time query.
        mCB_Pvp_OpenTime = _cb;

        this.m_C2SProxy.RequestPvpTime(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Pvp_RequestSendResult()");
    }
    #endregion

    #region Worldboss - Process
    /// <summary>
    /// Connects the world boss replies and the event-open notice, in the same way as the pvp ones.
    /// </summary>
    private void Worldboss_Initialize()
    {
        // Unlike the item and PvP handlers, these lambdas pass _result straight through without a
        // cast. The base info arrives already decoded as a WorldUserBossInfo.
        this.m_S2CStub.ReplyWorldUserBossGetBaseInfo = (HostID remote, RmiContext rmiContext, int _result, WorldUserBossInfo UserBossInfo) =>
        {
            if (this.mCB_Worldboss_UserGetBaseInfo != null)
            {
                this.mCB_Worldboss_UserGetBaseInfo(_result, UserBossInfo);
                mCB_Worldboss_UserGetBaseInfo = null;
            }
            return true;
        };

        // The battle log arrives as a decoded List<WorldUserBossLog> and is handed to a
        // ReceiveEventObj callback.
        this.m_S2CStub.ReplyWorldUserBossGetBattleLog = (HostID remote, RmiContext rmiContext, int _result, List<WorldUserBossLog> vecLog) =>
        {
            if (this.mCB_Worldboss_UserGetBattleLog != null)
            {
                this.mCB_Worldboss_UserGetBattleLog(_result, vecLog);
                mCB_Worldboss_UserGetBattleLog = null;
            }
            return true;
        };

        this.m_S2CStub.ReplyWorldUserBossPlayStart = (HostID remote, RmiContext rmiContext, int _result, ByteArray Packet) =>
        {
            if (this.mCB_Worldboss_UserGetBattleInfo != null)
            {
                this.mCB_Worldboss_UserGetBattleInfo(_result, Packet);
                mCB_Worldboss_UserGetBattleInfo = null;
            }
            return true;
        };

        // The clear reply answers Worldboss_UserSetResult, which reports the damage dealt.
        this.m_S2CStub.ReplyWorldUserBossClear = (HostID remote, RmiContext rmiContext, int _result, ByteArray Packet) =>
        {
            if (this.mCB_Worldboss_UserSetResult != null)
            {
                this.mCB_Worldboss_UserSetResult(_result, Packet);
                mCB_Worldboss_UserSetResult = null;
            }
            return true;
        };

        // A server push: the callback stays registered, like the pvp-open one.
        this.m_S2CStub.NotifyWorldUserBossEventOpen = (HostID remote, RmiContext rmiContext, bool bOpen) =>
        {
            Debug.Log("Received NotifyWorldUserBossEventOpen - isOpen:" + bOpen.ToString());
            // With no listener, the notice is dropped, and only the line above is logged. The PvP
            // open notice, by contrast, also logs an error when no listener is set.
            if (mCB_NotifyWorldBossOpen != null)
            {
                this.mCB_NotifyWorldBossOpen(bOpen);
            }
            return true;
        };

        // The callback is kept in mCB_Pvp_WorldBossOpenTime despite the Pvp prefix. That field is
        // separate from mCB_Pvp_OpenTime, so the PvP and world boss time queries do not overwrite
        // each other.
        this.m_S2CStub.ReplyWorldUserBossTime = (HostID remote, RmiContext rmiContext, int _result, ByteArray Packet) =>
        {
            if (this.mCB_Pvp_WorldBossOpenTime != null)
            {
                this.mCB_Pvp_WorldBossOpenTime(_result, Packet);
                mCB_Pvp_WorldBossOpenTime = null;
            }
            return true;
        };

        // Answers WorldBoss_RankList with the rank page as an unparsed packet.
        this.m_S2CStub.ReplyWorldUserBossRankList = (HostID remote, RmiContext rmiContext, int _result, ByteArray Packet) =>
        {
            if (this.mCB_WorldBoss_RankList != null)
            {
                this.mCB_WorldBoss_RankList(_result, Packet);
                mCB_WorldBoss_RankList = null;
            }
            return true;
        };

        // Answers WorldBoss_GetRankReward. Unlike the PvP rank reward, this reply carries a packet
        // besides the result code.
        this.m_S2CStub.ReplyWorldUserBossGetRankReward = (HostID remote, RmiContext rmiContext, int _result, ByteArray Packet) =>
        {
            if (this.mCB_WorldBoss_GetRankReward != null)
            {
                this.mCB_WorldBoss_GetRankReward(_result, Packet);
                mCB_WorldBoss_GetRankReward = null;
            }
            return true;
        };

        Debug.Log("NetworkMain :: Worldboss_Initialize");
    }

    /// <summary>
    /// The callback receives the decoded WorldUserBossInfo from ReplyWorldUserBossGetBaseInfo.
    /// </summary>
    public void Worldboss_UserGetBaseInfo(ReceiveEventObj _cb)
    {
        mCB_Worldboss_UserGetBaseInfo = _cb;
        this.m_C2SProxy.RequestWorldUserBossGetBaseInfo(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Worldboss_UserGetBaseInfo()");
    }

    public void Worldboss_UserGetBattleLog(ReceiveEventObj _cb)
    {
        mCB_Worldboss_UserGetBattleLog = _cb;
        this.m_C2SProxy.RequestWorldUserBossGetBattleLog(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Worldboss_UserGetBattleLog()");
    }

    /// <summary>
    /// The battle info is the play-start reply.
    /// </summary>
    public void Worldboss_UserGetBattleInfo(ReceiveEventRMI _cb)
    {
        mCB_Worldboss_UserGetBattleInfo = _cb;
        this.m_C2SProxy.RequestWorldUserBossPlayStart(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Worldboss_UserGetBattleInfo()");
    }

    /// <summary>
    /// Damage is sent as given, with no range check. The answer comes back through
    /// ReplyWorldUserBossClear.
    /// </summary>
    public void Worldboss_UserSetResult(int Damage, ReceiveEventRMI _cb)
    {
        mCB_Worldboss_UserSetResult = _cb;
        this.m_C2SProxy.RequestWorldUserBossClear(HostID.HostID_Server, RmiContext.ReliableSend, Damage);
        Debug.Log("NetworkMain - Worldboss_UserSetResult() damage=" + Damage);
    }

    /// <summary>
    /// Like Pvp_RequestPvpOpen, this takes no callback. An event-open notice goes to whatever
    /// WorldBossOpenCallBack registered, and is dropped if nothing is registered.
    /// </summary>
    public void Worldboss_RequestEventOpen()
    {
        this.m_C2SProxy.RequestWorldUserBossEventOpen(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Worldboss_RequestEventOpen()");
    }

    /// <summary>
    /// Sets the lasting event-open listener, which stays until this is called again. Unlike
    /// PvpOpenCallBack, it writes no log line.
    /// </summary>
    public void WorldBossOpenCallBack(ReceiveEventObjectOnly _cb)
    {
        mCB_NotifyWorldBossOpen = _cb;
    }

    public void Worldboss_UserRequestTime(ReceiveEventRMI _cb)
    {
        // Fills the Pvp-prefixed world boss time field read by ReplyWorldUserBossTime.
        mCB_Pvp_WorldBossOpenTime = _cb;
        this.m_C2SProxy.RequestWorldUserBossTime(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Worldboss_UserRequestTime()");
    }

    /// <summary>
    /// The callback comes first and the start rank second, the reverse of the argument order of the
    /// other methods here. iStartRank is sent unchanged.
    /// </summary>
    public void WorldBoss_RankList(ReceiveEventRMI _cb, int iStartRank)
    {
        mCB_WorldBoss_RankList = _cb;
        this.m_C2SProxy.RequestWorldUserBossRankList(HostID.HostID_Server, RmiContext.ReliableSend, iStartRank);
        Debug.Log("NetworkMain - WorldBoss_RankList() rank=" + iStartRank);
    }

    public void WorldBoss_GetRankReward(ReceiveEventRMI _cb)
    {
        mCB_WorldBoss_GetRankReward = _cb;
        this.m_C2SProxy.RequestWorldUserBossGetRankReward(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - WorldBoss_GetRankReward()");
    }
    #endregion

    #region Shop - Process
    /// <summary>
    /// Assigns the shop handlers. The hero draws, the mercenary item draws and the extended
    /// mercenary draws each have their own fields for the free-time, free and paid variants.
    /// Requests from different families can therefore wait for replies at once without replacing
    /// one another's callbacks.
    /// </summary>
    private void Shop_Initialize()
    {
        // 일반 상점
        this.m_S2CStub.ReplyShopNormalGetList = (Nettention.Proud.HostID _remote, Nettention.Proud.RmiContext _rmiContext,
            int _result, Nettention.Proud.ByteArray _packet) =>
        {
            if (this.mCB_Shop_ShopNormalGetList != null)
            {
                this.mCB_Shop_ShopNormalGetList((int)_result, _packet);
                mCB_Shop_ShopNormalGetList = null;
            }

            return true;
        };

        // 일반 상점 - 아이템 구매
        this.m_S2CStub.ReplyShopNormalBuyItem = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            int _result, Nettention.Proud.ByteArray Packet) =>
        {
            if (this.mCB_Shop_ShopNormalBuyItem != null)
            {
                this.mCB_Shop_ShopNormalBuyItem((int)_result, Packet);
                mCB_Shop_ShopNormalBuyItem = null;
            }

            return true;
        };

        // 일반 상점 - 강제 새로운 리스트 구성(캐쉬)
        this.m_S2CStub.ReplyShopNormalRefreshList_CASH = (Nettention.Proud.HostID _remote, Nettention.Proud.RmiContext _rmiContext,
            int _result, Nettention.Proud.ByteArray _packet) =>
        {
            // The cash refresh reply has its own field, apart from the plain get-list callback, so
            // a list fetch and a refresh can both be pending.
            if (this.mCB_Shop_ShopNormalRefreshList_CASH != null)
            {
                this.mCB_Shop_ShopNormalRefreshList_CASH((int)_result, _packet);
                mCB_Shop_ShopNormalRefreshList_CASH = null;
            }

            return true;
        };

        // 히어로 - 무료 뽑기 남은 시간
        this.m_S2CStub.ReplyDrawHeroItemFreeTime = (Nettention.Proud.HostID _remote, Nettention.Proud.RmiContext _rmiContext,
            int _result, int Remain) =>
        {
            // The remaining value arrives as a plain int and is passed on as the payload of a
            // ReceiveEventObj callback.
            if (this.mCB_Shop_DrawHeroItemFreeTime != null)
            {
                this.mCB_Shop_DrawHeroItemFreeTime((int)_result, Remain);
                this.mCB_Shop_DrawHeroItemFreeTime = null;
            }

            return true;
        };

        // 용병 - 무료 뽑기 남은 시간
        this.m_S2CStub.ReplyDrawMercenaryItemFreeTime = (Nettention.Proud.HostID _remote, Nettention.Proud.RmiContext _rmiContext,
            int _result, int Remain) =>
        {
            // Same shape as the hero free-time reply, but with its own field,
            // mCB_Shop_DrawMercenaryItemFreeTime.
            if (this.mCB_Shop_DrawMercenaryItemFreeTime != null)
            {
                this.mCB_Shop_DrawMercenaryItemFreeTime((int)_result, Remain);
                this.mCB_Shop_DrawMercenaryItemFreeTime = null;
            }

            return true;
        };

        // 히어로 - 무료 뽑기
        this.m_S2CStub.ReplyDrawFreeHeroItem = (Nettention.Proud.HostID _remote, Nettention.Proud.RmiContext _rmiContext,
            int _result, Nettention.Proud.ByteArray _packet) =>
        {
            if (this.mCB_Shop_DrawFreeHeroItem != null)
            {
                this.mCB_Shop_DrawFreeHeroItem((int)_result, _packet);
                mCB_Shop_DrawFreeHeroItem = null;
            }

            return true;
        };

        // 히어로 - 일반 뽑기
        this.m_S2CStub.ReplyDrawHeroItem = (Nettention.Proud.HostID _remote, Nettention.Proud.RmiContext _rmiContext,
            int _result, Nettention.Proud.ByteArray _packet) =>
        {
            if (this.mCB_Shop_DrawHeroItem != null)
            {
                this.mCB_Shop_DrawHeroItem((int)_result, _packet);
                mCB_Shop_DrawHeroItem = null;
            }

            return true;
        };

        // 용병 - 무료 뽑기
        this.m_S2CStub.ReplyDrawFreeMercenaryItem = (Nettention.Proud.HostID _remote, Nettention.Proud.RmiContext _rmiContext,
            int _result, Nettention.Proud.ByteArray _packet) =>
        {
            if (this.mCB_Shop_DrawFreeMercenaryItem != null)
            {
                this.mCB_Shop_DrawFreeMercenaryItem((int)_result, _packet);
                mCB_Shop_DrawFreeMercenaryItem = null;
            }
            return true;
        };

        // 용병 - 일반 뽑기
        this.m_S2CStub.ReplyDrawMercenaryItem = (Nettention.Proud.HostID _remote, Nettention.Proud.RmiContext _rmiContext,
            int _result, Nettention.Proud.ByteArray _packet) =>
        {
            if (this.mCB_Shop_DrawMercenaryItem != null)
            {
                this.mCB_Shop_DrawMercenaryItem((int)_result, _packet);
                mCB_Shop_DrawMercenaryItem = null;
            }

            return true;
        };

        //뽑기확장 - 남은 무료가능 횟수
        this.m_S2CStub.ReplyDrawMercenaryGetFreeTime = (Nettention.Proud.HostID _remote, Nettention.Proud.RmiContext _rmiContext,
            int _result, int Remain) =>
        {
            // This reply fills mCB_Shop_DrawMercenaryFreeTime. That field is distinct from
            // mCB_Shop_DrawMercenaryItemFreeTime, so the two mercenary free queries do not
            // collide.
            if (this.mCB_Shop_DrawMercenaryFreeTime != null)
            {
                this.mCB_Shop_DrawMercenaryFreeTime((int)_result, Remain);
                this.mCB_Shop_DrawMercenaryFreeTime = null;
            }

            return true;
        };

        //뽑기확장 - 무료 뽑기 시도
        this.m_S2CStub.ReplyDrawFreeMercenary = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            int _result, Nettention.Proud.ByteArray _packet) =>
        {
            if (this.mCB_Shop_DrawFreeMercenary != null)
            {
                this.mCB_Shop_DrawFreeMercenary((int)_result, _packet);
                mCB_Shop_DrawFreeMercenary = null;
            }

            return true;
        };

        //뽑기확장 - 일반 뽑기 시도
        this.m_S2CStub.ReplyDrawMercenary = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            int _result, Nettention.Proud.ByteArray _packet) =>
        {
            if (this.mCB_Shop_DrawMercenary != null)
            {
                this.mCB_Shop_DrawMercenary((int)_result, _packet);
                mCB_Shop_DrawMercenary = null;
            }
            return true;
        };

        //뽑기확장 - VIP 뽑기 성공
        this.m_S2CStub.ReplyDrawMercenaryVIP = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext,
            int _result, Nettention.Proud.ByteArray _packet) =>
        {
            // The VIP draw reply uses its own field, so a VIP draw and a normal extended draw can
            // both be pending.
            if (this.mCB_Shop_DrawMercenaryVIP != null)
            {
                this.mCB_Shop_DrawMercenaryVIP((int)_result, _packet);
                mCB_Shop_DrawMercenaryVIP = null;
            }
            return true;
        };

        Debug.Log("NetworkMain :: Shop_Initialize");
    }

    public void Shop_RequestShopNormalGetList(ReceiveEventRMI _cb)
    {
        mCB_Shop_ShopNormalGetList = _cb;

        this.m_C2SProxy.RequestShopNormalGetList(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - RequestShopNormalGetList()");
    }

    /// <summary>
    /// _item_number is sent unchanged and logged. The reply packet goes to
    /// mCB_Shop_ShopNormalBuyItem.
    /// </summary>
    public void Shop_RequestShopNormalBuyItem(int _item_number, ReceiveEventRMI _cb)
    {
        mCB_Shop_ShopNormalBuyItem = _cb;

        this.m_C2SProxy.RequestShopNormalBuyItem(HostID.HostID_Server, RmiContext.ReliableSend, _item_number);
        Debug.Log("NetworkMain - RequestShopNormalBuyItem() item number=" + _item_number);
    }

    public void Shop_RequestShopNormalRefreshList_CASH(ReceiveEventRMI _cb)
    {
        mCB_Shop_ShopNormalRefreshList_CASH = _cb;

        this.m_C2SProxy.RequestShopNormalRefreshList_CASH(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - RequestShopNormalRefreshList_CASH()");
    }

    /// <summary>
    /// The callback receives the remaining free-draw value as an int through
    /// ReplyDrawHeroItemFreeTime.
    /// </summary>
    public void Shop_RequestDrawHeroItemFreeTime(ReceiveEventObj _cb)
    {
        this.mCB_Shop_DrawHeroItemFreeTime = _cb;
        this.m_C2SProxy.RequestDrawHeroItemFreeTime(HostID.HostID_Server, RmiContext.ReliableSend);

        Debug.Log("NetworkMain - Shop_RequestDrawHeroItemFreeTime()");
    }

    public void Shop_RequestDrawMercenaryItemFreeTime(ReceiveEventObj _cb)
    {
        this.mCB_Shop_DrawMercenaryItemFreeTime = _cb;
        this.m_C2SProxy.RequestDrawMercenaryItemFreeTime(HostID.HostID_Server, RmiContext.ReliableSend);

        Debug.Log("NetworkMain - Shop_RequestDrawMercenaryItemFreeTime()");
    }

    public void Shop_RequestDrawFreeHeroItem(ReceiveEventRMI _cb)
    {
        mCB_Shop_DrawFreeHeroItem = _cb;

        this.m_C2SProxy.RequestDrawFreeHeroItem(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Shop_RequestDrawFreeHeroItem()");
    }

    /// <summary>
    /// DrawRuleID is sent unchanged and logged. The free hero draw sends no rule id at all.
    /// </summary>
    public void Shop_RequestDrawHeroItem(int DrawRuleID, ReceiveEventRMI _cb)
    {
        mCB_Shop_DrawHeroItem = _cb;

        this.m_C2SProxy.RequestDrawHeroItem(HostID.HostID_Server, RmiContext.ReliableSend, DrawRuleID);
        Debug.Log("NetworkMain - Shop_RequestDrawHeroItem() Rule:" + DrawRuleID);
    }

    public void Shop_RequestDrawFreeMercenaryItem(ReceiveEventRMI _cb)
    {
        mCB_Shop_DrawFreeMercenaryItem = _cb;

        this.m_C2SProxy.RequestDrawFreeMercenaryItem(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Shop_RequestDrawFreeMercenaryItem()");
    }

    /// <summary>
    /// Same shape as the hero paid draw, but answered through ReplyDrawMercenaryItem into
    /// mCB_Shop_DrawMercenaryItem.
    /// </summary>
    public void Shop_RequestDrawMercenaryItem(int DrawRuleID, ReceiveEventRMI _cb)
    {
        mCB_Shop_DrawMercenaryItem = _cb;

        this.m_C2SProxy.RequestDrawMercenaryItem(HostID.HostID_Server, RmiContext.ReliableSend, DrawRuleID);
        Debug.Log("NetworkMain - Shop_RequestDrawMercenaryItem() Rule:" + DrawRuleID);
    }

    public void Shop_RequestDrawMercenaryGetFreeTime(ReceiveEventObj _cb)
    {
        mCB_Shop_DrawMercenaryFreeTime = _cb;

        this.m_C2SProxy.RequestDrawMercenaryGetFreeTime(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Shop_RequestDrawMercenaryGetFreeTime()");
    }

    public void Shop_RequestDrawFreeMercenary(ReceiveEventRMI _cb)
    {
        mCB_Shop_DrawFreeMercenary = _cb;

        this.m_C2SProxy.RequestDrawFreeMercenary(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Shop_RequestDrawFreeMercenary()");
    }

    /// <summary>
    /// Paid extended draw. The rule id is sent unchanged, and the reply fills
    /// mCB_Shop_DrawMercenary.
    /// </summary>
    public void Shop_RequestDrawMercenary(int DrawRuleID, ReceiveEventRMI _cb)
    {
        mCB_Shop_DrawMercenary = _cb;

        this.m_C2SProxy.RequestDrawMercenary(HostID.HostID_Server, RmiContext.ReliableSend, DrawRuleID);
        Debug.Log("NetworkMain - Shop_RequestDrawMercenary() Rule:" + DrawRuleID);
    }

    /// <summary>
    /// Same shape as Shop_RequestDrawMercenary, but answered through ReplyDrawMercenaryVIP into
    /// mCB_Shop_DrawMercenaryVIP.
    /// </summary>
    public void Shop_RequestDrawMercenaryVIP(int DrawRuleID, ReceiveEventRMI _cb)
    {
        mCB_Shop_DrawMercenaryVIP = _cb;

        this.m_C2SProxy.RequestDrawMercenaryVIP(HostID.HostID_Server, RmiContext.ReliableSend, DrawRuleID);
        Debug.Log("NetworkMain - Shop_RequestDrawMercenaryVIP() Rule:" + DrawRuleID);
    }
    #endregion

    #region //------------스킬시스템-------------//
    /// <summary>
    /// 스킬 Process 초기화
    /// </summary>
    private void Skill_Initialize()
    {
        // The skill list arrives decoded as a List<NetSkillData> and is passed to a
        // ReceiveEventObj callback. Unlike the other initializers, this one writes no log line.
        m_S2CStub.ReplySkillGetlist = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, List<NetSkillData> vecSkill) =>
        {
            if (mCB_SkillGetList != null)
            {
                mCB_SkillGetList((int)Result, vecSkill);
                mCB_SkillGetList = null;
            }
            return true;
        };

        // The level-up reply forwards a raw packet to mCB_SkillLevelup and then clears it, the
        // same one-shot rule as the other replies.
        m_S2CStub.ReplySkillLevelUp = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet) =>
        {
            if (mCB_SkillLevelup != null)
            {
                mCB_SkillLevelup((int)Result, Packet);
                mCB_SkillLevelup = null;
            }

            return true;
        };

        // The equip reply hands the callback a HeroInfo instead of a packet.
        m_S2CStub.ReplySkillEquip = (Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, HeroInfo Hero) =>
        {
            if (mCB_SkillEquip != null)
            {
                mCB_SkillEquip((int)Result, Hero);
                mCB_SkillEquip = null;
            }

            return true;

        };
    }

    /// <summary>
    /// 스킬리스트 가져오기
    /// </summary>
    public void SkillGetlist(ReceiveEventObj _cb)
    {
        // The same one-shot rule applies: ReplySkillGetlist clears this callback once it has been
        // called.
        mCB_SkillGetList = _cb;
        m_C2SProxy.RequestSkillGetlist(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - RequestSkillGetlist()");
    }
    #endregion
}
