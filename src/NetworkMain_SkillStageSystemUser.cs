/*
 * Client-side request and reply handling for skills, stages and dungeons, the system version check
 * and user accounts, all sent through the ProudNet proxy m_C2SProxy and received through the stub
 * m_S2CStub. Each public request method stores the caller's callback in its own field and then
 * sends one RMI to HostID_Server. The matching stub delegate, installed by Stage_Initialize,
 * System_Initialize or User_Initialize, calls that field once with the result and usually a
 * ByteArray packet, then sets it to null. Each reply kind has a single field, so only one request
 * of a kind can wait for its reply at a time. Push messages such as error notices, post notices
 * and the all-client kick or notice instead use callbacks registered once and never cleared by
 * their handlers.
 */
using System.Collections.Generic;
using Nettention.Proud;
using UnityEngine;

public partial class NetworkMain : MonoBehaviour
{
    #region 영웅 스킬 요청s

    /// <summary>
    /// Sends a level-up request for one skill by its server ID. Like every request method here, it
    /// writes the callback field before sending, so the field is already set when the reply handler
    /// reads it. A level-up callback that is still waiting is silently replaced.
    /// </summary>
    public void SkillLevelUp(int SkillServerID, ReceiveEventRMI _cb)
    {

        mCB_SkillLevelup = _cb;
        // ReliableSend is ProudNet's reliable, ordered delivery; every request in this class
        // targets HostID_Server.
        m_C2SProxy.RequestSkillLevelUp(HostID.HostID_Server, RmiContext.ReliableSend, SkillServerID);
        Debug.Log("NetworkMain - RequestSkillLevelUp() SkillServerID=" + SkillServerID);
    }

    /// <summary>
    /// Sends the hero table ID followed by four skill server IDs, in the fixed order slot 2, 3, 4,
    /// 5, which must match the parameter order of RequestSkillEquip on the proxy. Its callback is a
    /// ReceiveEventObj rather than the (result, packet) ReceiveEventRMI used by most stage
    /// requests.
    /// </summary>
    public void SkillEquip(int HeroTalbeID,int Skill2ServerID,int Skill3ServerID,int Skill4ServerID,int Skill5ServerID, ReceiveEventObj _cb)
    {
        mCB_SkillEquip = _cb;
        m_C2SProxy.RequestSkillEquip(HostID.HostID_Server, RmiContext.ReliableSend, HeroTalbeID, Skill2ServerID, Skill3ServerID, Skill4ServerID, Skill5ServerID);
        Debug.Log("NetworkMain - RequestSkillEquip() HeroTalbeID="+ HeroTalbeID+ "Skill2ServerID="+ Skill2ServerID+ "Skill3ServerID="+ Skill3ServerID+ "Skill4ServerID="+ Skill4ServerID+ "Skill5ServerID="+ Skill5ServerID);
    }
    #endregion

    #region 스테이지 요청는
    /// <summary>
    /// Installs the stub delegates for skill-adjacent stage, infinity, special and daily dungeon
    /// replies. Assignment replaces any earlier delegate, so running it again only rebinds the same
    /// handlers. The stage request methods below depend on these handlers: without them a stored
    /// callback is never invoked or cleared.
    /// </summary>
    private void Stage_Initialize()
    {
        // Every reply handler in this method follows one pattern: if its field holds a callback,
        // call it with the server's result code and packet, then null the field. For example,
        // Stage_RequestStageClear(101, A) followed by Stage_RequestStageClear(102, B) before any
        // reply leaves B in the field. The first reply calls B and clears it, and the second finds
        // null and is dropped.
        m_S2CStub.ReplyStageClear  = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCB_Stage_StageClear != null)
            {
                mCB_Stage_StageClear(_result, _packet);
                // The field is cleared after the callback returns. A callback that starts another
                // request of the same kind from inside itself therefore has its new callback wiped
                // by this line.
                mCB_Stage_StageClear = null;
            }

