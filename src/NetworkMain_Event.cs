/*
 * Handles mission, coupon and event-info traffic on the main game connection. Request methods
 * store a one-shot callback in a field and send the request. Event_Initialize binds the reply
 * handlers, which invoke the stored callback once and then clear it. The mission list callback
 * stays registered and fires on every notification, and the event start, end and clear messages
 * are accepted without action.
 */
using UnityEngine;
using System;
using Nettention.Proud;

public partial class NetworkMain : MonoBehaviour
{
    /// <summary>
    /// Handlers return true to mark each message as handled. Each one-shot field is cleared only
    /// when it is non-null, after its callback runs.
    /// </summary>
    private void Event_Initialize()
    {
        m_S2CStub.ReplyMissionClear = new EpicHeroS2C.Stub.ReplyMissionClearDelegate((HostID remote, RmiContext rmiContext, Int32 Result, ByteArray Packet) =>
        {
            if(mCB_MissionClearResult!=null)
            {
                // Example: two RequestMissionClear calls before any reply leave only the second
                // callback. The first reply consumes it and clears the field, so the second reply
                // is dropped.
                mCB_MissionClearResult(Result, Packet);
                mCB_MissionClearResult = null;
            }
            return true;
        });


        m_S2CStub.NotifyMissionInfomation = new EpicHeroS2C.Stub.NotifyMissionInfomationDelegate((HostID remote, RmiContext rmiContext, System.Collections.Generic.List<NetMissionData> vecMission) => 
        {
            // This callback is not cleared after use. Every notification reaches
            // mCB_MissionListUpdate, with the list passed as object.
            Debug.Log("Mission Info Notified! MissionCnt=" + vecMission.Count);
            if (mCB_MissionListUpdate != null)
                mCB_MissionListUpdate((object)vecMission);
            return true;
        });

        m_S2CStub.ReplyMissionExpireUpdate = new EpicHeroS2C.Stub.ReplyMissionExpireUpdateDelegate((HostID remote, RmiContext rmiContext, Int32 Result) => 
        {
            if (mCB_MissionExpireUpdate != null)
            {
                mCB_MissionExpireUpdate(Result);
                mCB_MissionExpireUpdate = null;
            }
            return true;
        });

        m_S2CStub.ReplyCouponReward = new EpicHeroS2C.Stub.ReplyCouponRewardDelegate((HostID remote, RmiContext rmiContext, Int32 Result) => 
        {
            if (mCB_CouponReward != null)
            {
                mCB_CouponReward(Result);
                mCB_CouponReward = null;
            }
            return true;
        });

        m_S2CStub.ReplyEventInfoURL = new EpicHeroS2C.Stub.ReplyEventInfoURLDelegate((HostID remote, RmiContext rmiContext, Int32 Result, System.Collections.Generic.List<string> URLs) => 
        {
            if (mCB_EventInfoURL != null)
            {
                mCB_EventInfoURL(Result, URLs);
                mCB_EventInfoURL = null;
            }
            return true;
        });
        
        m_S2CStub.ReplyCouponEventInfo = new EpicHeroS2C.Stub.ReplyCouponEventInfoDelegate((HostID remote, RmiContext rmiContext, Int32 Result, System.Collections.Generic.List<NetCouponEventInfo> vecCouponEvent) => 
        {
            if (mCB_CouponEventInfo != null)
            {
                mCB_CouponEventInfo(Result, vecCouponEvent);
                mCB_CouponEventInfo = null;
            }
            return true;
        });

        // Event start, end and clear messages are accepted without any action.
        m_S2CStub.NotifyEventStart = new EpicHeroS2C.Stub.NotifyEventStartDelegate((HostID remote, RmiContext rmiContext, Int32 eventID, Int32 clearCondition) =>
        {

            return true;
        });

        m_S2CStub.NotifyEventEnd = new EpicHeroS2C.Stub.NotifyEventEndDelegate((HostID remote, RmiContext rmiContext, Int32 evenID) =>
        {
        
            return true;
        });

        m_S2CStub.ReplyEventClear = new EpicHeroS2C.Stub.ReplyEventClearDelegate((HostID remote, RmiContext rmiContext, Int32 result, Int32 rewardGold, Int32 rewardItemID, Int32 rewardItemCount) =>
        {

            return true;
        });

    }

    public void RequestMissionClear(Int32 MissionID, ReceiveEventRMI _cb)
    {
        // The callback is stored before sending, so it is already set when the reply handler reads
        // the field.
        mCB_MissionClearResult = _cb;
        m_C2SProxy.RequestMissionClear(HostID.HostID_Server, RmiContext.ReliableSend, MissionID);
        Debug.Log("NetworkMain - RequestMissionClear() Mission=" + MissionID);
    }

    public void SetupMissionListUpdateCallBack(ReceiveEventObjectOnly _cb)
    {
        mCB_MissionListUpdate = _cb;
    }

    public void RequestMissionExpireUpdate(Int32 MissionID, ReceiveEvent _cb)
    {
        mCB_MissionExpireUpdate = _cb;
        m_C2SProxy.RequestMissionExpireUpdate(HostID.HostID_Server, RmiContext.ReliableSend, MissionID);
        Debug.Log("NetworkMain - RequestMissionExpireUpdate() Mission=" + MissionID);
    }

    /// <summary>
    /// The coupon type byte and code string are sent as given. The result reaches the callback as
    /// an integer.
    /// </summary>
    public void RequestCouponReward(Byte CouponType, String Coupon, ReceiveEvent _cb)
    {
        mCB_CouponReward = _cb;
        m_C2SProxy.RequestCouponReward(HostID.HostID_Server, RmiContext.ReliableSend, CouponType, Coupon);
        Debug.Log("NetworkMain - RequestCouponReward() Coupon=" + Coupon);
    }

    public void RequestEventInfoURL(ReceiveEventObj _cb)
    {
        mCB_EventInfoURL = _cb;
        m_C2SProxy.RequestEventInfoURL(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - RequestEventInfoURL()");
    }

    public void RequestCouponEventInfo(ReceiveEventObj _cb)
    {
        mCB_CouponEventInfo = _cb;
        m_C2SProxy.RequestCouponEventInfo(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - RequestCouponEventInfo()");
    }

    /// <summary>
    /// Unlike the other requests, no callback is stored here, and the ReplyEventClear handler
    /// ignores the reply.
    /// </summary>
    public void RequestEventClear(Int32 eventID)
    {
        m_C2SProxy.RequestEventClear(HostID.HostID_Server, RmiContext.ReliableSend, eventID);
    }
}
