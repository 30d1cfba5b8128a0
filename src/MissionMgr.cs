/*
 * Keeps a single mission manager alive across scenes that holds the player's mission list and
 * derives counts from it. Server packets go to cbMissionClear and single updates go to
 * ReflashMissionList; both merge by iTableID and then recount. The recount
 * (MissionClearStateCount) feeds the per-type tallies and then the lobby alarm icon and
 * OperatorController. SortMissionData reorders the same list in place for display.
 */
using UnityEngine;

using System.Collections.Generic;


public class MissionMgr : MonoBehaviour
{
    /// <summary>
    /// Cached instance behind PTR; Clear resets it so the next PTR access looks it up or builds it
    /// again.
    /// </summary>
    static MissionMgr _Mgr;

    public List<NetMissionData> _lsMissionData = new List<NetMissionData>();
    public MissionPanel _pMissionPopup;

    public GameObject _goLobbyAlarmIcon;

    /// <summary>
    /// Number of missions in the Complete state; it drives the alarm badge.
    /// </summary>
    public int iMissionClearCnt;
    /// <summary>
    /// Despite its name, this counts missions whose state is anything other than Cleared.
    /// </summary>
    public int iMissionClearedCnt;

    /// <summary>
    /// Per-packet merge flag; it is only meaningful inside one iteration of cbMissionClear.
    /// </summary>
    bool bNewMission;

    /// <summary>
    /// Per-type counts of Complete missions, rebuilt from scratch by CheckClearDetail on every
    /// recount.
    /// </summary>
    public int iMissionDis;
    public int iMissionDaily;
    public int iMissionWeek;
    public int iMissionMon;
    public int iMissionStory;
    public int iMissionEvent;


    public static MissionMgr PTR
    {
        get
        {
            if (null == _Mgr)
            {
                // A scene object named exactly "MissionMgr" is reused before a new one is created.
                GameObject mgr = GameObject.Find("MissionMgr");
                if (mgr != null)
                {
                    _Mgr = mgr.GetComponent<MissionMgr>();

                }
                else
                {
                    mgr = Utils.NewGameObject("MissionMgr");
                    _Mgr = mgr.AddComponent<MissionMgr>();
                 
                    Utils.DontDestroyOnLoad(mgr);
                }

            }
            return _Mgr;
        }

    }



    public void Clear()
    {

        if (_Mgr != null)
        {
            _Mgr = null;
        }

        Destroy(this.gameObject);
    }

    //--------------마이페이지 응답처---------------
    public void cbMissionClear(object Packet)
    {
        List<NetMissionData> Missions = new List<NetMissionData>();
        // A packet that is not a List<NetMissionData> throws InvalidCastException here. The list
        // allocated on the line above is immediately discarded.
        Missions = (List<NetMissionData>)Packet;

        if (_lsMissionData.Count == 0)
        {
            // The first packet is adopted as the live list, by reference rather than copied. The
            // recount runs once per element, so an empty first packet leaves every count
            // unchanged.
            _lsMissionData = Missions;
            foreach (NetMissionData ele in _lsMissionData)
            {
                
                ele.CheckCleared();
                MissionClearStateCount();
            }
            
            if (_pMissionPopup != null)
                _pMissionPopup.UpdateMissionList();
            
            return;
        }

        foreach (NetMissionData ele in Missions)
        {
            bNewMission = true;

            // The inner loop has no break, so every existing entry with a matching iTableID
            // receives the new values.
            foreach (NetMissionData item in _lsMissionData)
            {
                if (ele.iTableID == item.iTableID)
                {
                    item.CopyMember(ele);
                    bNewMission = false;
                }
            }
            
            if (bNewMission)
            {
                _lsMissionData.Add(ele);
                ele.CheckCleared();
            }
            
        }
        
        // In this merge path the popup refreshes before the counts are recomputed, unlike the
        // first-packet path above.
        if (_pMissionPopup != null)
            _pMissionPopup.UpdateMissionList();
        
        MissionClearStateCount();
    }

    public void ReflashMissionList(NetMissionData mission)
    {
        // With an empty list the mission is added, and the loop below then finds it and copies it
        // onto itself. With a non-empty list an unknown iTableID is silently ignored.
        if (_lsMissionData.Count == 0)
           _lsMissionData.Add(mission);

        int Max = _lsMissionData.Count;
        for (int i = 0; i < Max; ++i)
        {
            NetMissionData item = _lsMissionData[i];
            if (item.iTableID != mission.iTableID)
                continue;

            item.CopyMember(mission);
            break;
        }

        MissionClearStateCount();
    }
    public void MissionClearStateCount()
    {
        iMissionClearedCnt = 0;
        iMissionClearCnt = 0;

        foreach (NetMissionData Mission in _lsMissionData)
        {

            if (Mission.eState != MissionStateType.Cleared)
                iMissionClearedCnt++;

            if (Mission.eState == MissionStateType.Complete)
                iMissionClearCnt++;

        }

        // Order matters here: ClearedAlarmEvent reads the iMissionClearCnt that was just computed
        // above.
        CheckClearDetail();
        ClearedAlarmEvent();
    }

    public NetMissionData GetMissionData(int tlbId)
    {
        foreach (NetMissionData Mission in _lsMissionData)
        {
            if (Mission.iTableID == tlbId)
            {
                return Mission;
            }

        }
        return null;
    }

