/*
 * Turns exchange-shop, farm (plunder and revenge) and friend actions into ProudNet RMI calls to
 * the server, and routes the server's messages back to caller-supplied delegates. Each request
 * method first stores its callback in a field of this partial class, then sends through m_C2SProxy
 * to HostID_Server and writes a debug line. Farm_Initialize and Friends_Initialize install
 * handlers on m_S2CStub. Reply handlers invoke the stored callback once and then clear it. Notify
 * handlers keep theirs, which are set through SetupFarmCallback, SetupFarmInfoCallBack and
 * SetFriendCallFunctions. There is one field per request kind, so at most one callback per kind is
 * held at a time.
 */
using System;
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

public partial class NetworkMain : MonoBehaviour
{
    /// <summary>
    /// Stores the callback and sends _list_index exactly as given; nothing here checks its range or
    /// whether a previous exchange is still pending.
    /// </summary>
    public void Exshop_RequestMahonChange(int _list_index, NetworkMain.ReceiveEventRMI _cb)
    {
        // The callback is stored before the send, so it is already in place whenever the reply is
        // handled. A second call before that reply overwrites this field, and the earlier callback
        // is no longer held anywhere in this class.
        this.mCB_Exshop_MahonChange = _cb;
        this.m_C2SProxy.RequestExShopMahonChange(HostID.HostID_Server, RmiContext.ReliableSend, _list_index);
        Debug.Log("NetworkMain - Exshop_RequestMahonChange() list=" + _list_index);
    }