            // Returns true whatever _result holds; failure codes are not filtered here but passed
            // on for the callback to interpret.
            return true;
        };

        m_S2CStub.ReplyStageGetSave  = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCB_Stage_StageGetSave != null)
            {
                mCB_Stage_StageGetSave(_result, _packet);
                mCB_Stage_StageGetSave = null;
            }

            return true;
        };

        m_S2CStub.ReplyStageUseTreasure = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCB_Stage_StageUseTreasure != null)
            {
                mCB_Stage_StageUseTreasure(_result, _packet);
                mCB_Stage_StageUseTreasure = null;
            }
            return true;
        };

        // Consumes the callback stored by Stage_RequestStagePlayStart.
        m_S2CStub.ReplyStagePlayStart  = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCbStageStart != null)
            {
                mCbStageStart(_result, _packet);
                mCbStageStart = null;
            }

            return true;
        };

        // Consumes the callback stored by Stage_RequestInfinityPlayStart; infinity start and
        // infinity clear use separate fields, so both can be waiting at once.
        m_S2CStub.ReplyInfinityPlayStart  = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCbInfinityStart != null)
            {
                mCbInfinityStart(_result, _packet);
                mCbInfinityStart = null;
            }

            return true;
        };

        // Single fast-auto clear and the five-times variant below have separate fields, so one of
        // each can be outstanding together.
        m_S2CStub.ReplyStageClearFastAuto = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCbFastAuto != null)
            {
                mCbFastAuto(_result, _packet);
                mCbFastAuto = null;
            }

            return true;
        };

        m_S2CStub.ReplyStageClearFastAutoFiveTimes = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCbFastAutoFiveTimes != null)
            {
                mCbFastAutoFiveTimes(_result, _packet);
                mCbFastAutoFiveTimes = null;
            }

            return true;
        };

        // Consumes the callback stored by Stage_RequestStageClearCheat.
        m_S2CStub.ReplyStageClearCheat = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCbStageClearCheat != null)
            {
                mCbStageClearCheat(_result, _packet);
                mCbStageClearCheat = null;
            }

            return true;
        };

        // The field name mCbRandomMonterReward is used as spelled in its declaration.
        m_S2CStub.ReplyRandomMonsterReward = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCbRandomMonterReward != null)
            {
                mCbRandomMonterReward(_result, _packet);
                mCbRandomMonterReward = null;
            }

            return true;
        };

        // Consumes the callback stored by RequestHeroRevive.
        m_S2CStub.ReplyHeroRevive = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCbHeroRevive != null)
            {
                mCbHeroRevive(_result, _packet);
                mCbHeroRevive = null;
            }

            return true;
        };

        // Special and daily dungeon start and clear replies each have their own field, so a start
        // callback is never answered by a clear reply.
        m_S2CStub.ReplySpecialPlayStart = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCbSpecialPlayStart != null)
            {
                mCbSpecialPlayStart(_result, _packet);
                mCbSpecialPlayStart = null;
            }
            return true;
        };

        m_S2CStub.ReplySpecialClear = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCbSpecialDungeonClear != null)
            {
                mCbSpecialDungeonClear(_result, _packet);
                mCbSpecialDungeonClear = null;
            }
            return true;
        };
        
        m_S2CStub.ReplyDailyPlayStart = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCbDailyPlayStart != null)
            {
                mCbDailyPlayStart(_result, _packet);
                mCbDailyPlayStart = null;
            }
            return true;
        };

        m_S2CStub.ReplyDailyClear = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCbDailyDungeonClear != null)
            {
                mCbDailyDungeonClear(_result, _packet);
                mCbDailyDungeonClear = null;
            }
            return true;
        };

        // The three enter-clear replies for low and high special stages and for daily stages
        // follow the same one-shot pattern.
        m_S2CStub.ReplySpecialLowStageEnterClear = delegate (HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
          {
            if (mCbSpecialLowStageEnterClear != null)
            {
                mCbSpecialLowStageEnterClear(_result, _packet);
                mCbSpecialLowStageEnterClear = null;
            }

            return true;
          };

        m_S2CStub.ReplySpecialHighStageEnterClear = delegate (HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
          {
            if (mCbSpecialHighStageEnterClear != null)
            {
                mCbSpecialHighStageEnterClear(_result, _packet);
                mCbSpecialHighStageEnterClear = null;
            }

            return true;
          };

        m_S2CStub.ReplyDailyStageEnterClear = delegate (HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
          {
            if (mCbDailyStageEnterClear != null)
            {
                mCbDailyStageEnterClear(_result, _packet);
                mCbDailyStageEnterClear = null;
            }

            return true;
          };

        // Infinity info, point reward info and point reward get are independent fields; requesting
        // info does not cancel a waiting reward-get callback.
        m_S2CStub.ReplyInfinityInfo  = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCbInfinityInfo != null)
            {
                mCbInfinityInfo(_result, _packet);
                mCbInfinityInfo = null;
            }
            return true;
        };

        m_S2CStub.ReplyInfinityClear  = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCbInfinityClear != null)
            {
                mCbInfinityClear(_result, _packet);
                mCbInfinityClear = null;
            }
            return true;
        };

        m_S2CStub.ReplyInfinityPointRewardInfo = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCbInfinityPointRewardInfo != null)
            {
                mCbInfinityPointRewardInfo(_result, _packet);
                mCbInfinityPointRewardInfo = null;
            }
            return true;
        };

        m_S2CStub.ReplyInfinityPointRewardGet  = delegate(HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
        {
            if (mCbInfinityPointRewardGet != null)
            {
                mCbInfinityPointRewardGet(_result, _packet);
                mCbInfinityPointRewardGet = null;
            }
            return true;
        };

        // This reply carries only the result code with no packet, so its callback is a
        // ReceiveEvent that takes just the int.
        m_S2CStub.ReplyInfinityRankRewardGet = delegate (HostID remote, RmiContext rmiContext, int _result)
          {
            if (mCbInfinityRankRewardGet != null)
            {
                mCbInfinityRankRewardGet(_result);
                mCbInfinityRankRewardGet = null;
            }
            return true;
          };

        m_S2CStub.ReplyInfinityRankList = delegate (HostID remote, RmiContext rmiContext, int _result, ByteArray _packet)
          {
            if (mCbInfinityRankList != null)
            {
                mCbInfinityRankList(_result, _packet);
                mCbInfinityRankList = null;
            }
            return true;
          };

        Debug.Log("NetworkMain :: Stage_Initialize");
    }
    
    /// <summary>
    /// Sends RequestInfinityRankList with startRank forwarded unchanged; the ranking data arrives
    /// as the ByteArray in the reply.
    /// </summary>
    public void StageReplyInfinityRankList(int startRank, ReceiveEventRMI _cb)
    {
        mCbInfinityRankList = _cb;
        m_C2SProxy.RequestInfinityRankList(HostID.HostID_Server, RmiContext.ReliableSend, startRank);
    }

    /// <summary>
    /// Despite the Reply in its name, this sends RequestInfinityRankRewardGet and registers the
    /// callback for its reply.
    /// </summary>
    public void Stage_ReplyInfinityRankRewardGet(ReceiveEvent _cb)
    {
        mCbInfinityRankRewardGet = _cb;
        m_C2SProxy.RequestInfinityRankRewardGet(HostID.HostID_Server, RmiContext.ReliableSend);
    }

    /// <summary>
    /// Sends RequestInfinityPointRewardGet for the given reward index and registers the reply
    /// callback; the two other Stage_Reply methods nearby also send requests.
    /// </summary>
    public void Stage_ReplyInfinityPointRewardGet(int rewardIdx, ReceiveEventRMI _cb)
    {
        mCbInfinityPointRewardGet = _cb;
        m_C2SProxy.RequestInfinityPointRewardGet(HostID.HostID_Server, RmiContext.ReliableSend, rewardIdx);
    }

    public void Stage_ReplyInfinityPointRewardInfo(ReceiveEventRMI _cb)
    {
        mCbInfinityPointRewardInfo = _cb;
        m_C2SProxy.RequestInfinityPointRewardInfo(HostID.HostID_Server, RmiContext.ReliableSend);
    }
    
    /// <summary>
    /// Infinity info request with no arguments; the reply packet is handed to the callback
    /// undecoded.
    /// </summary>
    public void Stage_RequestInfinityInfo(ReceiveEventRMI _cb)
    {
        mCbInfinityInfo = _cb;
        m_C2SProxy.RequestInfinityInfo(HostID.HostID_Server, RmiContext.ReliableSend);
    }

    /// <summary>
    /// Fire-and-forget notice with no callback and no reply handler here; the final argument is
    /// always true.
    /// </summary>
    public void Stage_NotifyInfinityDeathInfo(int characterType, int characterID)
    {
        m_C2SProxy.NotifyInfinityDeathInfo(HostID.HostID_Server, RmiContext.ReliableSend, characterType, characterID, true);
    }

    /// <summary>
    /// Overwrites any clear callback still waiting, as traced in the ReplyStageClear handler.
    /// </summary>
    public void Stage_RequestStageClear(int _stage_id, ReceiveEventRMI _cb)
    {
        mCB_Stage_StageClear = _cb;
        m_C2SProxy.RequestStageClear(HostID.HostID_Server, RmiContext.ReliableSend, _stage_id);
        Debug.Log("NetworkMain - Stage_RequestStageClear() stage_id=" + _stage_id);
    }

    /// <summary>
    /// The theme number is forwarded as-is; the saved data comes back in the reply packet.
    /// </summary>
    public void Stage_RequestStageGetSave(int _theme, ReceiveEventRMI _cb)
    {
        mCB_Stage_StageGetSave = _cb;
        m_C2SProxy.RequestStageGetSave(HostID.HostID_Server, RmiContext.ReliableSend, _theme);
        Debug.Log("NetworkMain - Stage_RequestStageGetSave() theme=" + _theme);
    }

    /// <summary>
    /// Sends theme and kind together; the reply goes to mCB_Stage_StageUseTreasure.
    /// </summary>
    public void Stage_RequestStageUseTreasure(int _theme, int _kind, ReceiveEventRMI _cb)
    {
        mCB_Stage_StageUseTreasure = _cb;
        m_C2SProxy.RequestStageUseTreasure(HostID.HostID_Server, RmiContext.ReliableSend, _theme, _kind);
        Debug.Log("NetworkMain - Stage_RequestStageUseTreasure() theme=" + _theme + " kind=" + _kind);
    }

    /// <summary>
    /// Stores the callback for ReplyStagePlayStart before sending the stage ID.
    /// </summary>
    public void Stage_RequestStagePlayStart(int stageId, ReceiveEventRMI cb)
    {
        mCbStageStart = cb;

        m_C2SProxy.RequestStagePlayStart(HostID.HostID_Server, RmiContext.ReliableSend, stageId);
        Debug.Log("NetworkMain - Stage_RequestStagePlayStart() stageId=" + stageId);
    }

    public void Stage_RequestInfinityPlayStart(int stageId, ReceiveEventRMI cb)
    {
        mCbInfinityStart = cb;
        m_C2SProxy.RequestInfinityPlayStart(HostID.HostID_Server, RmiContext.ReliableSend, stageId);
        Debug.Log("NetworkMain - Stage_RequestInfinityPlayStart()");
    }

    public void Stage_RequestInfinityPlayClear(int stageID, ReceiveEventRMI cb)
    {
        mCbInfinityClear = cb;
        m_C2SProxy.RequestInfinityClear(HostID.HostID_Server, RmiContext.ReliableSend, stageID);
        Debug.Log("NetworkMain - Stage_RequestInfinityPlayClear()");
    }
    
    /// <summary>
    /// A single fast-auto clear; the five-times request below uses a different RMI and field.
    /// </summary>
    public void Stage_RequestClearFastAuto(int stageId, ReceiveEventRMI cb)
    {
        mCbFastAuto = cb;
        m_C2SProxy.RequestStageClearFastAuto(HostID.HostID_Server, RmiContext.ReliableSend, stageId);
        Debug.Log("NetworkMain - Stage_RequestClearFastAuto()");
    }
    
    public void Stage_RequestClearFastAutoFiveTimes(int stageId, ReceiveEventRMI cb)
    {
        mCbFastAutoFiveTimes = cb;
        m_C2SProxy.RequestStageClearFastAutoFiveTimes(HostID.HostID_Server, RmiContext.ReliableSend, stageId);
        Debug.Log("NetworkMain - Stage_RequestClearFastAutoFiveTimes()");
    }

    /// <summary>
    /// Same pattern as an ordinary clear but through RequestStageClearCheat and its own field.
    /// </summary>
    public void Stage_RequestStageClearCheat(int stageId, ReceiveEventRMI cb)
    {
        mCbStageClearCheat = cb;
        m_C2SProxy.RequestStageClearCheat(HostID.HostID_Server, RmiContext.ReliableSend, stageId);
        Debug.Log("NetworkMain - RequestStageClearCheat()");
    }

    /// <summary>
    /// Takes no arguments; the server chooses the reward and returns it in the reply packet.
    /// </summary>
    public void RequestRandomMonsterReward(ReceiveEventRMI cb)
    {
        mCbRandomMonterReward = cb;
        m_C2SProxy.RequestRandomMonsterReward(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - RequestRandomMonsterReward()");
    }

    public void RequestHeroRevive(ReceiveEventRMI cb)
    {
        mCbHeroRevive = cb;
        m_C2SProxy.RequestHeroRevive(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - RequestHeroRevive()");
    }

    /// <summary>
    /// Sent with SecureReliableSend like the login traffic rather than plain ReliableSend, and it
    /// expects no reply.
    /// </summary>
    public void Stage_NotifyGamePlayStatus(NetDungeonPlayStatusData infoData)
    {
        m_C2SProxy.NotifyGamePlayStatus(HostID.HostID_Server, RmiContext.SecureReliableSend, infoData);
        Debug.Log("NetworkMain - Stage_NotifyGamePlayStatus()");
    }

    /// <summary>
    /// Special and daily dungeon start and clear each take a stage ID and store a callback in their
    /// own field.
    /// </summary>
    public void Stage_RequestSpecialPlayStart(int StageID, ReceiveEventRMI cb)
    {
        mCbSpecialPlayStart = cb;
        m_C2SProxy.RequestSpecialPlayStart(HostID.HostID_Server, RmiContext.ReliableSend, StageID);
        Debug.Log("NetworkMain - Stage_RequestSpecialPlayStart()");
    }

    public void Stage_RequestSpecialClear(int StageID, ReceiveEventRMI cb)
    {
        mCbSpecialDungeonClear = cb;
        m_C2SProxy.RequestSpecialClear(HostID.HostID_Server, RmiContext.ReliableSend, StageID);
        Debug.Log("NetworkMain - Stage_RequestSpecialClear()");
    }

    public void Stage_RequestDailyPlayStart(int StageID, ReceiveEventRMI cb)
    {
        mCbDailyPlayStart = cb;
        m_C2SProxy.RequestDailyPlayStart(HostID.HostID_Server, RmiContext.ReliableSend, StageID);
        Debug.Log("NetworkMain - Stage_RequestDailyPlayStart()");
    }

    public void Stage_RequestDailyClear(int StageID, ReceiveEventRMI cb)
    {
        mCbDailyDungeonClear = cb;
        m_C2SProxy.RequestDailyClear(HostID.HostID_Server, RmiContext.ReliableSend, StageID);
        Debug.Log("NetworkMain - Stage_RequestDailyClear()");
    }
    #endregion

    #region  시스템 요청s, 에러 메시지 셋업
    /// <summary>
    /// Installs the version-reply handler and the persistent error handler. The error handler reads
    /// mCB_ErrorMessage on every notice, so SetupErrorMessageCallback can be called before or after
    /// this.
    /// </summary>
    private void System_Initialize()
    {
        // One-shot: the version callback is called once and cleared, like the stage replies.
        m_S2CStub.ReplySystemVersion = delegate(HostID _remote, RmiContext _rmiContext, int _result)
        {
            if (mCB_System_RequestVersion != null)
            {
                mCB_System_RequestVersion(_result);
                mCB_System_RequestVersion = null;
            }
            return true;
        };

        // Unlike the reply handlers, this one never clears its field: every error notice goes to
        // the same callback, and notices are dropped while it is null.
        m_S2CStub.NotifyError = delegate(HostID Remote, RmiContext Context, int Result)
        {
            if (mCB_ErrorMessage != null)
            {
                mCB_ErrorMessage(Result);
            }
            return true;
        };

        Debug.Log("NetworkMain :: System_Initialize");
    }

    /// <summary>
    /// Sends the client's DB type, version numbers and RMI count so the server can check that both
    /// sides agree.
    /// </summary>
    public void System_RequestVersion(ReceiveEvent _cb)
    {
        int Major=0;
        int Minor=0;
        int Build=0;
        // Major, Minor and Build are filled through out parameters before the request is built.
        Instance.GetServerVersion(out Major, out Minor, out Build);
        mCB_System_RequestVersion = _cb;

        // rmiCnt is the length of the first dimension of the proxy's RMI ID list, giving the count
        // of RMIs this client knows.
        int rmiCnt = m_C2SProxy.GetRmiIDList().GetLength(0);

        m_C2SProxy.RequestSystemVersion(HostID.HostID_Server, RmiContext.ReliableSend, GetDbType(), Major, Minor, Build, rmiCnt);
        Debug.Log("NetworkMain - System_RequestVersion() Service : " + eServerType.ToString() + " Ver(Major.Minor.Build) : " + 0.ToString() + "." + 7.ToString() + "." + 0.ToString() + " -RMICount : " + rmiCnt);
    }

    /// <summary>
    /// Registers the persistent error callback read by NotifyError; passing null stops error
    /// delivery.
    /// </summary>
    public void SetupErrorMessageCallback(ReceiveEvent _cb)
    {
        mCB_ErrorMessage = _cb;
    }
    #endregion

    #region 사용자 정보 요청s
    /// <summary>
    /// Installs the account, nickname, post, package, transfer and broadcast handlers. Five
    /// login-style replies share mCB_User_Login, and three of them also answer
    /// mCB_User_RegisterUser.
    /// </summary>
    private void User_Initialize()
    {
        // m_nickName is overwritten before the callback runs and whatever _result is, so it holds
        // the server's string even after a failed login.
        m_S2CStub.ReplyLogin = delegate(HostID _remote, RmiContext _rmiContext, int _result, string NickName, byte LoginType)
        {
            m_nickName = NickName;
            if (mCB_User_Login != null)
            {
                mCB_User_Login(_result, LoginType);
                mCB_User_Login = null;
            }

            return true;
        };

        // Login callback runs only when set and _result is 0. With _result 0 the login callback
        // gets (0, LoginType) and is cleared, then the register callback gets 0. With _result 5
        // only the register callback gets 5, and the login callback stays set for a later login
        // reply. The else branch logs on either cause.
        m_S2CStub.ReplyUserNew = delegate(HostID _remote, RmiContext _rmiContext, int _result, string NickName, byte LoginType)
        {
            m_nickName = NickName;
            if (mCB_User_Login != null && _result == 0)
            {
                mCB_User_Login(_result, LoginType);
                mCB_User_Login = null;
            }
            else
                Debug.Log("NetworkMain - mCB_User_Login() is null");

            // The registration callback receives every result, success or failure, and is cleared.
            if (mCB_User_RegisterUser != null)
            {
                mCB_User_RegisterUser(_result);
                mCB_User_RegisterUser = null;
            }
            else
                Debug.Log("NetworkMain - mCB_User_RegisterUser() is null");
            return true;
        };

        // Guest login answers only the login callback and stores the guest name as the nickname.
        m_S2CStub.ReplyGuestLogin = delegate(HostID _remote, RmiContext _rmiContext, int _result, string GuestName, byte LoginType)
        {
            m_nickName = GuestName;
            if (mCB_User_Login != null)
            {
                mCB_User_Login(_result, LoginType);
                mCB_User_Login = null;
            }

            return true;
        };

        // Same gating as ReplyUserNew, minus the log lines: a nonzero result skips and keeps the
        // login callback but still reports to the registration callback.
        m_S2CStub.ReplyUserNewGuest = delegate(HostID _remote, RmiContext _rmiContext, int _result, string GuestName, byte LoginType)
        {
            m_nickName = GuestName;

            if (mCB_User_Login != null)
            {
                if (_result == 0)
                {
                    mCB_User_Login(_result, LoginType);
                    mCB_User_Login = null;
                }
            }

            if (mCB_User_RegisterUser != null)
            {
                mCB_User_RegisterUser(_result);
                mCB_User_RegisterUser = null;
            }

            return true;
        };

        // Google login is gated on _result 0 like the new-user replies, and it also answers and
        // clears a registration callback if one is still waiting.
        m_S2CStub.ReplyGooglePlusLogin = delegate(HostID _remote, RmiContext _rmiContext, int _result, string NickName, byte LoginType)
        {
            m_nickName = NickName;

            if (mCB_User_Login != null)
            {
                if (_result == 0)
                {
                    mCB_User_Login(_result, LoginType);
                    mCB_User_Login = null;
                }
            }

            if (mCB_User_RegisterUser != null)
            {
                mCB_User_RegisterUser(_result);
                mCB_User_RegisterUser = null;
            }

            return true;
        };

        // Nickname creation reports only a result code.
        m_S2CStub.ReplyCreateNick = delegate(HostID remote, RmiContext rmiContext, int _result)
        {
            if (mCB_User_NickName != null)
            {
                mCB_User_NickName(_result);
                mCB_User_NickName = null;
            }
            return true;
        };

        // Nickname change returns a result and packet; the check below returns a result and a
        // bool.
        m_S2CStub.ReplyChangeNick = delegate(HostID remote, RmiContext rmiContext, int Result, ByteArray Packet)
        {
            if (mCB_User_NickChange != null)
            {
                mCB_User_NickChange(Result, Packet);
                mCB_User_NickChange = null;
            }
            return true;
        };

        // CheckResult is passed on untouched, beside the result code, as the object argument of
        // the ReceiveEventObj callback.
        m_S2CStub.ReplyChangeNickCheck = delegate(HostID remote, RmiContext rmiContext, int Result, bool CheckResult)
        {
            if (mCB_User_NickChangeCheck != null)
            {
                mCB_User_NickChangeCheck(Result, CheckResult);
                mCB_User_NickChangeCheck = null;
            }

            return true;
        };
        
        m_S2CStub.ReplyReceivePost = delegate (HostID remote, RmiContext RmiContext, int Result, ByteArray Packet)
          {
            if (mCB_ReceivePost != null)
            {
                mCB_ReceivePost(Result, Packet);
                mCB_ReceivePost = null;
            }
            return true;
        };
        
        // The post list is passed through as received.
        m_S2CStub.NotifyPostInfomation = delegate (HostID remote, RmiContext RmiContext, System.Collections.Generic.List<NetPostData> vecPost)
        {
            if (mCB_OnNotifyPost != null)
            {
                mCB_OnNotifyPost(vecPost);
            }

            return true;
        };

        // The field name m_CB_BaseInfo_RequestGreeings is used as declared; it pairs with
        // BaseInfo_RequestUpdateGreetings.
        m_S2CStub.ReplyGreetings = delegate (HostID remote, RmiContext rmiContext, int Result, ByteArray Packet)
        {
            if (m_CB_BaseInfo_RequestGreeings != null)
            {
                m_CB_BaseInfo_RequestGreeings(Result, Packet);
                m_CB_BaseInfo_RequestGreeings = null;
            }
            return true;
        };

        m_S2CStub.ReplyUsePackageItem = delegate (HostID remote, RmiContext rmiContext, int _result, ByteArray Packet)
        {
            if (m_CB_UsePackageItem != null)
            {
                m_CB_UsePackageItem(_result, Packet);
                m_CB_UsePackageItem = null;
            }
            return true;
        };

        // Id/password account transfer reports only a result code.
        m_S2CStub.ReplyAccountTransfer = delegate (HostID remote, RmiContext rmiContext, int _result)
        {
            if (m_CB_User_Transfer != null)
            {
                m_CB_User_Transfer(_result);
                m_CB_User_Transfer = null;
            }
            return true;
        };

        // The Google transfer reply adds a byte transResult, passed to the callback after the
        // result code.
        m_S2CStub.ReplyAccountTransferToGoogle = delegate (HostID remote, RmiContext rmiContext, int _result
          , byte transResult)
        {
            if (m_CB_User_TransferToGoogle != null)
            {
                m_CB_User_TransferToGoogle(_result, transResult);
                m_CB_User_TransferToGoogle = null;
            }
            return true;
        };

        // Consumes the callback stored by RequestUsePlayPoint.
        m_S2CStub.ReplyUsePlayPoint = delegate (HostID remote, RmiContext rmiContext, int _result, ByteArray packet)
        {
            if (m_CB_User_UsePlayPoint != null)
            {
                m_CB_User_UsePlayPoint(_result, packet);
                m_CB_User_UsePlayPoint = null;
            }
            return true;
        };

        // Receive-all has its own field, separate from the single-post receive above.
        m_S2CStub.ReplyAllReceivePost = delegate (HostID remote, RmiContext rmiContext, int _result, ByteArray packet)
        {
            if (mCB_AllReceivePost != null)
            {
                mCB_AllReceivePost(_result, packet);
                mCB_AllReceivePost = null;
            }
            return true;
        };

        // Broadcast kick: called on every message, never cleared, dropped while the callback is
        // null.
        m_S2CStub.NotifyAllClientKick = delegate (HostID remote, RmiContext RmiContext, int _result, string _msg)
         {
            if (m_CB_OnNotifyAllClientKick != null)
            {
                m_CB_OnNotifyAllClientKick(_result, _msg);
            }

           return true;
         };

        m_S2CStub.NotifyAllClientNotify = delegate (HostID remote, RmiContext RmiContext, int _result, string _msg)
         {
            if (m_CB_OnNotifyAllClientNotify != null)
            {
                m_CB_OnNotifyAllClientNotify(_result, _msg);
            }

          return true;
         };

        // This reply handler leaves its field set after calling it, so each later drop-out reply
        // reaches the same callback again.
        m_S2CStub.ReplyAccountDropOut = delegate (HostID remote, RmiContext RmiContext, int _result)
         {
            if (m_CB_User_DropOut != null)
            {
                m_CB_User_DropOut(_result);
            }

             return true;
         };

        Debug.Log("NetworkMain :: User_Initialize");
    }

    /// <summary>
    /// mCB_User_Login is shared by every login and registration request, so starting a second login
    /// before the first reply replaces the first callback.
    /// </summary>
    public void User_RequestLoginWithIdPw(string id, string pw, ReceiveEventObj cb)
    {
        mCB_User_Login = cb;
        m_C2SProxy.RequestLogin(HostID.HostID_Server, RmiContext.SecureReliableSend, id, pw);
        Debug.Log("NetworkMain - User_RequestLoginWithIdPw() id=" + HostID.HostID_Server);
    }

    /// <summary>
    /// The auth code goes out over SecureReliableSend; the reply is ReplyGooglePlusLogin.
    /// </summary>
    public void User_RequestGooglePlusLogin(string AuthCode, ReceiveEventObj cb)
    {
        mCB_User_Login = cb;
        m_C2SProxy.RequestGooglePlusLogin(HostID.HostID_Server, RmiContext.SecureReliableSend, AuthCode);
        Debug.Log("NetworkMain - User_RequestGooglePlusLogin()");
    }

    /// <summary>
    /// RequsetGuestLogin is the proxy method's own spelling.
    /// </summary>
    public void User_RequestGuestLogin(string DeviceInfo, string GuestID, ReceiveEventObj cb)
    {
        mCB_User_Login = cb;
        m_C2SProxy.RequsetGuestLogin(HostID.HostID_Server, RmiContext.SecureReliableSend, DeviceInfo, GuestID);
        Debug.Log("NetworkMain - User_RequestGuestLogin()");
    }

    /// <summary>
    /// A successful sign-up also logs in, so the reply answers cbLogin as well as cbRegister.
    /// </summary>
    public void User_RequestRegisterUser(string id, string pw, int OsType, ReceiveEventObj cbLogin, ReceiveEvent cbRegister)
    {
        mCB_User_Login = cbLogin;
        mCB_User_RegisterUser = cbRegister;
        m_C2SProxy.RequestUserNew(HostID.HostID_Server, RmiContext.SecureReliableSend, id, pw, OsType);
        Debug.Log("NetworkMain - User_RequestRegisterUser() id=" + id);
    }

    /// <summary>
    /// Sets both callbacks like User_RequestRegisterUser; the reply ReplyUserNewGuest calls the
    /// login one only on result 0.
    /// </summary>
    public void User_RequestRegisterGuest(string DeviceInfo, int OsType, ReceiveEventObj cbLogin, ReceiveEvent cbRegister)
    {
        mCB_User_Login = cbLogin;
        mCB_User_RegisterUser = cbRegister;
        m_C2SProxy.RequestUserNewGuest(HostID.HostID_Server, RmiContext.SecureReliableSend, DeviceInfo, OsType);
        Debug.Log("NetworkMain - User_RequestRegisterGuest()");
    }

    /// <summary>
    /// Nickname creation, change and change check each have their own field and callback type.
    /// </summary>
    public void User_RequestCreateNick(string Nick, ReceiveEvent cb)
    {
        mCB_User_NickName = cb;
        m_C2SProxy.RequestCreateNick(HostID.HostID_Server, RmiContext.ReliableSend, Nick);
        Debug.Log("NetworkMain - User_RequestCreateNick() nick=" + Nick);
    }

    public void User_RequestChangeNick(string Nick, ReceiveEventRMI cb)
    {
        mCB_User_NickChange = cb;
        m_C2SProxy.RequestChangeNick(HostID.HostID_Server, RmiContext.ReliableSend, Nick);
        Debug.Log("NetworkMain - User_RequestChangeNick() nick=" + Nick);
    }

    public void User_RequestChangeNickCheck(string Nick, ReceiveEventObj cb)
    {
        mCB_User_NickChangeCheck = cb;
        m_C2SProxy.RequestChangeNickCheck(HostID.HostID_Server, RmiContext.ReliableSend, Nick);
        Debug.Log("NetworkMain - User_RequestChangeNickCheck() nick=" + Nick);
    }

    /// <summary>
    /// Greeting text is sent as given; the reply packet goes to the callback.
    /// </summary>
    public void BaseInfo_RequestUpdateGreetings(string Greetings, ReceiveEventRMI cb)
    {
        m_CB_BaseInfo_RequestGreeings = cb;
        m_C2SProxy.RequestGreetings(HostID.HostID_Server, RmiContext.ReliableSend, Greetings);
        Debug.Log("NetworkMain - BaseInfo_RequestUpdateGreetings()");
    }

    /// <summary>
    /// Transfer credentials are sent with SecureReliableSend.
    /// </summary>
    public void User_RequestAccountTransfer(string id, string pw, ReceiveEvent cb)
    {
        m_CB_User_Transfer = cb;
        m_C2SProxy.RequestAccountTransfer(HostID.HostID_Server, RmiContext.SecureReliableSend, id, pw);
        Debug.Log("NetworkMain - User_RequestAccountTransfer() id=" + id);
    }

    /// <summary>
    /// The callback receives the result and the byte transResult from ReplyAccountTransferToGoogle.
    /// </summary>
    public void User_RequestAccountTransferToGoogle(string AuthCode, ReceiveEventObj cb)
    {
        m_CB_User_TransferToGoogle = cb;
        m_C2SProxy.RequestAccountTransferToGoogle(HostID.HostID_Server, RmiContext.SecureReliableSend, AuthCode);
        Debug.Log("NetworkMain - User_RequestAccountTransferToGoogle()");
    }

    /// <summary>
    /// The callback stays registered after the reply, since ReplyAccountDropOut never clears it.
    /// </summary>
    public void User_RequestDropOut(ReceiveEvent cb)
    {
        m_CB_User_DropOut = cb;
        m_C2SProxy.RequestAccountDropOut(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - User_RequestDropOut()");
    }

    /// <summary>
    /// Receives one post by index; RequestAllReceivePost below uses a separate field.
    /// </summary>
    public void RequestReceivePost(int PostIdx, ReceiveEventRMI cb)
    {
        mCB_ReceivePost = cb;
        m_C2SProxy.RequestReceivePost(HostID.HostID_Server, RmiContext.ReliableSend, PostIdx);
        Debug.Log("NetworkMain - RequestReceivePost() idx=" + PostIdx);
    }

    public void RequestAllReceivePost(ReceiveEventRMI cb)
    {
        mCB_AllReceivePost = cb;
        m_C2SProxy.RequestAllReceivePost(HostID.HostID_Server, RmiContext.ReliableSend);
        Debug.Log("NetworkMain - RequestAllReceivePost()");
    }

    /// <summary>
    /// Uses the package by index; the reply packet is passed through unparsed.
    /// </summary>
    public void RequestUsePackageItem(int PackageIdx, ReceiveEventRMI cb)
    {
        m_CB_UsePackageItem = cb;
        m_C2SProxy.RequestUsePackageItem(HostID.HostID_Server, RmiContext.ReliableSend, PackageIdx);
        Debug.Log("NetworkMain - RequestUsePackageItem() idx=" + PackageIdx);
    }

    /// <summary>
    /// The IsVIP flag is forwarded as-is with the play-point request.
    /// </summary>
    public void RequestUsePlayPoint(bool IsVIP, ReceiveEventRMI cb)
    {
        m_CB_User_UsePlayPoint = cb;
        m_C2SProxy.RequestUsePlayPoint(HostID.HostID_Server, RmiContext.ReliableSend, IsVIP);
        Debug.Log("NetworkMain - RequestUsePlayPoint() VIP=" + IsVIP);
    }

    /// <summary>
    /// Persistent push callbacks: they stay set until replaced, and null drops the push.
    /// </summary>
    public void SetupPostCallback(ReceiveEventObjectOnly cb) { mCB_OnNotifyPost = cb; }
    /// <summary>
    /// The kick callback receives the result code and server message string from
    /// NotifyAllClientKick.
    /// </summary>
    public void SetupAllClientKickCallback(ReceiveEventObj cb) { m_CB_OnNotifyAllClientKick = cb; }
    /// <summary>
    /// The notice callback receives the result code and message string from NotifyAllClientNotify.
    /// </summary>
    public void SetupAllClientNotifyCallback(ReceiveEventObj cb) { m_CB_OnNotifyAllClientNotify = cb; }
    #endregion
}