    void CheckClearDetail()
    {
        iMissionDis = 0;
        iMissionDaily = 0;
        iMissionWeek = 0;
        iMissionMon = 0;
        iMissionStory = 0;
        iMissionEvent = 0;

        foreach (NetMissionData Mission in _lsMissionData)
        {

            // Only the six listed types are tallied, and REP missions land in iMissionStory. For
            // example, two Complete DAI missions and one prograss DAI mission give iMissionDaily =
            // 2.
            switch (Mission.missionType)
            {
                case MissionType.DIS:
                    {
							if(Mission.eState == MissionStateType.Complete)
                        iMissionDis++;
                    }
                    break;
                case MissionType.DAI:
                    {
							if(Mission.eState == MissionStateType.Complete)
                        iMissionDaily++;
                    }
                    break;
                case MissionType.WEK:
                    {
							if(Mission.eState == MissionStateType.Complete)
                        iMissionWeek++;
                    }
                    break;
                case MissionType.MON:
                    {
							if(Mission.eState == MissionStateType.Complete)
                        iMissionMon++;
                    }
                    break;
                case MissionType.REP:
                    {
							if(Mission.eState == MissionStateType.Complete)
                        iMissionStory++;
                    }
                    break;
                case MissionType.EVNT:
                    {
							if(Mission.eState == MissionStateType.Complete)
                        iMissionEvent++;
                    }
                    break;
            }
           
        }

    }

    /// <summary>
    /// 달성한 미션있을때 알람 아이콘 표시
    /// </summary>
    public void ClearedAlarmEvent()
    {
        if (_goLobbyAlarmIcon == null)
            return;

        // The badge label is the child "lbTxt". If it has no UILabel, nothing is shown or sent.
        UILabel txt = Utils.GetGameObject(_goLobbyAlarmIcon, "lbTxt").GetComponent<UILabel>();
        if (txt == null)
            return;

        // 미션1개라도 완료대기중이면 보여줌.
        if (iMissionClearCnt != 0)
        {
            _goLobbyAlarmIcon.SetActive(true);
            txt.text = string.Format("{0}", iMissionClearCnt);
            // OperatorController receives the same count as the badge, for example 3 for three
            // missions awaiting reward. It receives 0 when none are waiting.
            OperatorController.Inst.EventMission(iMissionClearCnt);
        }
        else
        {
            OperatorController.Inst.EventMission(0);
            _goLobbyAlarmIcon.SetActive(false);
        }
    }

    public MissionStateType GetResultMissionList(int missionTableId)
    {
        NetMissionData Mission = _lsMissionData.Find((delegate(NetMissionData data)
        {
            return data.iTableID == missionTableId;
        }));
        // A missing mission reports Impossible, so callers cannot tell an unknown ID apart from a
        // mission that really is Impossible.
        if (Mission == null)
            return MissionStateType.Impossible;

        MissionStateType resultType = Mission.eState;
        return resultType;
    }

    public void SortMissionData()
    {
        List<NetMissionData> tempList = new List<NetMissionData>();
        List<NetMissionData> progressList = new List<NetMissionData>();  // 진행중
        List<NetMissionData> completedList = new List<NetMissionData>();
        List<NetMissionData> impossibleList = new List<NetMissionData>();

        List<NetMissionData> otherList = new List<NetMissionData>();
        List<NetMissionData> match = new List<NetMissionData>();
        List<NetMissionData> newbie = new List<NetMissionData>();

        // The list is copied out and emptied so it can be refilled in bucket order; the object
        // identity of _lsMissionData is kept.
        tempList.AddRange(_lsMissionData);
        _lsMissionData.Clear();

        int count = tempList.Count;
        for (int i = 0; i < count; i++)
        {
            NetMissionData ele = tempList[i];
            if (ele.eState == MissionStateType.Cleared)  // 보상완료
                completedList.Add(ele);
            else if (ele.eState == MissionStateType.prograss)  // 진행중
                progressList.Add(ele);
            else if (ele.eState == MissionStateType.Impossible)
                impossibleList.Add(ele);
            else if (ele.eState == MissionStateType.Complete)
            {
                // Complete missions with table IDs 176 to 180 inclusive are shown ahead of every
                // other Complete mission.
                if(ele.iTableID >= 176 && ele.iTableID <= 180)
                    newbie.Add(ele);// 뉴비 신청 미션
                else
                    match.Add(ele);
            }
            else
                otherList.Add(ele);
        }

        // 완료리스트 정렬
        completedList.Sort(SortMissionByTableID);

        // 진행중 리스트 정렬
        progressList.Sort(SortMissionByTableID);

        // 불가능 리스트 정렬
        impossibleList.Sort(SortMissionByTableID);

        // 매칭 리스트 정렬
        match.Sort(SortMissionByTableID);

        // 기타 리스트 정렬
        otherList.Sort(SortMissionByTableID);

        // 신청 리스트 정렬
        newbie.Sort(SortMissionByTableID);

        // [신청 리스트]
        // 신청리스트는 신청미션과 매칭미션을 합친 리스트
        // 이때 신청미션이 우선출력됨
        newbie.AddRange(match);

        // [미션 데이터 리스트]
        // 신청 미션과 매칭 미션이 합쳐진 리스트가 우선 표시됨
        _lsMissionData.AddRange(newbie);

        // Final order is newbie Complete, other Complete, prograss, any other state, Cleared, then
        // Impossible, each ascending by table ID. For example, Complete 177, Complete 50 and
        // prograss 10 end up as 177, 50, 10.
        _lsMissionData.AddRange(progressList);
        _lsMissionData.AddRange(otherList);
        _lsMissionData.AddRange(completedList);
        _lsMissionData.AddRange(impossibleList);
    }

    /// <summary>
    /// Ascending comparison by iTableID. List.Sort is not stable, so entries that share an ID may
    /// come out in any order.
    /// </summary>
    int SortMissionByTableID(NetMissionData pDataA, NetMissionData pDataB)
    {
        int idA = pDataA.iTableID;
        int idB = pDataB.iTableID;
        return idA.CompareTo(idB);
    }
}