    /// <summary>
    /// 유료 아이템 교환 목록 얻기
    /// </summary>
    public void Exshop_RequestItemGetList(NetworkMain.ReceiveEventRMI _cb)
    {
        this.mCB_Exshop_ItemGetList = _cb;
        this.m_C2SProxy.RequestExShopItemGetList(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Exshop_RequestItemGetList()");
    }

    /// <summary>
    /// The refresh request has its own callback field, separate from Exshop_RequestItemGetList. A
    /// plain list request and a cash refresh can therefore be pending at the same time without
    /// replacing each other's callback.
    /// </summary>
    public void Exshop_RequestItemRefreshList_CASH(NetworkMain.ReceiveEventRMI _cb)
    {
        this.mCB_Exshop_ItemRefreshList_CASH = _cb;
        this.m_C2SProxy.RequestExShopItemRefreshList_CASH(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Exshop_RequestItemChange()");
    }

    /// <summary>
    /// 유료 아이템 교환 요청 (목록 인덱스)
    /// </summary>
    public void Exshop_RequestItemChange(int _list_index, NetworkMain.ReceiveEventRMI _cb)
    {
        this.mCB_Exshop_ItemChange = _cb;
        this.m_C2SProxy.RequestExShopItemChange(HostID.HostID_Server, RmiContext.ReliableSend, _list_index);
        Debug.Log("NetworkMain - Exshop_RequestItemChange() list=" + _list_index);
    }

    /// <summary>
    /// 유료 카드 교환 목록 얻기
    /// </summary>
    public void Exshop_RequestStadiumGetList(NetworkMain.ReceiveEventRMI _cb)
    {
        this.mCB_Exshop_StadiumGetList = _cb;
        this.m_C2SProxy.RequestExShopStadiumGetList(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Exshop_RequestStadiumGetList()");
    }

    /// <summary>
    /// Same shape as the item refresh: a dedicated field, so it does not disturb a pending
    /// Exshop_RequestStadiumGetList callback.
    /// </summary>
    public void Exshop_RequestStadiumRefreshList_CASH(NetworkMain.ReceiveEventRMI _cb)
    {
        this.mCB_Exshop_StadiumRefreshList_CASH = _cb;
        this.m_C2SProxy.RequestExShopStadiumRefreshList_CASH(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Exshop_RequestStadiumRefreshList_CASH()");
    }

    /// <summary>
    /// 유료 잔기 교환 요청 (목록 인덱스)
    /// </summary>
    public void Exshop_RequestStadiumChange(int ListIdx, NetworkMain.ReceiveEventRMI _cb)
    {
        // ListIdx is forwarded unchanged. The callback field is distinct from the list and refresh
        // fields, so an exchange can be requested while a list request is still outstanding.
        this.mCB_Exshop_StadiumChange = _cb;
        this.m_C2SProxy.RequestExShopStadiumChange(HostID.HostID_Server, RmiContext.ReliableSend, ListIdx);
        Debug.Log("NetworkMain - Exshop_RequestStadiumChange() list=" + ListIdx);
    }

    /// <summary>
    /// 유료 월드보스 포인트 교환 목록 얻기
    /// </summary>
    public void Exshop_RequestWorldbossGetList(NetworkMain.ReceiveEventRMI _cb)
    {
        this.mCB_Exshop_WorldbossGetList = _cb;
        this.m_C2SProxy.RequestExShopWorldbossGetList(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Exshop_RequestWorldbossGetList()");
    }

    /// <summary>
    /// Uses its own field, independent of mCB_Exshop_WorldbossGetList and
    /// mCB_Exshop_WorldbossChange.
    /// </summary>
    public void Exshop_RequestWorldbossRefreshList_CASH(NetworkMain.ReceiveEventRMI _cb)
    {
        this.mCB_Exshop_WorldbossRefreshList_CASH = _cb;
        this.m_C2SProxy.RequestExShopWorldbossRefreshList_CASH(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Exshop_RequestWorldbossRefreshList_CASH()");
    }

    /// <summary>
    /// 유료 월드보스 포인트 교환 요청 (목록 인덱스)
    /// </summary>
    public void Exshop_RequestWorldbossChange(int _list_index, NetworkMain.ReceiveEventRMI _cb)
    {
        this.mCB_Exshop_WorldbossChange = _cb;
        this.m_C2SProxy.RequestExShopWorldbossChange(HostID.HostID_Server, RmiContext.ReliableSend, _list_index);
        Debug.Log("NetworkMain - Exshop_RequestWorldbossChange() list=" + _list_index);
    }

    /// <summary>
    /// 인앱 캐시 구입 요청
    /// </summary>
    public void Exshop_RequestBuyCash(int _kind, NetworkMain.ReceiveEventRMI _cb)
    {
        // Starts the purchase step only. The confirmation goes through
        // Exshop_RequestBuyCashConfirm with its own field, so both callbacks can be held at once.
        // _kind is sent but is not written to the log.
        this.mCB_Exshop_BuyCash = _cb;
        this.m_C2SProxy.RequestExShopBuyCash(HostID.HostID_Server, RmiContext.ReliableSend, _kind);
        Debug.Log("NetworkMain - Exshop_RequestBuyCash()");
    }

    /// <summary>
    /// 인앱 캐시 구입 확인 요청
    /// </summary>
    public void Exshop_RequestBuyCashConfirm(int Kind, string BillsData, NetworkMain.ReceiveEventRMI _cb)
    {
        this.mCB_Exshop_BuyCashConfirm = _cb;
        // Sent with the secure reliable context rather than the plain reliable one used by most
        // requests here. BillsData is forwarded as received, with no local check for null or
        // empty. Only Kind goes into the debug log, so BillsData never appears in it.
        this.m_C2SProxy.RequestExShopBuyCashConfirm(HostID.HostID_Server, RmiContext.SecureReliableSend, Kind, BillsData);
        Debug.Log("NetworkMain - Exshop_RequestBuyCashConfirm() Kind:" + Kind);
    }

    /// <summary>
    /// 캐시로 골드교환
    /// </summary>
    public void Exshop_RequestBuyGoldByCash(int _kind, NetworkMain.ReceiveEventRMI _cb)
    {
        this.mCB_Exshop_BuyGoldByCash = _cb;
        // _kind is forwarded unchanged; the gold amount or price it selects is not known on this
        // side.
        this.m_C2SProxy.RequestExShopBuyGoldByCash(HostID.HostID_Server, RmiContext.ReliableSend, _kind);
        Debug.Log("NetworkMain - Exshop_RequestBuyGoldByCash()");
    }

    /// <summary>
    /// 캐시로 스테미너 구입
    /// </summary>
    public void Exshop_RequestBuyStaminaByCash(int _kind, NetworkMain.ReceiveEventRMI _cb)
    {
        this.mCB_Exshop_BuyStaminaByCash = _cb;
        // Same pattern as the gold exchange, but with a separate callback field, so a gold and a
        // stamina purchase can be pending together.
        this.m_C2SProxy.RequestExShopBuyStaminaByCash(HostID.HostID_Server, RmiContext.ReliableSend, _kind);
        Debug.Log("NetworkMain - RequestBuyStaminaByCash() Kind:" + _kind);
    }

    /// <summary>
    /// VIP 선물 상자 구입요청
    /// </summary>
    public void ExShop_RequestBuyVIPGiftBox(int GiftID, NetworkMain.ReceiveEventRMI _cb)
    {
        this.mCB_Exshop_VIPGiftBoxBuy = _cb;
        // GiftID is forwarded unchanged and is echoed in the log to help match requests with
        // replies.
        this.m_C2SProxy.RequestExShopBuyVIPGiftBox(HostID.HostID_Server, RmiContext.ReliableSend, GiftID);
        Debug.Log("NetworkMain - RequestExShopBuyVIPGiftBox() GiftID:" + GiftID);
    }

    /// <summary>
    /// 전체 투혼교환 요청
    /// </summary>
    public void Exshop_RequestAllRoundMahonExchange(int TargetMahonID, int ExMahonCount, NetworkMain.ReceiveEventRMI _cb)
    {
        this.mCB_Exshop_AllRoundMahonExchange = _cb;
        // The proxy call is RequestExMahon, not an ExShop-prefixed method. TargetMahonID and
        // ExMahonCount are sent in that order, and nothing here checks that the count is positive.
        this.m_C2SProxy.RequestExMahon(HostID.HostID_Server, RmiContext.ReliableSend, TargetMahonID, ExMahonCount);
        Debug.Log("NetworkMain - Exshop_RequestAllRoundMahonExchange()");
    }

    #region 잠금식 충전 요청
    /// <summary>
    /// 유료 상품 패키지 구입 요청
    /// BillingLocker
    /// </summary>
    public void Exshop_RequestExShopBuyPackage(int BillingID, NetworkMain.ReceiveEventObj _cb)
    {
        // The callback type here is ReceiveEventObj, unlike the ReceiveEventRMI used by the other
        // shop requests. The secure reliable context is used even though only BillingID is sent.
        this.mCB_Exshop_BuyPackage = _cb;
        this.m_C2SProxy.RequestExShopBuyPackage(HostID.HostID_Server, RmiContext.SecureReliableSend, BillingID);
        Debug.Log("NetworkMain - Exshop_RequestExShopBuyPackage() BillingID:" + BillingID);
    }

    // 유료 상품 패키지 구입 확인 요청
    public void Exshop_RequestExShopBuyPackageConfirm(int BillingID, string BillsData, NetworkMain.ReceiveEventObj _cb)
    {
        this.mCB_Exshop_BuyPackageConfirm = _cb;
        // Carries the billing payload for the package, again over the secure reliable context.
        // Only BillingID is logged, and BillsData passes through untouched.
        this.m_C2SProxy.RequestExShopBuyPackageConfirm(HostID.HostID_Server, RmiContext.SecureReliableSend, BillingID, BillsData);
        Debug.Log("NetworkMain - Exshop_RequestExShopBuyPackageConfirm() BillingID:" + BillingID);
    }
#endregion

    #region 복수 요청

    /// <summary>
    /// Until this runs, none of the farm, plunder or revenge server messages reach the callbacks
    /// below. Each assignment replaces whatever handler the stub member held before, so calling
    /// this again simply reinstalls the same handlers.
    /// </summary>
    private void Farm_Initialize()
    {
        // Notify handler: the callback from SetupFarmInfoCallBack is not cleared after use, so
        // every revenge notice reaches it until it is replaced. With no callback set, the packet
        // is dropped.
        m_S2CStub.NotifyFarmRevenge = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbNotifyRevengeInfo)
            {
                _cbNotifyRevengeInfo(Packet);
            }

            // Every handler in this file returns true once it has run, whether or not a callback
            // was present.
            return true;
        };

        // Reply handlers pass Result and Packet straight to the callback without inspecting them,
        // so success and error codes are interpreted only by the caller.
        m_S2CStub.ReplyFarmRecord = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbFarmRecord)
            {
                _cbFarmRecord(Result, Packet);
                // The field is cleared after the callback returns. If that callback calls
                // Farm_RequestFarmRecord again, the new callback stored by that call is cleared
                // here as well.
                _cbFarmRecord = null;
            }

            return true;
        };
        // Example: Farm_RequestPlunderList(false, A) followed by Farm_RequestPlunderList(true, B)
        // before any reply leaves B in the field. The first reply goes to B and clears the field,
        // and the second reply then finds null and is ignored.
        m_S2CStub.ReplyPlunderList = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbPlunderList)
            {
                _cbPlunderList(Result, Packet);
                _cbPlunderList = null;
            }

            return true;
        };
        m_S2CStub.ReplyFarmStart = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbFarmStart)
            {
                _cbFarmStart(Result, Packet);
                _cbFarmStart = null;
            }

