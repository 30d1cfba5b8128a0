/*
 * Plain data for one reusable list cell: it can carry an item, mercenary, infinite-rank, floor or
 * post record with a receive callback, and exposes its slot position through Index.
 */
using UnityEngine;


/// <summary>
/// 제료 슬롯 데이터
/// </summary>
public class ItemCellData : IReuseCellData
{
    public int m_Index;
    public ItemInfo m_pItemInfo;
    public int m_iItemTblId;
    public MercenaryInfo m_pMercenaryInfo;
    public int m_iMercenaryTblId;
    public InfiniteRankInfo m_pInfiniteRankInfo;
    public int m_iCurrentInfinityFloorIndex;
    public int m_iIntinityFloorIndex;
    public string m_srIntinityFloorName;
    public NetPostData m_pNetPostData;
    public System.Action m_cbReseivePost;

    /// <summary>
    /// Index reads and writes m_Index directly, so both names always hold the same value.
    /// </summary>
    public int Index
    {
        get { return m_Index; }
        set { m_Index = value; }
    }
}
