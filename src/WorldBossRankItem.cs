/*
 * Displays one ranking row. Ranks 1 to 3 show one of three medal sprites; any other rank shows its
 * number in a label. The row also shows the nickname, a language-ordered score text and a
 * selection highlight. The reusable grid passes data through UpdateData, which ignores anything
 * that is not WorldBossRankData, while the popup's own-rank row calls SetData directly. onCreate
 * must run first, since SetData uses the children it looks up.
 */
using UnityEngine;

public class WorldBossRankItem : UIReuseScrollViewCell
{
    private UILabel m_lbRank;
    private UILabel m_lbNickname;
    private UILabel m_lbScore;
    private UISprite m_spSelected;
    /// <summary>
    /// Slots 0 to 2 hold the sprites for ranks 1 to 3.
    /// </summary>
    private UISprite[] m_arrRank = new UISprite[3];

    protected override void onCreate()
    {
        base.onCreate();

        m_arrRank[0] = Utils.GetGameObject(obj, "Rank/spRank1").GetComponent<UISprite>();
        m_arrRank[1] = Utils.GetGameObject(obj, "Rank/spRank2").GetComponent<UISprite>();
        m_arrRank[2] = Utils.GetGameObject(obj, "Rank/spRank3").GetComponent<UISprite>();

        m_lbRank = Utils.GetGameObject(obj, "Rank/lbRank").GetComponent<UILabel>();
        m_lbNickname = Utils.GetGameObject(obj, "lbNickname").GetComponent<UILabel>();
        m_lbScore = Utils.GetGameObject(obj, "lbScore").GetComponent<UILabel>();
        m_spSelected = Utils.GetGameObject(obj, "spSelected").GetComponent<UISprite>();
    }

    public override void UpdateData(IReuseCellData CellData)
    {
        WorldBossRankData pData = CellData as WorldBossRankData;
        if (null == pData)
        {
            // Data of any other type leaves the row showing its previous values.
            return;
        }

        int iRank = pData.iRank;
        string srNickname = pData.srNickname;
        int iScore = pData.iScore;

        SetData(iRank, srNickname, iScore);
    }

    public void SetData(int iRank, string srNickname, int iScore)
    {
        if (iRank == 1)
        {
            ObjectUtils.SetActive(m_arrRank[0], true);
            ObjectUtils.SetActive(m_arrRank[1], false);
            ObjectUtils.SetActive(m_arrRank[2], false);
            ObjectUtils.SetActive(m_lbRank, false);
        }
        else if (iRank == 2)
        {
            ObjectUtils.SetActive(m_arrRank[0], false);
            ObjectUtils.SetActive(m_arrRank[1], true);
            ObjectUtils.SetActive(m_arrRank[2], false);
            ObjectUtils.SetActive(m_lbRank, false);
        }
        else if (iRank == 3)
        {
            ObjectUtils.SetActive(m_arrRank[0], false);
            ObjectUtils.SetActive(m_arrRank[1], false);
            ObjectUtils.SetActive(m_arrRank[2], true);
            ObjectUtils.SetActive(m_lbRank, false);
        }
        else
        {
            ObjectUtils.SetActive(m_arrRank[0], false);
            ObjectUtils.SetActive(m_arrRank[1], false);
            ObjectUtils.SetActive(m_arrRank[2], false);
            // For example, rank 7 hides all three sprites and shows 7. A rank of 0 or below also
            // falls here.
            ObjectUtils.SetActive(m_lbRank, true);

            m_lbRank.text = string.Format("{0:0}", iRank);
        }

        m_lbNickname.text = srNickname;

        string str = Localize.Get("txt_score");
        Language eCurLanguage = OptionMgr.PTR.eLanguage;
        // Korean and Chinese put the number first, for example 150 followed by the score word,
        // while English puts the word first with a space. Any other language leaves the score
        // label unchanged.
        switch (eCurLanguage)
        {
            case Language.Korean:
            case Language.Chinese:
                m_lbScore.text = string.Format("{0:0}{1}", iScore, str);
                break;

            case Language.English:
                m_lbScore.text = string.Format("{0} {1:0}", str, iScore);
                break;
        }
    }

    public void SetSelected(bool bIsSelected)
    {
        // Only toggles the highlight sprite; the row's data is not touched.
        ObjectUtils.SetActive(m_spSelected, bIsSelected);
    }
}
