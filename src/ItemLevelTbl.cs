/*
 * Describes one row of the item level table and loads all rows into a shared manager keyed by
 * i_id. ItemLevelTbl reads a row either from binary or from a comma-separated line.
 * ItemLevelTblMgr.Init reads the binary asset TblBytes/ItemLevel, which is a row count followed by
 * the rows, and Find looks a row up by id. Init must run before Find returns anything.
 */
using System;
using System.IO;
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// Pack = 1 only affects marshalled layout; both Read methods fill the fields one at a time.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ItemLevelTbl
{
	public int		i_id;
	public float	fHeroItemRatio;
	public float	fMercenaryItemRatio;
	public int		iHeroItemLvCost;
	public int		iMercenaryItemLvCost;
	public ItemLevelTbl(){}

	/// <summary>
	/// Read the specified br. 파일 바이너리로 읽기
	/// </summary>
	/// <param name="br">Br.</param>
	public void Read(ref BinaryReader br)
	{
		if(br == null)
			return;

		// Each row is 20 bytes: one int, two floats and two ints, in exactly this order.
		// Reordering these reads shifts every later value and every later row.
		i_id						= br.ReadInt32();
		fHeroItemRatio				= br.ReadSingle();
		fMercenaryItemRatio			= br.ReadSingle();
		iHeroItemLvCost				= br.ReadInt32();
		iMercenaryItemLvCost		= br.ReadInt32();
	}

	/// <summary>
	/// Read the specified str. txt파일 CSV타입 읽기
	/// </summary>
	/// <param name="str">String.</param>
	public void Read(string str)
	{
		if(string.IsNullOrEmpty(str))
			return;

		// Five columns are expected. float.Parse uses the invariant culture's decimal point.
		string[]		tkStr = str.Split(',');
		int				i = -1;

		// The pre-increment starts at index 0, so column 0 is i_id and column 4 is
		// iMercenaryItemLvCost. A line with fewer columns throws IndexOutOfRangeException.
		i_id						= int.Parse(tkStr[++i]);
		fHeroItemRatio				= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		fMercenaryItemRatio			= float.Parse(tkStr[++i], CultureInfo.InvariantCulture);
		iHeroItemLvCost				= int.Parse(tkStr[++i]);
		iMercenaryItemLvCost		= int.Parse(tkStr[++i]);
	}
}

public sealed class ItemLevelTblMgr
{
	bool _bInit = false; 
	SortedList<int, ItemLevelTbl>	_Lists = new SortedList<int, ItemLevelTbl>();
	public SortedList<int, ItemLevelTbl> LISTS
	{
		get { return _Lists; }
	}

    private ItemLevelTblMgr() {}
    private static ItemLevelTblMgr _Mgr = null;
    ~ItemLevelTblMgr() { Clear(); }
    public static ItemLevelTblMgr PTR
    {
        get
        {
            if (_Mgr == null) { _Mgr = new ItemLevelTblMgr(); }        
            return _Mgr;
        }
    }
    public void DelPtr()
    {
        if (_Mgr != null) { _Mgr = null; }        
    }

    /// <summary>
    /// Inits the tagle datas. table파일 Init
    /// </summary>
    public void	Init()
	{
        if (_bInit)
            return;
        TextAsset			tkAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/ItemLevel", false);
        MemoryStream		tkMS   = new MemoryStream(tkAsset.bytes);
        BinaryReader		tkBR   = new BinaryReader(tkMS);

		uint	dwSize = tkBR.ReadUInt32();

		for(uint i = 0; i < dwSize; ++i)
		{
			ItemLevelTbl		tkInfo = new ItemLevelTbl();
			tkInfo.Read(ref tkBR);
			// SortedList.Add throws ArgumentException when two rows share an i_id.
			_Lists.Add(tkInfo.i_id, tkInfo);
		}

		tkAsset = null;
        tkMS = null;
        tkBR = null;

        _bInit = true;
	}
	
	public void	Clear()
	{
		_Lists.Clear();
        _bInit = false;
	}

    /// <summary>
    /// 테이블 파일의 값 얻기
    /// </summary>
    /// <param name="key">필드 타입 : int</param>
    /// <returns></returns>
    public ItemLevelTbl Find(int key)
    {
        ItemLevelTbl result = null;
        _Lists.TryGetValue(key, out result);
        return result;
    }
}
