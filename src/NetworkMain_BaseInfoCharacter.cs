/*
 * Client-side networking layer for account, team, tutorial, VIP, shop, inventory, hero, mercenary
 * and transformer requests. Each public request method stores the caller's callback in a field for
 * that one reply type and then sends a reliable RMI to the server. The matching stub handler,
 * installed by BaseInfo_Initialize or Character_Initialize, passes the result code as an int and
 * any payload to that callback, then clears the field, so each stored callback runs at most once.
 * Each reply type has a single callback slot, so a second request sent before the first reply
 * arrives replaces the earlier callback. The two Initialize methods must run before replies
 * arrive.
 */
using Nettention.Proud;
using UnityEngine;

public partial class NetworkMain : MonoBehaviour
{
    /// <summary>
    /// Assigns the base-info, team, tutorial, VIP, shop-count and inventory-expansion reply
    /// handlers on m_S2CStub. Every handler checks its callback field, calls the callback with the
    /// result cast to int plus the payload, then nulls the field. A duplicate or late reply
    /// therefore finds nothing to call and is dropped. Unless this has run, no handler from this
    /// code exists for these replies.
    /// </summary>
    private void BaseInfo_Initialize()
    {
        m_S2CStub.ReplyUserBaseInformation =
            (_remote, _rmiContext, _result, BaseInfo) =>
            {
                // The account snapshot is cached on InfoMgr.PTR before the callback check and
                // whatever the result code is. Even a reply that no caller is waiting for
                // refreshes the cached account data.
                InfoMgr.PTR._kAccountInfo = BaseInfo;
                if (mCB_BaseInfo_RequestAll != null)
                {
                    mCB_BaseInfo_RequestAll((int)_result);
                    // Nulling after the call makes the callback one-shot. If the callback itself
                    // calls BaseInfo_RequestAll again, the new callback it stores is erased by
                    // this line. The second reply then finds no callback.
                    mCB_BaseInfo_RequestAll = null;
                }

                // Returning true reports the message as handled to the ProudNet stub, including
                // when no callback was waiting.
                return true;
            };

        // vecTeam goes to the callback unchanged and is not cached, unlike the account and
        // daily-count replies.
        m_S2CStub.ReplyTeamInformation =
            (remote, rmiContext, Result, vecTeam) =>
            {
                if (mCB_BaseInfo_RequestTeamInformation != null)
                {
                    mCB_BaseInfo_RequestTeamInformation((int)Result, vecTeam);
                    mCB_BaseInfo_RequestTeamInformation = null;
                }

                return true;
            };

        // The regular team-change replies each use their own callback field. A hero change and a
        // transformer change can be pending at the same time without overwriting each other's
        // callback.
        m_S2CStub.ReplyTeamHeroChange =
            (_remote, _rmiContext, _result, Team) =>
            {
                if (mCB_TeamHeroChange != null)
                {
                    mCB_TeamHeroChange((int)_result, Team);
                    mCB_TeamHeroChange = null;
                }

                return true;
            };

        m_S2CStub.ReplyTeamTransformerChange =
            (_remote, _rmiContext, _result, Team) =>
            {
                if (mCB_TeamTransChange != null)
                {
                    mCB_TeamTransChange((int)_result, Team);
                    mCB_TeamTransChange = null;
                }

                return true;
            };

        m_S2CStub.ReplyTeamMercenaryChange =
            (_remote, _rmiContext, _result, Team) =>
            {
                if (mCB_TeamMercenaryChange != null)
                {
                    mCB_TeamMercenaryChange((int)_result, Team);
                    mCB_TeamMercenaryChange = null;
                }

                return true;
            };

        // Regular-team buff equip. The PVP version, ReplyEquipMercenaryForPVPTeamBuff, keeps its
        // callback in a separate field.
        m_S2CStub.ReplyEquipMercenaryForTeamBuff =
            (_remote, _rmiContext, Result, Team) =>
            {
                if (mCB_EquipMercenaryForTeamBuff != null)
                {
                    mCB_EquipMercenaryForTeamBuff((int)Result, Team);
                    mCB_EquipMercenaryForTeamBuff = null;
                }

                return true;
            };

        // PVP team replies use fields separate from the regular team ones, so a PVP change and a
        // regular change can be pending together.
        m_S2CStub.ReplyPVPTeamHeroChange =
            (_remote, _rmiContext, _result, Packet) =>
            {
                if (mCB_PVPTeamHeroChange != null)
                {
                    mCB_PVPTeamHeroChange((int)_result, Packet);
                    mCB_PVPTeamHeroChange = null;
                }

                return true;
            };

        m_S2CStub.ReplyPVPTeamTransformerChange =
            (_remote, _rmiContext, _result, Team) =>
            {
                if (mCB_PVPTeamTransChange != null)
                {
                    mCB_PVPTeamTransChange((int)_result, Team);
                    mCB_PVPTeamTransChange = null;
                }

                return true;
            };

        m_S2CStub.ReplyPVPTeamMercenaryChange =
            (_remote, _rmiContext, _result, Team) =>
            {
                if (mCB_PVPTeamMercenaryChange != null)
                {
                    mCB_PVPTeamMercenaryChange((int)_result, Team);
                    mCB_PVPTeamMercenaryChange = null;
                }

                return true;
            };

        m_S2CStub.ReplyEquipMercenaryForPVPTeamBuff =
            (_remote, _rmiContext, Result, Team) =>
            {
                if (mCB_EquipMercenaryForPVPTeamBuff != null)
                {
                    mCB_EquipMercenaryForPVPTeamBuff((int)Result, Team);
                    mCB_EquipMercenaryForPVPTeamBuff = null;
                }

                return true;
            };

        // Paired with TryTeamBuffSlotOpen. The packet goes to a ReceiveEventRMI callback.
        m_S2CStub.ReplyTeamBuffSlotOpen =
            (_remote, _rmiContext, Result, Packet) =>
            {
                if (mCB_TeamBuffSlotOpen != null)
                {
                    mCB_TeamBuffSlotOpen((int)Result, Packet);
                    mCB_TeamBuffSlotOpen = null;
                }

                return true;
            };

        m_S2CStub.ReplyUserGetDailyCount =
            (_remote, _rmiContext, _result, daily) =>
            {
                // Daily counts are cached on InfoMgr.PTR on every reply, before the callback
                // check. The cache is updated even when no BaseInfo_RequestUserGetDailyCount
                // callback is waiting.
                InfoMgr.PTR._pDailyInfo = daily;
                if (mCB_BaseInfo_RequestGetDailyCount != null)
                {
                    mCB_BaseInfo_RequestGetDailyCount((int)_result, daily);
                    mCB_BaseInfo_RequestGetDailyCount = null;
                }

                return true;
            };

        // The cleared tutorial IDs go straight to the callback. Tutorial progress is not cached
        // here.
        m_S2CStub.ReplyTutorialInfomation =
            (remote, RmiContext, Result, vecTutorialClearIDs) =>
            {
                if (mCB_TutorialInfo != null)
                {
                    mCB_TutorialInfo((int)Result, vecTutorialClearIDs);
                    mCB_TutorialInfo = null;
                }

                return true;
            };

        // Tutorial start and skip replies carry only a result code, so their callbacks take a
        // single int.
        m_S2CStub.ReplyTutorialStart =
            (remote, RmiContext, Result) =>
            {
                if (mCB_TutorialStart != null)
                {
                    mCB_TutorialStart((int)Result);
                    mCB_TutorialStart = null;
                }

                return true;
            };

        m_S2CStub.ReplyTutorialClear =
            (remote, RmiContext, Result, Packet) =>
            {
                if (mCB_TutorialClear != null)
                {
                    mCB_TutorialClear((int)Result, Packet);
                    mCB_TutorialClear = null;
                }

                return true;
            };

        m_S2CStub.ReplyTutorialDraw =
            (remote, RmiContext, Result, Packet) =>
            {
                if (mCB_TutorialDraw != null)
                {
                    mCB_TutorialDraw((int)Result, Packet);
                    mCB_TutorialDraw = null;
                }

                return true;
            };

        // The VIP payload is passed on without caching.
        m_S2CStub.ReplyVIPInfomation =
            (remote, RmiContext, Result, VIP) =>
            {
                if (mCB_VIPInfo != null)
                {
                    mCB_VIPInfo((int)Result, VIP);
                    mCB_VIPInfo = null;
                }

                return true;
            };

        m_S2CStub.ReplyTutorialSkip =
            (remote, RmiContext, Result) =>
            {
                if (mCB_TutorialSkip != null)
                {
                    mCB_TutorialSkip((int)Result);
                    mCB_TutorialSkip = null;
                }

                return true;
            };
			 
        // The total shop count is passed through without caching, unlike the daily count.
        m_S2CStub.ReplyUserGetTotalShopCount = (_remote, _rmiContext, _result, totalshop) =>
        {
            if (mCB_BaseInfo_RequestGetTotalShopCount != null)
            {
                mCB_BaseInfo_RequestGetTotalShopCount((int)_result, totalshop);
                mCB_BaseInfo_RequestGetTotalShopCount = null;
            }

            return true;
        };

        // Item and mercenary inventory expansion replies use separate fields, so both requests can
        // be pending together.
        m_S2CStub.ReplyItemInvenExpand = (remote, RmiContext, Result, Packet) =>
        {
            if (mCB_RequestItemInvenExpand != null)
            {
                mCB_RequestItemInvenExpand((int) Result, Packet);
                mCB_RequestItemInvenExpand = null;
            }

            return true;
        };

        m_S2CStub.ReplyMercenaryInvenExpand = (remote, RmiContext, Result, Packet) =>
        {
            if (mCB_RequestMercInvenExpand != null)
            {
                mCB_RequestMercInvenExpand((int) Result, Packet);
                mCB_RequestMercInvenExpand = null;
            }

            return true;
        };

    }

