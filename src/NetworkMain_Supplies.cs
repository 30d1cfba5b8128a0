/*
 * Sends character requests for mercenaries, transformations and potion use over the main game
 * connection. Each method stores its callback in a dedicated field, then sends the request
 * reliably to the server and logs it.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Nettention.Proud;

public partial class NetworkMain : MonoBehaviour
{
    /// <summary>
    /// The callback is stored before the send, so it is set before any reply can arrive. A second
    /// call before the reply replaces it.
    /// </summary>
    public void Character_RequestMercenaryGradeUp(int _mercenary_idx, ReceiveEventRMI _cb)
    {
        mCB_Character_MercenaryGradeUp = _cb;
        m_C2SProxy.RequestMercenaryGradeUp(HostID.HostID_Server, RmiContext.ReliableSend, _mercenary_idx);
        Debug.Log("NetworkMain - Character_RequestMercenaryGradeUp() _mercenary_idx=" + _mercenary_idx);
    }

    /// <summary>
    /// Three IDs are sent in the order skill, target mercenary, source mercenary. Only the skill ID
    /// is logged.
    /// </summary>
    public void Character_RequestMercenaryFusion(int _tartgetSkillID, int _targetMercenaryID, int _sourceMercenaryID, ReceiveEventRMI _cb)
    {
        mCB_Character_MercenaryFusion = _cb;
        m_C2SProxy.RequestMercenaryFusion(HostID.HostID_Server, RmiContext.ReliableSend, _tartgetSkillID, _targetMercenaryID, _sourceMercenaryID);
        Debug.Log("NetworkMain - Character_RequestMercenaryFusion() _tartgetSkillID=" + _tartgetSkillID);
    }

    public void Character_RequestMercenarySell(List<int> _vecMercenary_idx, ReceiveEventRMI _cb)
    {
        // The whole index list is sent in one request, and the log prints only how many indexes it
        // holds.
        mCB_Character_MercenarySell = _cb;
        m_C2SProxy.RequestMercenarySell(HostID.HostID_Server, RmiContext.ReliableSend, _vecMercenary_idx);
        Debug.Log("NetworkMain - Character_RequestMercenaryGradeUp() _vecMercenary_idx=" + _vecMercenary_idx.Count);
    }

    public void Character_RequestTransNew(int _trans_id, ReceiveEventRMI _cb)
    {
        mCB_Character_TransNew = _cb;
        m_C2SProxy.RequestTransNew(HostID.HostID_Server, RmiContext.ReliableSend, _trans_id);
        Debug.Log("NetworkMain - Character_RequestTransNew() _trans_id=" + _trans_id);
    }

    public void Character_RequestTransInformation(int _trans_idx, ReceiveEventObj _cb)
    {
        // This request takes a ReceiveEventObj callback, unlike the ReceiveEventRMI callbacks of
        // the other requests here.
        mCB_Character_TransInfomation = _cb;
        m_C2SProxy.RequestTransInformation(HostID.HostID_Server, RmiContext.ReliableSend, _trans_idx);
        Debug.Log("NetworkMain - Character_RequestTransInformation() _trans_idx=" + _trans_idx);
    }

    public void Character_RequestTransEnchantUp(int _trans_idx, ReceiveEventRMI _cb)
    {
        mCB_Character_TransEnchantUp = _cb;
        m_C2SProxy.RequestTransEnchantUp(HostID.HostID_Server, RmiContext.ReliableSend, _trans_idx);
        Debug.Log("NetworkMain - Character_RequestTransEnchantUp() _trans_idx=" + _trans_idx);
    }

    public void Character_RequestTransGradeUp(int _trans_idx, ReceiveEventRMI _cb)
    {
        mCB_Character_TransGradeUp = _cb;
        m_C2SProxy.RequestTransGradeUp(HostID.HostID_Server, RmiContext.ReliableSend, _trans_idx);
        Debug.Log("NetworkMain - Character_RequestTransGradeUp() _trans_idx=" + _trans_idx);
    }

    /// <summary>
    /// Only the item index is sent to the server. The hero index appears only in the log.
    /// </summary>
    public void Character_RequestUseHpPotion(int _hero_idx, int item_idx, ReceiveEventRMI _cb)
    {
        mCB_Character_Use_Hp_potion = _cb;
        m_C2SProxy.RequestItemUseHPPotion(HostID.HostID_Server, RmiContext.ReliableSend, item_idx);
        Debug.Log("NetworkMain - Character_RequestTransGradeUp() _hero_idx=" + _hero_idx);
    }
}
