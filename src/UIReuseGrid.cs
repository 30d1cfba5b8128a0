using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Grid of cells made from m_ScrollViewPrefab, one per data row. Cells are kept and reused when
/// the data is cleared and filled again; the ones left over are hidden.
/// </summary>
public class UIReuseGrid : BaseBehaviour
{
	public GameObject m_ScrollViewPrefab;
	public float m_fCellWidth = 100f;
	public float m_fCellHeight = 100f;
	public int m_iMaxPerLine = 1;	// cells per row

	private List<IReuseCellData> mDataList = new List<IReuseCellData>();
	private List<UIReuseScrollViewCell> mCells = new List<UIReuseScrollViewCell>();
	private bool mIsStartSaved = false;
	private Vector3 mStartPosition;

	public List<IReuseCellData> DataList
	{
		get { return mDataList; }
	}

	/// <summary>
	/// The cells that show a row, in row order.
	/// </summary>
	public UIReuseScrollViewCell[] CellListData
	{
		get { return mCells.GetRange(0, Mathf.Min(mCells.Count, mDataList.Count)).ToArray(); }
	}

	public void AddItem(IReuseCellData data, bool bUpdate = true)
	{
		mDataList.Add(data);
		if (bUpdate)
			UpdateAllCellData();
	}

	/// <summary>
	/// Drops the data and hides the cells; bResetPosition also moves the grid back to its start.
	/// </summary>
	public void ClearItem(bool bResetPosition = true)
	{
		mDataList.Clear();
		UpdateAllCellData();
		if (bResetPosition)
			SetPostion(0);
	}

	public void UpdateAllCellData()
	{
		while (mCells.Count < mDataList.Count && m_ScrollViewPrefab != null)
		{
			GameObject go = ObjectUtils.CreateObject(m_ScrollViewPrefab, trf);
			mCells.Add(go.GetComponent<UIReuseScrollViewCell>());
		}

		int perLine = Mathf.Max(1, m_iMaxPerLine);
		for (int i = 0; i < mCells.Count; i++)
		{
			UIReuseScrollViewCell cell = mCells[i];
			if (i >= mDataList.Count)
			{
				ObjectUtils.SetActive(cell, false);
				continue;
			}
			ObjectUtils.SetActive(cell, true);
			cell.trf.localPosition = new Vector3((i % perLine) * m_fCellWidth, -(i / perLine) * m_fCellHeight, 0f);
			cell.UpdateData(mDataList[i]);
		}
	}

	/// <summary>
	/// Moves the grid so the row holding the index-th cell is at the top.
	/// </summary>
	public void SetPostion(int index)
	{
		if (!mIsStartSaved)
		{
			mStartPosition = trf.localPosition;
			mIsStartSaved = true;
		}
		Vector3 pos = mStartPosition;
		pos.y += (index / Mathf.Max(1, m_iMaxPerLine)) * m_fCellHeight;
		trf.localPosition = pos;
	}
}