    #region Public.
    /// <summary>
    /// This is the only request method here that checks HasServerConnection. With no connection it
    /// returns before storing _cb, so that callback is never called. Any callback already waiting
    /// from an earlier call stays in place.
    /// </summary>
    public void BaseInfo_RequestAll(ReceiveEvent _cb)
    {
        if (false == m_netClient.HasServerConnection())
            return;

        // Assigning replaces any callback still waiting from an earlier call. When a reply
        // arrives, only the latest caller is notified. Every request method below follows the same
        // rule.
        mCB_BaseInfo_RequestAll = _cb;
        m_C2SProxy.RequestUserBaseInformation(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - BaseInfo_RequestAll()");
    }

    /// <summary>
    /// Sends with no connection check, like every request method after it.
    /// </summary>
    public void BaseInfo_RequestTeamInformation(ReceiveEventObj _cb)
    {
        mCB_BaseInfo_RequestTeamInformation = _cb;
        m_C2SProxy.RequestTeamInformation(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - BaseInfo_RequestTeamInformation()");
    }

    public void BaseInfo_RequestTeamHeroChange(int TeamIdx, int _hero_idx, ReceiveEventObj _cb)
    {
        mCB_TeamHeroChange = _cb;
        // TeamIdx is narrowed to byte. In C#'s default unchecked context, values outside 0 to 255
        // wrap: 257 is sent as 1, and -1 as 255.
        m_C2SProxy.RequestTeamHeroChange(HostID.HostID_Server, RmiContext.ReliableSend, (byte)TeamIdx, _hero_idx);
        Debug.Log("NetworkMain - BaseInfo_RequestTeamHeroChange()");
    }

    public void BaseInfo_RequestTeamTransChange(int TeamIdx, int _trans_idx, ReceiveEventObj _cb)
    {
        mCB_TeamTransChange = _cb;
        m_C2SProxy.RequestTeamTransformerChange(HostID.HostID_Server, RmiContext.ReliableSend, (byte)TeamIdx, _trans_idx);
        Debug.Log("NetworkMain - BaseInfo_RequestTeamTransChange()");
    }

    /// <summary>
    /// Both mercenary indexes travel in one request and come back through one callback.
    /// </summary>
    public void BaseInfo_RequestTeamMercenaryChange(int TeamIdx, int _mercenary_1_idx, int _mercenary_2_idx, ReceiveEventObj _cb)
    {
        mCB_TeamMercenaryChange = _cb;
        m_C2SProxy.RequestTeamMercenaryChange(HostID.HostID_Server, RmiContext.ReliableSend, (byte)TeamIdx, _mercenary_1_idx, _mercenary_2_idx);
        Debug.Log("NetworkMain - BaseInfo_RequestTeamMercenaryChange()");
    }

    public void EquipMercenaryForTeamBuff(int TeamIdx, int SlotNum, int MercenaryServerID, ReceiveEventObj _cb)
    {
        mCB_EquipMercenaryForTeamBuff = _cb;
        // TeamIdx and SlotNum are both narrowed to byte, while MercenaryServerID stays int. With
        // the same wrapping, SlotNum 256 goes out as 0.
        m_C2SProxy.RequestEquipMercenaryForTeamBuff(HostID.HostID_Server, RmiContext.ReliableSend, (byte)TeamIdx, (byte)SlotNum, MercenaryServerID);
        Debug.Log("NetworkMain - EquipMercenaryForTeamBuff() Slot=" + SlotNum.ToString() + " MercServerID=" + MercenaryServerID.ToString());
    }

    /// <summary>
    /// Takes no team index, unlike BaseInfo_RequestTeamHeroChange. Its callback is ReceiveEventRMI
    /// rather than ReceiveEventObj.
    /// </summary>
    public void BaseInfo_RequestPVPTeamHeroChange(int _hero_idx, ReceiveEventRMI _cb)
    {
        mCB_PVPTeamHeroChange = _cb;
        m_C2SProxy.RequestPVPTeamHeroChange(HostID.HostID_Server, RmiContext.ReliableSend, _hero_idx);
        Debug.Log("NetworkMain - BaseInfo_RequestPVPTeamHeroChange()");
    }

    public void BaseInfo_RequestPVPTeamTransformerChange(int _trans_idx, ReceiveEventObj _cb)
    {
        mCB_PVPTeamTransChange = _cb;
        m_C2SProxy.RequestPVPTeamTransformerChange(HostID.HostID_Server, RmiContext.ReliableSend, _trans_idx);
        Debug.Log("NetworkMain - BaseInfo_RequestPVPTeamTransformerChange()");
    }

    public void BaseInfo_RequestPVPTeamMercenaryChange(int _mercenary_1_idx, int _mercenary_2_idx, ReceiveEventObj _cb)
    {
        mCB_PVPTeamMercenaryChange = _cb;
        m_C2SProxy.RequestPVPTeamMercenaryChange(HostID.HostID_Server, RmiContext.ReliableSend, _mercenary_1_idx,
            _mercenary_2_idx);
        Debug.Log("NetworkMain - BaseInfo_RequestPVPTeamMercenaryChange()");
    }

    /// <summary>
    /// Only SlotNum is narrowed to byte here, because the PVP request carries no team index.
    /// </summary>
    public void EquipMercenaryForPVPTeamBuff(int SlotNum, int MercenaryServerID, ReceiveEventObj _cb)
    {
        mCB_EquipMercenaryForPVPTeamBuff = _cb;
        m_C2SProxy.RequestEquipMercenaryForPVPTeamBuff(HostID.HostID_Server, RmiContext.ReliableSend, (byte)SlotNum, MercenaryServerID);
        Debug.Log("NetworkMain - EquipMercenaryForPVPTeamBuff() Slot=" + SlotNum.ToString() + " MercServerID=" + MercenaryServerID.ToString());
    }

    /// <summary>
    /// Sends a notification only. No callback is stored, and no handler here waits for a reply to
    /// it.
    /// </summary>
    public void BaseInfo_NotifyPowerUpdated(int TeamPower)
    {
        m_C2SProxy.NotifyPowerUpdated(HostID.HostID_Server, RmiContext.ReliableSend, TeamPower);
        Debug.Log("NetworkMain - BaseInfo_NotifyPVPPowerUpdated() PVPTeamPower=" + TeamPower.ToString());
    }

    /// <summary>
    /// Takes no slot or team argument. The result and packet arrive through mCB_TeamBuffSlotOpen.
    /// </summary>
    public void TryTeamBuffSlotOpen(ReceiveEventRMI _cb)
    {
        mCB_TeamBuffSlotOpen = _cb;
        m_C2SProxy.RequestTeamBuffSlotOpen(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - RequestTeamBuffSlotOpen");
    }

    public void BaseInfo_RequestUserGetDailyCount(ReceiveEventObj _cb)
    {
        mCB_BaseInfo_RequestGetDailyCount = _cb;
        m_C2SProxy.RequestUserGetDailyCount(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - BaseInfo_RequestUserGetDailyCount()");
    }

    public void RequestTutorialInfomation(ReceiveEventObj _cb)
    {
        mCB_TutorialInfo = _cb;
        m_C2SProxy.RequestTutorialInfomation(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - RequestTutorialInfomation()");
    }

    /// <summary>
    /// Uses ReceiveEvent because ReplyTutorialStart returns only a result code.
    /// </summary>
    public void RequestTutorialStart(int TutorialID, ReceiveEvent _cb)
    {
        mCB_TutorialStart = _cb;
        m_C2SProxy.RequestTutorialStart(HostID.HostID_Server, RmiContext.ReliableSend, TutorialID);
        Debug.Log("NetworkMain - RequestTutorialStart() TutorialID=" + TutorialID);
    }

    public void RequestTutorialClear(int TutorialID, ReceiveEventRMI _cb)
    {
        mCB_TutorialClear = _cb;
        m_C2SProxy.RequestTutorialClear(HostID.HostID_Server, RmiContext.ReliableSend, TutorialID);
        Debug.Log("NetworkMain - RequestTutorialClear() TutorialID=" + TutorialID);
    }

    public void RequestTutorialDraw(int TutorialID, int DrawType, ReceiveEventRMI _cb)
    {
        mCB_TutorialDraw = _cb;
        // DrawType is narrowed to byte, so with unchecked wrapping 258 would be sent as 2.
        // TutorialID stays int.
        m_C2SProxy.RequestTutorialDraw(HostID.HostID_Server, RmiContext.ReliableSend, TutorialID, (byte)DrawType);
        Debug.Log("NetworkMain - RequestTutorialDraw() TutorialID=" + TutorialID.ToString() + " Ty=" + DrawType.ToString());
    }

    /// <summary>
    /// Takes no tutorial ID. The reply carries only a result code.
    /// </summary>
    public void RequestTutorialSkip(ReceiveEvent _cb)
    {
        mCB_TutorialSkip = _cb;
        m_C2SProxy.RequestTutorialSkip(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - RequestTutorialSkip()");
    }

    public void RequestVIPInfomation(ReceiveEventObj _cb)
    {
        mCB_VIPInfo = _cb;
        m_C2SProxy.RequestVIPInfomation(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - RequestVIPInfomation()");
    }
	 
    /// <summary>
    /// The reply reaches the callback through ReplyUserGetTotalShopCount, with nothing written to
    /// InfoMgr.
    /// </summary>
    public void BaseInfo_RequestGetTotalShopCount(ReceiveEventObj _cb)
    {
        mCB_BaseInfo_RequestGetTotalShopCount = _cb;
        m_C2SProxy.RequestUserGetTotalShopCount(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - BaseInfo_RequestUserGetDailyCount()");
    }

    /// <summary>
    /// Sends no amount. The reply packet goes to a ReceiveEventRMI callback.
    /// </summary>
    public void BaseInfo_RequestItemInvenExpand(ReceiveEventRMI _cb)
    {
        mCB_RequestItemInvenExpand = _cb;
        m_C2SProxy.RequestItemInvenExpand(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - BaseInfo_RequestItemInvenExpand()");
    }

    public void BaseInfo_RequestMercenaryInvenExpand(ReceiveEventRMI _cb)
    {
        mCB_RequestMercInvenExpand = _cb;
        m_C2SProxy.RequestMercenaryInvenExpand(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - BaseInfo_RequestMercenaryInvenExpand()");
    }

    #endregion

    /// <summary>
    /// Assigns the hero, mercenary, transformer and HP-potion reply handlers with the same store,
    /// call and null pattern as BaseInfo_Initialize. It ends with one log line. Must run before
    /// replies to the Character_ request methods arrive.
    /// </summary>
    private void Character_Initialize()
    {
        m_S2CStub.ReplyHeroNew = (remote, rmiContext, _result, TotalCash, Packet) =>
        {
            if (mCB_Character_HeroNew != null)
            {
                // The hero-creation reply carries an extra TotalCash value, cast to int alongside
                // the result. ReceiveEventHeroNew therefore gets three values: result, cash total
                // and packet.
                mCB_Character_HeroNew((int)_result, (int)TotalCash, Packet);
                mCB_Character_HeroNew = null;
            }
            return true;
        };

        m_S2CStub.ReplyHeroInformation =
            (remote, rmiContext, _result, Packet) =>
            {
                if (mCB_Character_HeroInfomation != null)
                {
                    mCB_Character_HeroInfomation((int)_result, Packet);
                    mCB_Character_HeroInfomation = null;
                }

                return true;
            };

        // The hero equip reply returns only a result code, so the caller's ReceiveEvent receives
        // no updated hero data.
        m_S2CStub.ReplyHeroEquip =
            (remote, rmiContext, _result) =>
            {
                if (mCB_Character_HeroEquip != null)
                {
                    mCB_Character_HeroEquip((int)_result);
                    mCB_Character_HeroEquip = null;
                }

                return true;
            };

        // The new mercenary's packet goes straight to the callback, with no caching in this layer.
        m_S2CStub.ReplyMercenaryNew = (_remote, _rmiContext, _result, _packet) =>
        {
            if (mCB_Character_MercenaryNew != null)
            {
                mCB_Character_MercenaryNew((int)_result, _packet);
                mCB_Character_MercenaryNew = null;
            }

            return true;
        };

        // vecMerc is handed over as received.
        m_S2CStub.ReplyMercenaryInformation =
            (_remote, _rmiContext, _result, vecMerc) =>
            {
                if (mCB_Character_MercenaryInfomation != null)
                {
                    mCB_Character_MercenaryInfomation((int)_result, vecMerc);
                    mCB_Character_MercenaryInfomation = null;
                }

                return true;
            };

        m_S2CStub.ReplyMercenaryEquip =
            (_remote, _rmiContext, _result, _packet) =>
            {
                if (mCB_Character_MercenaryEquip != null)
                {
                    mCB_Character_MercenaryEquip((int)_result, _packet);
                    mCB_Character_MercenaryEquip = null;
                }

                return true;
            };

        m_S2CStub.ReplyMercenaryEnchantUp =
            (_remote, _rmiContext, _result, _packet) =>
            {
                if (mCB_Character_MercenaryEnchantUp != null)
                {
                    mCB_Character_MercenaryEnchantUp((int)_result, _packet);
                    mCB_Character_MercenaryEnchantUp = null;
                }

                return true;
            };

        m_S2CStub.ReplyMercenaryGradeUp =
            (_remote, _rmiContext, _result, _packet) =>
            {
                if (mCB_Character_MercenaryGradeUp != null)
                {
                    mCB_Character_MercenaryGradeUp((int)_result, _packet);
                    mCB_Character_MercenaryGradeUp = null;
                }

                return true;
            };

        m_S2CStub.ReplyMercenaryFusion =
            (_remote, _rmiContext, _result, _packet) =>
            {
                if (mCB_Character_MercenaryFusion != null)
                {
                    mCB_Character_MercenaryFusion((int)_result, _packet);
                    mCB_Character_MercenaryFusion = null;
                }

                return true;
            };

        m_S2CStub.ReplyMercenarySell =
            (_remote, _rmiContext, _result, _packet) =>
            {
                if (mCB_Character_MercenarySell != null)
                {
                    mCB_Character_MercenarySell((int)_result, _packet);
                    mCB_Character_MercenarySell = null;
                }

                return true;
            };

        // Transformer handlers follow the same shape as the mercenary ones: create, information,
        // enchant-up and grade-up, each with its own field.
        m_S2CStub.ReplyTransNew =
            (_remote, _rmiContext, _result, Packet) =>
            {
                if (mCB_Character_TransNew != null)
                {
                    mCB_Character_TransNew((int)_result, Packet);
                    mCB_Character_TransNew = null;
                }

                return true;
            };

        m_S2CStub.ReplyTransInformation =
            (_remote, _rmiContext, _result, vecTrans) =>
            {
                if (mCB_Character_TransInfomation != null)
                {
                    mCB_Character_TransInfomation((int)_result, vecTrans);
                    mCB_Character_TransInfomation = null;
                }

                return true;
            };

        m_S2CStub.ReplyTransEnchantUp =
            (_remote, _rmiContext, _result, _packet) =>
            {
                if (mCB_Character_TransEnchantUp != null)
                {
                    mCB_Character_TransEnchantUp((int)_result, _packet);
                    mCB_Character_TransEnchantUp = null;
                }

                return true;
            };

        m_S2CStub.ReplyTransGradeUp =
            (_remote, _rmiContext, _result, _packet) =>
            {
                if (mCB_Character_TransGradeUp != null)
                {
                    mCB_Character_TransGradeUp((int)_result, _packet);
                    mCB_Character_TransGradeUp = null;
                }

                return true;
            };

        // The HP-potion reply uses the same one-shot pattern. Its callback receives the result and
        // packet.
        m_S2CStub.ReplyItemUseUseHPPotion =
            (_remote, _rmiContext, _result, _packet) =>
            {
                if (mCB_Character_Use_Hp_potion != null)
                {
                    mCB_Character_Use_Hp_potion((int)_result, _packet);
                    mCB_Character_Use_Hp_potion = null;
                }

                return true;
            };

        // Runs once, after all Character_Initialize handlers are assigned.
        Debug.Log("NetworkMain :: Character_Initialize");
    }

    #region Public.
    /// <summary>
    /// The callback type ReceiveEventHeroNew matches the three-value reply handled in
    /// Character_Initialize.
    /// </summary>
    public void Character_RequestHeroNew(int HeroTableID, ReceiveEventHeroNew _cb)
    {
        mCB_Character_HeroNew = _cb;
        m_C2SProxy.RequestHeroNew(HostID.HostID_Server, RmiContext.ReliableSend, HeroTableID);
        Debug.Log("NetworkMain - Character_RequestNewHero() HeroTableID=" + HeroTableID);
    }

    /// <summary>
    /// HeroTableID selects the hero. The reply packet is passed on without caching.
    /// </summary>
    public void Character_RequestHeroInformation(int HeroTableID, ReceiveEventObj _cb)
    {
        mCB_Character_HeroInfomation = _cb;
        m_C2SProxy.RequestHeroInformation(HostID.HostID_Server, RmiContext.ReliableSend, HeroTableID);
        Debug.Log("NetworkMain - Character_RequestHeroInformation() HeroTableID =" + HeroTableID);
    }

    /// <summary>
    /// Sends the hero ID, equipment part and item UID as plain ints with no narrowing, unlike the
    /// team requests.
    /// </summary>
    public void Character_RequestHeroEquip(int HeroTableID, int _part, int ItemUID, ReceiveEvent _cb)
    {
        mCB_Character_HeroEquip = _cb;
        m_C2SProxy.RequestHeroEquip(HostID.HostID_Server, RmiContext.ReliableSend, HeroTableID, _part, ItemUID);
        Debug.Log("NetworkMain - Character_RequestHeroEquip() + heroid=" + HeroTableID + " part=" + _part + " item_idx=" + ItemUID);
    }

    /// <summary>
    /// A new mercenary is requested by its base ID. The reply packet goes to a ReceiveEventRMI
    /// callback.
    /// </summary>
    public void Character_RequestMercenaryNew(int MercenaryBaseID, ReceiveEventRMI _cb)
    {
        mCB_Character_MercenaryNew = _cb;
        m_C2SProxy.RequestMercenaryNew(HostID.HostID_Server, RmiContext.ReliableSend, MercenaryBaseID);
        Debug.Log("NetworkMain - Character_RequestMercenaryNew() MercenaryBaseID=" + MercenaryBaseID);
    }

    public void Character_RequestMercenaryInformation(int _mercenary_idx, ReceiveEventObj _cb)
    {
        mCB_Character_MercenaryInfomation = _cb;
        m_C2SProxy.RequestMercenaryInformation(HostID.HostID_Server, RmiContext.ReliableSend, _mercenary_idx);
        Debug.Log("NetworkMain - Character_RequestMercenaryInformation() _mercenary_idx=" + _mercenary_idx);
    }

    /// <summary>
    /// Mirrors hero equip, but this reply carries a packet, so the callback is ReceiveEventRMI
    /// rather than ReceiveEvent.
    /// </summary>
    public void Character_RequestMercenaryEquip(int _mercenary_idx, int _part, int _item_idx, ReceiveEventRMI _cb)
    {
        mCB_Character_MercenaryEquip = _cb;
        m_C2SProxy.RequestMercenaryEquip(HostID.HostID_Server, RmiContext.ReliableSend, _mercenary_idx, _part, _item_idx);
        Debug.Log("NetworkMain - Character_RequestMercenaryEquip() mercenary_idx=" + _mercenary_idx + " part=" + _part + " item_idx=" + _item_idx);
    }

    /// <summary>
    /// Sends only the mercenary index. The result and packet come back through
    /// mCB_Character_MercenaryEnchantUp.
    /// </summary>
    public void Character_RequestMercenaryEnchantUp(int _mercenary_idx, ReceiveEventRMI _cb)
    {
        mCB_Character_MercenaryEnchantUp = _cb;
        m_C2SProxy.RequestMercenaryEnchantUp(HostID.HostID_Server, RmiContext.ReliableSend, _mercenary_idx);
        Debug.Log("NetworkMain - Character_RequestMercenaryEnchantUp() _mercenary_idx=" + _mercenary_idx);
    }
    #endregion
}
