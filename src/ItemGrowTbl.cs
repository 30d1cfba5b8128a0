/*
 * Keeps one shared set of ItemGrowTbl rows, read from the binary asset TblBytes/ItemGrow and keyed
 * by each row's i_id. PTR creates the manager on first use. Init must run before Find or LISTS
 * return any rows. Clear and DelPtr drop the loaded state.
 */
using System;
using System.IO;
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

public sealed class ItemGrowTblMgr
{
	bool _bInit = false; 
	SortedList<int, ItemGrowTbl>	_Lists = new SortedList<int, ItemGrowTbl>();
	public SortedList<int, ItemGrowTbl> LISTS
	{
		get { return _Lists; }
	}

    private ItemGrowTblMgr() {}
    private static ItemGrowTblMgr _Mgr = null;
    ~ItemGrowTblMgr() { Clear(); }
    public static ItemGrowTblMgr PTR
    {
        get
        {
            if (_Mgr == null) { _Mgr = new ItemGrowTblMgr(); }        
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
        // Init does nothing once a load has finished. The flag is set only after every row has
        // been added, so a load that throws leaves it false.
        if (_bInit)
            return;
        TextAsset			tkAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/ItemGrow", false);
        MemoryStream		tkMS   = new MemoryStream(tkAsset.bytes);
        BinaryReader		tkBR   = new BinaryReader(tkMS);

		uint	dwSize = tkBR.ReadUInt32();

		for(uint i = 0; i < dwSize; ++i)
		{
			ItemGrowTbl		tkInfo = new ItemGrowTbl();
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
    public ItemGrowTbl Find(int key)
    {
        ItemGrowTbl result = null;
        _Lists.TryGetValue(key, out result);
        return result;
    }
}