            return true;
        };
        m_S2CStub.ReplyFarmComplete = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbFarmComplete)
            {
                _cbFarmComplete(Result, Packet);
                _cbFarmComplete = null;
            }
            return true;
        };
        // Carries no payload. The listener comes from SetupFarmCallback and stays registered
        // across notices.
        m_S2CStub.NotifyFarmTimeComplete = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext)
        {
            if (null != _cbNotifyFarmTimeComplete)
            {
                _cbNotifyFarmTimeComplete();
            }
            return true;
        };
        // The start and result of a plunder use separate fields, so the result callback can be
        // registered while the start callback is still pending.
        m_S2CStub.ReplyFarmPlunderStart = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbFarmPlunderStart)
            {
                _cbFarmPlunderStart(Result, Packet);
                _cbFarmPlunderStart = null;
            }
            return true;
        };
        m_S2CStub.ReplyFarmPlunderResult = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbFarmPlunderResult)
            {
                _cbFarmPlunderResult(Result, Packet);
                _cbFarmPlunderResult = null;
            }
            return true;
        };
        // Cleared after one reply, like the other Reply handlers. A purchase callback fires at
        // most once per request.
        m_S2CStub.ReplyFarmBuyPlunderAttackCnt = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbFarmBuyPlunderAttackCnt)
            {
                _cbFarmBuyPlunderAttackCnt(Result, Packet);
                _cbFarmBuyPlunderAttackCnt = null;
            }
            return true;
        };

        // Revenge start and revenge result each have their own one-shot field, mirroring the
        // plunder pair above.
        m_S2CStub.ReplyRevengeStart = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbRevengeStart)
            {
                _cbRevengeStart(Result, Packet);
                _cbRevengeStart = null;
            }

            return true;
        };
        m_S2CStub.ReplyRevengeResult = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbRevengeResult)
            {
                _cbRevengeResult(Result, Packet);
                _cbRevengeResult = null;
            }
            return true;
        };
        // The plunder log reply is separate from ReplyFarmRecord and clears only _cbPlunderLog.
        m_S2CStub.ReplyFarmPlunderLog = delegate(Nettention.Proud.HostID remote, Nettention.Proud.RmiContext rmiContext, int Result, Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbPlunderLog)
            {
                _cbPlunderLog(Result, Packet);
                _cbPlunderLog = null;
            }

            return true;
        };
    }

    /// <summary>
    /// Replaces the time-complete listener rather than adding to it. Passing null silences the
    /// notice, because the handler checks for null before calling.
    /// </summary>
    public void SetupFarmCallback(NetworkMain.ReceiveEventNone cbNotifyFarmTimeEnded)
    {
        _cbNotifyFarmTimeComplete = cbNotifyFarmTimeEnded;
    }

    /// <summary>
    /// Sets the persistent revenge-info listener used by the NotifyFarmRevenge handler. A later
    /// call replaces it.
    /// </summary>
    public void SetupFarmInfoCallBack(NetworkMain.ReceiveEventObjectOnly cbNotifyFarmRevengeInfo)
    {
        _cbNotifyRevengeInfo = cbNotifyFarmRevengeInfo;
    }

    /// <summary>
    /// 농장 기록 요청
    /// </summary>
    public void Farm_RequestFarmRecord(NetworkMain.ReceiveEventRMI _cb)
    {
        // Stored before sending. Calling again before the reply overwrites it, so only the newest
        // callback receives the record.
        _cbFarmRecord = _cb;

        m_C2SProxy.RequestFarmRecord(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Farm_RequestFarmRecord()");
    }

    /// <summary>
    /// 약탈리스트 요청
    /// </summary>
    public void Farm_RequestPlunderList(bool bRefresh, NetworkMain.ReceiveEventRMI _cb)
    {
        _cbPlunderList = _cb;

        // bRefresh is forwarded unchanged and logged. Whatever distinguishes a refreshed list from
        // a cached one is not decided on this side.
        m_C2SProxy.RequestPlunderList(HostID.HostID_Server, RmiContext.ReliableSend, bRefresh);
        Debug.Log("NetworkMain - Farm_RequestPlunderList() Refresh: " + bRefresh);
    }

    /// <summary>
    /// 출병 시작
    /// </summary>
    public void Farm_RequestFarmStart(int FarmMapID, int MercIdxFront1, int MercIdxFront2, int MercIdxMiddle1, int MercIdxMiddle2, int MercIdxBack, NetworkMain.ReceiveEventRMI _cb)
    {
        _cbFarmStart = _cb;

        // The five mercenary indexes go out in parameter order: front1, front2, middle1, middle2,
        // back. No duplicate or range check is made here.
        this.m_C2SProxy.RequestFarmStart(HostID.HostID_Server, RmiContext.ReliableSend, FarmMapID, MercIdxFront1, MercIdxFront2, MercIdxMiddle1, MercIdxMiddle2, MercIdxBack);
        Debug.Log("NetworkMain - Farm_RequestFarmStart()");
    }

    /// <summary>
    /// 출병 완료
    /// </summary>
    public void Farm_RequestFarmComplete(NetworkMain.ReceiveEventRMI _cb)
    {
        _cbFarmComplete = _cb;

        // Takes no arguments; the expedition it completes is not identified in this message.
        this.m_C2SProxy.RequestFarmComplete(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Farm_RequestFarmComplete()");
    }

    /// <summary>
    /// 약탈 시작
    /// </summary>
    public void Farm_RequestFarmPlunderStart(int PlunderListIdx, NetworkMain.ReceiveEventRMI _cb)
    {
        _cbFarmPlunderStart = _cb;

        this.m_C2SProxy.RequestFarmPlunderStart(HostID.HostID_Server, RmiContext.ReliableSend, PlunderListIdx);
        Debug.Log("NetworkMain - Farm_RequestFarmPlunderStart()");
    }

    /// <summary>
    /// 약탈 결과 (Result 0:패배 1:승리)
    /// </summary>
    public void Farm_RequestFarmPlunderResult(byte Result, NetworkMain.ReceiveEventRMI _cb)
    {
        _cbFarmPlunderResult = _cb;

        // The byte is sent unchanged, so values other than the documented 0 and 1 are not blocked
        // on this side.
        this.m_C2SProxy.RequestFarmPlunderResult(HostID.HostID_Server, RmiContext.ReliableSend, Result);
        Debug.Log("NetworkMain - Farm_RequestFarmPlunderResult()");
    }

    /// <summary>
    /// 약탈 공격 횟수 구입
    /// </summary>
    public void Farm_RequestFarmBuyPlunderAttackCnt(NetworkMain.ReceiveEventRMI _cb)
    {
        _cbFarmBuyPlunderAttackCnt = _cb;

        // Neither a count nor a price is sent. The reply through ReplyFarmBuyPlunderAttackCnt
        // clears the callback after one use.
        this.m_C2SProxy.RequestFarmBuyPlunderAttackCnt(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Farm_RequestFarmPlunderResult()");
    }

    /// <summary>
    /// 복수 시작
    /// </summary>
    public void Farm_RequestRevengeStart(int RevengeIdx, NetworkMain.ReceiveEventRMI _cb)
    {
        _cbRevengeStart = _cb;

        // RevengeIdx is also passed to Farm_RequestRevengeResult. The two calls are linked only by
        // the index the caller supplies.
        this.m_C2SProxy.RequestRevengeStart(HostID.HostID_Server, RmiContext.ReliableSend, RevengeIdx);
        Debug.Log("NetworkMain - Farm_RequestRevengeStart()");
    }


    /// <summary>
    /// 복수 결과 (Result 0:패배 1:승리)
    /// </summary>
    public void Farm_RequestRevengeResult(int RevengeIdx, byte Result, NetworkMain.ReceiveEventRMI _cb)
    {
        _cbRevengeResult = _cb;

        // Both the index and the byte result are forwarded unchanged; _cbRevengeResult is cleared
        // when the reply arrives.
        this.m_C2SProxy.RequestRevengeResult(HostID.HostID_Server, RmiContext.ReliableSend, RevengeIdx, Result);
        Debug.Log("NetworkMain - Farm_RequestRevengeResult()");
    }

    /// <summary>
    /// 약탈 기록 요청
    /// </summary>
    public void Farm_RequestFarmPlunderLog(NetworkMain.ReceiveEventRMI _cb)
    {
        _cbPlunderLog = _cb;
        // Unlike Farm_RequestFarmRecord, this reply is delivered through ReplyFarmPlunderLog and
        // _cbPlunderLog.
        this.m_C2SProxy.RequestFarmPlunderLog(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Farm_RequestFarmPlunderLog()");
    }
    #endregion


    #region 친구 요청

    /// <summary>
    /// 친구 등록/새로운 친구신청 등록/친구 취소 
    /// </summary>
    private void Friends_Initialize()
    {
        // Same pattern as Farm_Initialize. Notify handlers keep the listeners from
        // SetFriendCallFunctions, and Reply handlers call and clear the callback stored by the
        // matching Friend_Request method. The received list is passed to the listener directly,
        // without being copied here.
        m_S2CStub.NotifyFriendAdd = delegate(
                Nettention.Proud.HostID Host,
                Nettention.Proud.RmiContext Context,
                List<NetFriendInfo_Game> vecFriends)
        {
            if (null != _cbNotifyFriendAdd)
            {
                _cbNotifyFriendAdd(vecFriends);
            }
            return true;
        };

        m_S2CStub.NotifyFriendRequestList = delegate(
                Nettention.Proud.HostID Host,
                Nettention.Proud.RmiContext Context,
                List<NetFriendRequestInfo> vecFriends)
        {
            if (null != _cbNotifyFriendRequestList)
            {
                _cbNotifyFriendRequestList(vecFriends);
            }
            return true;
        };

        // Friend_RequestFriendRmove stores no callback of its own. This persistent handler is the
        // one in this file that receives a Result together with a removed friend's server ID.
        m_S2CStub.NotifyFriendRemove = delegate(
                Nettention.Proud.HostID Host,
                Nettention.Proud.RmiContext Context,
                int Result,
                int RemovedFriendServerID)
        {
            if (null != _cbNotifyFriendRemove)
            {
                _cbNotifyFriendRemove(Result, RemovedFriendServerID);
            }
            return true;
        };

        // Although it carries a Result, this is a notify handler: its callback is kept, and
        // Friend_RequestFriendInfomation stores none.
        m_S2CStub.NotifyFriendInfomation = delegate(
            Nettention.Proud.HostID Host,
            Nettention.Proud.RmiContext Context,
            int Result,
            Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbNotifyFriendInfomation)
            {
                _cbNotifyFriendInfomation(Result, Packet);
            }
            return true;
        };

        m_S2CStub.NotifyFriendConnectionInfo = delegate(
                Nettention.Proud.HostID Host,
                Nettention.Proud.RmiContext Context,
                Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbNotifyFriendConnectInfo)
            {
                _cbNotifyFriendConnectInfo(Packet);
            }
            return true;
        };

        // One-shot: a second Friend_RequestFriendList issued before the reply replaces the stored
        // callback, so only the latest caller receives the list.
        m_S2CStub.ReplyFriendList = delegate(
                Nettention.Proud.HostID Host,
                Nettention.Proud.RmiContext Context,
                int Result,
                List<NetFriendInfo_Game> vecFriends)
        {
            if (null != _cbReplyFriendList)
            {
                _cbReplyFriendList(Result, vecFriends);
                _cbReplyFriendList = null;
            }
            return true;
        };

        // Only an int Result comes back, which is why the callback type here is ReceiveEvent.
        m_S2CStub.ReplyFriending = delegate(
                Nettention.Proud.HostID Host,
                Nettention.Proud.RmiContext Context,
                int Result)
        {
            if (null != _cbReplyFriending)
            {
                _cbReplyFriending(Result);
                _cbReplyFriending = null;
            }
            return true;
        };

        // Hands the caller the IDs the server reports as removed. These may differ from the
        // indexes sent if the server rejected only some of them.
        m_S2CStub.ReplyFriendingReject = delegate(
                Nettention.Proud.HostID Host,
                Nettention.Proud.RmiContext Context,
                int Result,
                List<int> vecRemovedID)
        {
            if (null != _cbReplyFriendingReject)
            {
                _cbReplyFriendingReject(Result, vecRemovedID);
                _cbReplyFriendingReject = null;
            }
            return true;
        };
        // Cleared after one reply, like the other Reply handlers.
        m_S2CStub.ReplyRecommendFriends = delegate(
                Nettention.Proud.HostID Host,
                Nettention.Proud.RmiContext Context,
                int Result,
                Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbReplyRecommendFriends)
            {
                _cbReplyRecommendFriends(Result, Packet);
                _cbReplyRecommendFriends = null;
            }
            return true;
        };
        m_S2CStub.ReplySearchUserByNick = delegate(
            Nettention.Proud.HostID Host,
                Nettention.Proud.RmiContext Context,
                int Result,
                Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbReplySearchUserByNick)
            {
                _cbReplySearchUserByNick(Result, Packet);
                _cbReplySearchUserByNick = null;
            }
            return true;
        };
        // Gifts from others arrive here and use the persistent listener. Replies to this client's
        // own gift request go through ReplySocialPointGift below and are one-shot.
        m_S2CStub.NotifySocialPointGift = delegate(
            Nettention.Proud.HostID Host,
                Nettention.Proud.RmiContext Context,
                Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbNotifySocialPointGift)
            {
                _cbNotifySocialPointGift(Packet);
            }
            return true;
        };
        m_S2CStub.ReplySocialPointGift = delegate(
            Nettention.Proud.HostID Host,
                Nettention.Proud.RmiContext Context,
                int Result,
                Nettention.Proud.ByteArray Packet)
        {
            if (null != _cbReplySocialPointGift)
            {
                _cbReplySocialPointGift(Result, Packet);
                _cbReplySocialPointGift = null;
            }
            return true;
        };
    }

    /// <summary>
    /// 콜백셋팅
    /// </summary>
    public void SetFriendCallFunctions(
        NetworkMain.ReceiveEventObjectOnly NotifyFriendAdd,
        NetworkMain.ReceiveEventObjectOnly NotifyFriendRequestList,
        NetworkMain.ReceiveEventObj NotifyFriendRemove,
        NetworkMain.ReceiveEventRMI NotifyFriendInfomation,
        NetworkMain.ReceiveEventObjectOnly NotifyFriendConnectInfo,
        NetworkMain.ReceiveEventObjectOnly NotifySocialPointGift)
    {
        // Each of the six listeners is replaced outright, so a null argument switches that
        // notification off. A caller that wants to keep a listener must pass it again.
        _cbNotifyFriendAdd = NotifyFriendAdd;
        _cbNotifyFriendRequestList = NotifyFriendRequestList;
        _cbNotifyFriendRemove = NotifyFriendRemove;
        _cbNotifyFriendInfomation = NotifyFriendInfomation;
        _cbNotifyFriendConnectInfo = NotifyFriendConnectInfo;
        _cbNotifySocialPointGift = NotifySocialPointGift;
    }

    /// <summary>
    /// 목록 요청(최초 요청)
    /// </summary>
    public void Friend_RequestFriendList(NetworkMain.ReceiveEventObj _cb)
    {
        // Stored before the send. The ReplyFriendList handler clears it after the first reply.
        _cbReplyFriendList = _cb;

        this.m_C2SProxy.RequestFriendList(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Friend_RequestFriendList()");
    }

    /// <summary>
    /// 친구 정보 요청(갱신 요청)
    /// </summary>
    public void Friend_RequestFriendInfomation(List<int> vecFriendsIndex)
    {
        // No callback is stored for this request, and the index list is sent exactly as given. Its
        // Count is read for the log only after the send.
        this.m_C2SProxy.RequestFriendInfomation(HostID.HostID_Server, RmiContext.ReliableSend, vecFriendsIndex);
        Debug.Log("NetworkMain - Friend_RequestFriendInfomation() IdxCnt:" + vecFriendsIndex.Count);
    }

    /// <summary>
    /// 친구 요청(간접적 친구신청)
    /// </summary>
    public void Friend_RequestFriending(string Nick, NetworkMain.ReceiveEvent _cb)
    {
        _cbReplyFriending = _cb;

        // The nickname is forwarded as given, with no trimming or empty check. The one-shot
        // ReplyFriending handler delivers the Result.
        this.m_C2SProxy.RequestFriending(HostID.HostID_Server, RmiContext.ReliableSend, Nick);
        Debug.Log("NetworkMain - Friend_RequestFriending()");
    }

    /// <summary>
    /// 신규 친구 요청(직접적 친구 등록 요청)
    /// </summary>
    public void Friend_RequestFriendingAccept(List<int> vecRequestIdxs)
    {
        // No callback is stored here, so nothing in this class waits specifically for this
        // request. The persistent friend listeners are the only handlers in this file left to
        // receive related server messages.
        this.m_C2SProxy.RequestFriendingAccept(HostID.HostID_Server, RmiContext.ReliableSend, vecRequestIdxs);
        Debug.Log("NetworkMain - Friend_RequestFriendingAccept() IdxCnt:" + vecRequestIdxs.Count);
    }

    /// <summary>
    /// 신규 친구 요청 거절
    /// </summary>
    public void Friend_RequestFriendingReject(List<int> vecRequestIdxs, NetworkMain.ReceiveEventObj _cb)
    {
        _cbReplyFriendingReject = _cb;

        // The indexes go out unchanged, and the reply's vecRemovedID is the list to trust
        // afterwards.
        this.m_C2SProxy.RequestFriendingReject(HostID.HostID_Server, RmiContext.ReliableSend, vecRequestIdxs);
        Debug.Log("NetworkMain - Friend_RequestFriendingReject() IdxCnt:" + vecRequestIdxs.Count);
    }

    /// <summary>
    /// 친구 삭제
    /// </summary>
    public void Friend_RequestFriendRmove(int FriendIndex)
    {
        // Fire-and-forget from this side. The persistent NotifyFriendRemove listener is the only
        // handler in this file that carries a removal result.
        this.m_C2SProxy.RequestFriendRemove(HostID.HostID_Server, RmiContext.ReliableSend, FriendIndex);
        Debug.Log("NetworkMain - Friend_RequestFriendRmove() Idx:" + FriendIndex);
    }

    /// <summary>
    /// 추천친구 요청
    /// </summary>
    public void Friend_RequestRecommendFriends(NetworkMain.ReceiveEventRMI _cb)
    {
        _cbReplyRecommendFriends = _cb;

        // Takes no filter arguments; the recommended users arrive as a raw packet for the callback
        // to parse.
        m_C2SProxy.RequestRecommendFriends(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Friend_RequestRecommendFriends()");
    }

    /// <summary>
    /// 친구검색(닉네임)
    /// </summary>
    public void Friend_RequestSearchUserByNick(string Nick, NetworkMain.ReceiveEventRMI _cb)
    {
        _cbReplySearchUserByNick = _cb;

        // The nickname is forwarded as given and also appears in the log.
        m_C2SProxy.RequestSearchUserByNick(HostID.HostID_Server, RmiContext.ReliableSend, Nick);
        Debug.Log("NetworkMain - Friend_RequestSearchUserByNick() Nick:" + Nick);
    }

    /// <summary>
    /// 사회 포인트 선물
    /// </summary>
    public void Friend_RequestSocialPointGift(List<int> vecFriendIdx, NetworkMain.ReceiveEventRMI _cb)
    {
        _cbReplySocialPointGift = _cb;

        // The whole list of friend indexes goes in a single request. Only the count is logged, not
        // the indexes themselves.
        m_C2SProxy.RequestSocialPointGift(HostID.HostID_Server, RmiContext.ReliableSend, vecFriendIdx);
        Debug.Log("NetworkMain - Friend_RequestSearchUserByNick() FriendCnt:" + vecFriendIdx.Count);
    }
    #endregion
}
