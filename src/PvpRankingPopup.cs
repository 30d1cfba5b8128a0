/*
 * Builds the PvP ranking popup: a ranked list of players from the server and a list of rank grades
 * from the local PvP table. PvpRankingPopup clones template items into two UIGrids, one
 * PvpUserInfoItem per ranking entry and one PvpRankGradeItem per grade, and each grade item fills
 * its icon, name and minimum score from its table row. show needs JJInit to have run first, since
 * JJInit binds the templates and grids.
 */
using UnityEngine;
using System.Collections.Generic;
using Nettention.Proud;

/// <summary>
/// One row of the grade list; onCreate binds the icon and two labels that SetData fills.
/// </summary>
public class PvpRankGradeItem : BaseBehaviour
{
    private UISprite _spIcon;
    private UILabel _lbName;
    private UILabel _lbScore;

    public PvpRankGradeItem() { }

    protected override void onCreate()
    {
        base.onCreate();
        _spIcon = Utils.GetGameObject(obj, "spIcon").GetComponent<UISprite>();
        _lbName = Utils.GetGameObject(obj, "lbName").GetComponent<UILabel>();
        _lbScore = Utils.GetGameObject(obj, "lbScore").GetComponent<UILabel>();
    }

    public void SetData(int rank)
    {
        // The lookup uses the given id; an unknown id leaves the row unchanged.
        PvpTbl pTable = PvpTblMgr.PTR.Find(rank);
        if (pTable == null)
        {
            return;
        }

        _spIcon.SetSpriteSet(pTable.srIcon);

        string srRankName;
        StringMgr.PTR.GetPvpGradeName(pTable.i_id, out srRankName);
        _lbName.text = srRankName;

        string s = Localize.Get("txt_score");
        string s2 = Localize.Get("txt_over");
        // A minimum of 1200 prints "1200" followed directly by the localized score word, then a
        // space and the over word.
        _lbScore.text = string.Format("{0:0}{1} {2}", pTable.iReqMinPoint, s, s2);
    }
}

public class PvpRankingPopup : SyriLix.JJPopupBase
{
    private TeamInfo            _pTeamInfo;

    private PvpUserInfoItem     _pPvpMyInfoItem;
    private PvpUserInfoItem     _pPvpUserInfoItem;
    private UIGrid              _gdPvpRankList;
    private PvpRankGradeItem    _pPvpRankGradeItem;  
    private UIGrid              _gdPvpRankGradeList;    

    private List<PvPRankInfo>   _lsRank  = new List<PvPRankInfo>();

    public PvpRankingPopup() { }

    public override void JJInit()
    {
        base.JJInit();

        _pPvpMyInfoItem = Utils.GetGameObject(obj, "Rank/PvpUserInfoItem").GetComponent<PvpUserInfoItem>();
        _pPvpUserInfoItem = Utils.GetGameObject(obj, "Rank/Child/PvpUserInfoItem").GetComponent<PvpUserInfoItem>();
        _gdPvpRankList = Utils.GetGameObject(obj, "Rank/ScrollView/Grid").GetComponent<UIGrid>();

        _pPvpRankGradeItem = Utils.GetGameObject(obj, "Info/Child/PvpRankGradeItem").GetComponent<PvpRankGradeItem>();
        _gdPvpRankGradeList = Utils.GetGameObject(obj, "Info/ScrollView/Grid").GetComponent<UIGrid>();

    }

    public void show()
    {
        // Without a PvP team nothing is requested and the grade list is not built.
        _pTeamInfo = InfoMgr.PTR.GetPvpTeamInfo();

        if (_pTeamInfo == null)
            return;

        _pPvpMyInfoItem.SetMyTeam(_pTeamInfo, PvpUserInfoItem.eTYPE.RANK);

        LobbyUIController.Inst.mLoading.show();
        // Requests the BEST ranking; the grade list is built right away from table data without
        // waiting for the reply.
        NetworkMain.Instance.Pvp_RequestRankList((int)PvPType.BEST, _CbPvPRank);

        MakePvpRankGradeList();
    }

    public override void hide()
    {
        base.hide();

        // Closing the popup during the PVP tutorial advances one step.
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.PVP)
        {
            TutorialMgr.PTR.TutorialNextStep();
        }
    }

    void _CbPvPRank(int result, Nettention.Proud.ByteArray Packet)
    {
        Dbg.Log(2, string.Format("_CbPvPRank : result : {0}", result));

        LobbyUIController.Inst.mLoading.hide();

        if (result != (int)eSE_TYPE.eSE_OK)
        {
            string stemp = Localize.Get(((eSE_TYPE)result).ToString());
            LobbyUIController.Inst.showMsgWithBtn(stemp, null);

            return;
        }

        // The old list and its row objects are cleared before the new rows are made.
        _lsRank.Clear();
        ClearRankingList();

        Nettention.Proud.Message m = new Nettention.Proud.Message(Packet);

        List<PvPRankInfo> vec;
        Epic.Marshaler.Read(m, out vec);
        _lsRank = vec;

        MakeRankItems();
    }

    private void MakeRankItems()
    {
        for (int i = 0; i < _lsRank.Count; i++)
        {
            // Each entry gets a clone of the template under the grid; UIDragScrollView lets
            // dragging a row scroll the view, and Reposition lays out the rows.
            PvpUserInfoItem pRankInfoItem = GameObject.Instantiate(_pPvpUserInfoItem) as PvpUserInfoItem;

            if (pRankInfoItem == null)
                continue;

            Utils.AddChild(_gdPvpRankList.gameObject, pRankInfoItem.gameObject);

            pRankInfoItem.SetUserTeam(_lsRank[i], PvpUserInfoItem.eTYPE.RANK);
            pRankInfoItem.gameObject.AddComponent<UIDragScrollView>();
        }

        _gdPvpRankList.Reposition();
    }

    private void ClearRankingList()
    {
        Transform Panel = _gdPvpRankList.transform;
        foreach (Transform tr in Panel)
        {
            GameObject.Destroy(tr.gameObject);
        }
    }

    private void MakePvpRankGradeList()
    {
        // Counts consecutive table ids from 1 up to the first missing one, so ids 1 to 4 give a
        // size of 4 even if id 6 exists. Rows are then made from that highest id down to 1,
        // putting the top grade first in the grid.
        int iLastRankGrade = 1;
        int iLastRankGradeSize = 0;

        // PvpTbl.Txt 리스트 크기 가져오기
        while (true)
        {
            PvpTbl p = PvpTblMgr.PTR.Find(iLastRankGrade);
            if (p == null)
                break;

            iLastRankGrade++;
            iLastRankGradeSize++;
        }

        // 상위 랭크 선순위부터 리스트에 생성
        for (int i = iLastRankGradeSize; i >= 1; --i )
        {
            PvpTbl p = PvpTblMgr.PTR.Find(i);
            if (p == null)
                break;

            PvpRankGradeItem pItem = GameObject.Instantiate(_pPvpRankGradeItem) as PvpRankGradeItem;

            if (pItem == null)
                continue;

            Utils.AddChild(_gdPvpRankGradeList.gameObject, pItem.gameObject);
            pItem.SetData(p.i_id);
        }

        _gdPvpRankGradeList.Reposition();
    }
}
