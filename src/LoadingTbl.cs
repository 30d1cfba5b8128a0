/*
 * Loads the loading table, whose rows are three ints (id, message id and category), into a shared
 * list keyed by i_id. LoadingTbl reads one row from binary or from a comma-separated line.
 * LoadingTblMgr.Init reads the binary asset TblBytes/Loading, which is a uint row count followed
 * by fixed 12-byte rows.
 */
using System;
using System.IO;
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class LoadingTbl
{
    public int		i_id;
    public int      iStringMsg;
	public int		iCategory;
	public LoadingTbl(){}

	/// <summary>
	/// Read the specified br. 파일 바이너리로 읽기
	/// </summary>
	/// <param name="br">Br.</param>
	public void Read(ref BinaryReader br)
	{
		if(br == null)
			return;

		// The reads must stay in file order: id, then message id, then category.
		i_id						= br.ReadInt32();
        iStringMsg                  = br.ReadInt32();
		iCategory					= br.ReadInt32();
	}

	/// <summary>
	/// Read the specified str. txt파일 CSV타입 읽기
	/// </summary>
	/// <param name="str">String.</param>
	public void Read(string str)
	{
		if(string.IsNullOrEmpty(str))
			return;

		// Columns map by position from index 0. A line with fewer than three columns throws
		// IndexOutOfRangeException, and extra columns are ignored.
		string[]		tkStr = str.Split(',');
		int				i = -1;

		i_id						= int.Parse(tkStr[++i]);
        iStringMsg                  = int.Parse(tkStr[++i]);
		iCategory					= int.Parse(tkStr[++i]);
	}
}

public sealed class LoadingTblMgr
{
	bool _bInit = false; 
    SortedList<int, LoadingTbl> _Lists = new SortedList<int, LoadingTbl>();
    public SortedList<int, LoadingTbl> LISTS
	{
		get { return _Lists; }
	}

    private LoadingTblMgr() {}
    private static LoadingTblMgr _Mgr = null;
    ~LoadingTblMgr() { Clear(); }
    public static LoadingTblMgr PTR
    {
        get
        {
            if (_Mgr == null) { _Mgr = new LoadingTblMgr(); }        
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
        TextAsset			tkAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/Loading", false);
        MemoryStream		tkMS   = new MemoryStream(tkAsset.bytes);
        BinaryReader		tkBR   = new BinaryReader(tkMS);

		// A count of 0 leaves the list empty but still marks the table as initialised.
		uint	dwSize = tkBR.ReadUInt32();

		for(uint i = 0; i < dwSize; ++i)
		{
            LoadingTbl tkInfo = new LoadingTbl();
			tkInfo.Read(ref tkBR);
			// SortedList.Add throws ArgumentException on a repeated i_id.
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
    public LoadingTbl Find(int key)
    {
        // Returns null when the id is missing, including before Init, since TryGetValue leaves
        // result at its default.
        LoadingTbl result = null;
        _Lists.TryGetValue(key, out result);
        return result;
    }
}
