/*
 * Wires the exchange-shop replies from the main game connection to one-shot callbacks.
 * Exshop_Initialize binds a handler for each reply type. Each handler passes the result and
 * payload to the matching field's callback, if there is one, and then sets that field to null
 * whether or not a callback was present. The two request methods here store their callback and
 * send a list or refresh request, so each request gets at most one answer. Most replies carry a
 * raw ByteArray for the caller to decode, while the package purchases carry a shop data object
 * instead.
 */
using UnityEngine;
using System;
using Nettention.Proud;

public partial class NetworkMain : MonoBehaviour
{

    /// <summary>
    /// Every handler returns true to mark the message as handled. None of them inspects the result
    /// code, which leaves success and failure handling to the callback.
    /// </summary>
    private void Exshop_Initialize()
    {
        m_S2CStub.ReplyExShopMahonGetList = new EpicHeroS2C.Stub.ReplyExShopMahonGetListDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            if (mCB_Exshop_MahonGetList != null)
                mCB_Exshop_MahonGetList(_result, _packet);
            // The field is cleared even when no callback was set, so a reply with no waiting
            // request just empties the slot. The typed null matches the field's delegate type.
            mCB_Exshop_MahonGetList = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });

        // Refresh replies use separate fields from the get-list replies. A list request and a
        // refresh request can therefore wait at the same time without one consuming the other's
        // callback.
        m_S2CStub.ReplyExShopMahonRefreshList_CASH = new EpicHeroS2C.Stub.ReplyExShopMahonRefreshList_CASHDelegate((HostID Remote, RmiContext rmiContext, Int32 Result, ByteArray Packet) =>
        {
            if (mCB_Exshop_MahonRefreshList_CASH != null)
                mCB_Exshop_MahonRefreshList_CASH(Result, Packet);
            mCB_Exshop_MahonRefreshList_CASH = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });

        // Change replies likewise have their own field for each shop group.
        m_S2CStub.ReplyExShopMahonChange = new EpicHeroS2C.Stub.ReplyExShopMahonChangeDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            if (mCB_Exshop_MahonChange != null)
                mCB_Exshop_MahonChange(_result, _packet);
            mCB_Exshop_MahonChange = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });
        

        // The item, stadium and worldboss groups repeat the Mahon pattern: get list, refresh and
        // change, each with its own field.
        m_S2CStub.ReplyExShopItemGetList = new EpicHeroS2C.Stub.ReplyExShopItemGetListDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            if (mCB_Exshop_ItemGetList != null)
                mCB_Exshop_ItemGetList(_result, _packet);
            mCB_Exshop_ItemGetList = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });

        m_S2CStub.ReplyExShopItemRefreshList_CASH = new EpicHeroS2C.Stub.ReplyExShopItemRefreshList_CASHDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            if (mCB_Exshop_ItemRefreshList_CASH != null)
                mCB_Exshop_ItemRefreshList_CASH(_result, _packet);
            mCB_Exshop_ItemRefreshList_CASH = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });

        m_S2CStub.ReplyExShopItemChange = new EpicHeroS2C.Stub.ReplyExShopItemChangeDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            if (mCB_Exshop_ItemChange != null)
                mCB_Exshop_ItemChange(_result, _packet);
            mCB_Exshop_ItemChange = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });
        
        m_S2CStub.ReplyExShopStadiumGetList = new EpicHeroS2C.Stub.ReplyExShopStadiumGetListDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            if (mCB_Exshop_StadiumGetList != null)
                mCB_Exshop_StadiumGetList(_result, _packet);
            mCB_Exshop_StadiumGetList = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });

        m_S2CStub.ReplyExShopStadiumRefreshList_CASH = new EpicHeroS2C.Stub.ReplyExShopStadiumRefreshList_CASHDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            if (mCB_Exshop_StadiumRefreshList_CASH != null)
                mCB_Exshop_StadiumRefreshList_CASH(_result, _packet);
            mCB_Exshop_StadiumRefreshList_CASH = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });

        m_S2CStub.ReplyExShopStadiumChange = new EpicHeroS2C.Stub.ReplyExShopStadiumChangeDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            if (mCB_Exshop_StadiumChange != null)
                mCB_Exshop_StadiumChange(_result, _packet);
            mCB_Exshop_StadiumChange = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });
        
        m_S2CStub.ReplyExShopWorldbossGetList = new EpicHeroS2C.Stub.ReplyExShopWorldbossGetListDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            if (mCB_Exshop_WorldbossGetList != null)
                mCB_Exshop_WorldbossGetList(_result, _packet);
            mCB_Exshop_WorldbossGetList = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });

        m_S2CStub.ReplyExShopWorldbossRefreshList_CASH = new EpicHeroS2C.Stub.ReplyExShopWorldbossRefreshList_CASHDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            if (mCB_Exshop_WorldbossRefreshList_CASH != null)
                mCB_Exshop_WorldbossRefreshList_CASH(_result, _packet);
            mCB_Exshop_WorldbossRefreshList_CASH = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });

        m_S2CStub.ReplyExShopWorldbossChange = new EpicHeroS2C.Stub.ReplyExShopWorldbossChangeDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            if (mCB_Exshop_WorldbossChange != null)
                mCB_Exshop_WorldbossChange(_result, _packet);
            mCB_Exshop_WorldbossChange = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });
        
        // Purchase and confirmation replies use separate fields, so a buy request and its
        // confirmation can be outstanding together.
        m_S2CStub.ReplyExShopBuyCash = new EpicHeroS2C.Stub.ReplyExShopBuyCashDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            if (mCB_Exshop_BuyCash != null)
                mCB_Exshop_BuyCash(_result, _packet);
            mCB_Exshop_BuyCash = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });

        m_S2CStub.ReplyExShopBuyCashConfirm = new EpicHeroS2C.Stub.ReplyExShopBuyCashConfirmDelegate((HostID Remote, RmiContext RmiContext, Int32 Result, ByteArray Packet) => 
        {
            if (mCB_Exshop_BuyCashConfirm != null)
                mCB_Exshop_BuyCashConfirm(Result, Packet);
            mCB_Exshop_BuyCashConfirm = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });
        

        // Gold and stamina purchases follow the same one-shot pattern, passing the result and the
        // raw payload.
        m_S2CStub.ReplyExShopBuyGoldByCash = new EpicHeroS2C.Stub.ReplyExShopBuyGoldByCashDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            if (mCB_Exshop_BuyGoldByCash != null)
                mCB_Exshop_BuyGoldByCash(_result, _packet);
            mCB_Exshop_BuyGoldByCash = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });

        m_S2CStub.ReplyExShopBuyStaminaByCash = new EpicHeroS2C.Stub.ReplyExShopBuyStaminaByCashDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            if (mCB_Exshop_BuyStaminaByCash != null)
                mCB_Exshop_BuyStaminaByCash(_result, _packet);
            mCB_Exshop_BuyStaminaByCash = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });

        m_S2CStub.ReplyExShopBuyVIPGiftBox = new EpicHeroS2C.Stub.ReplyExShopBuyVIPGiftBoxDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            // The reply is ReplyExShopBuyVIPGiftBox but the field is mCB_Exshop_VIPGiftBoxBuy. The
            // two must stay paired when either one is renamed.
            if (mCB_Exshop_VIPGiftBoxBuy != null)
                mCB_Exshop_VIPGiftBoxBuy(_result, _packet);
            mCB_Exshop_VIPGiftBoxBuy = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });

        // ReplyExMahon feeds mCB_Exshop_AllRoundMahonExchange rather than a field named after the
        // reply.
        m_S2CStub.ReplyExMahon = new EpicHeroS2C.Stub.ReplyExMahonDelegate((HostID _remote, RmiContext _rmiContext, Int32 _result, ByteArray _packet) => 
        {
            if (mCB_Exshop_AllRoundMahonExchange != null)
                mCB_Exshop_AllRoundMahonExchange(_result, _packet);
            mCB_Exshop_AllRoundMahonExchange = (NetworkMain.ReceiveEventRMI)null;
            return true;
        });

        // Package replies carry a NetTotalShopInfoData instead of a ByteArray. It is passed as
        // object to a ReceiveEventObj callback, and the receiver must cast it back.
        m_S2CStub.ReplyExShopBuyPackage = new EpicHeroS2C.Stub.ReplyExShopBuyPackageDelegate((HostID Remote, RmiContext RmiContext, Int32 Result, NetTotalShopInfoData totalShopData) => 
        {
            if (mCB_Exshop_BuyPackage != null)
                mCB_Exshop_BuyPackage(Result, (object)totalShopData);
            mCB_Exshop_BuyPackage = (NetworkMain.ReceiveEventObj)null;
            return true;
        });

        m_S2CStub.ReplyExShopBuyPackageConfirm = new EpicHeroS2C.Stub.ReplyExShopBuyPackageConfirmDelegate((HostID Remote, RmiContext RmiContext, Int32 Result, NetTotalShopInfoData totalShopData) => 
        {
            if (mCB_Exshop_BuyPackageConfirm != null)
                mCB_Exshop_BuyPackageConfirm(Result, (object)totalShopData);
            mCB_Exshop_BuyPackageConfirm = (NetworkMain.ReceiveEventObj)null;
            return true;
        });
        
        Debug.Log((object)"NetworkMain :: Exshop_Initialize");
    }

    /// <summary>
    /// The callback is stored before sending. If this is called again before the reply, the earlier
    /// callback is replaced and never called.
    /// </summary>
    public void Exshop_RequestMahonGetList(NetworkMain.ReceiveEventRMI _cb)
    {
        mCB_Exshop_MahonGetList = _cb;
        m_C2SProxy.RequestExShopMahonGetList(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Exshop_RequestMahonGetList()");
    }

    public void Exshop_RequestRefreshListMahon_CASH(ReceiveEventRMI _cb)
    {
        // Uses the same ordering as the list request but its own field, so a pending list request
        // is not affected.
        mCB_Exshop_MahonRefreshList_CASH = _cb;
        m_C2SProxy.RequestExShopMahonRefreshList_CASH(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - Exshop_RequestRefreshListMahon_CASH()");
    }
}
