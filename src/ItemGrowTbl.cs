using System;
using System.IO;
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// One 40-byte row in the binary asset. It holds ten 4-byte values, read in the order they are
/// declared.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ItemGrowTbl
{
	public int		i_id;
	public float	fStatus_Level;
	public float	fStatus_HP;
	public float	fStatus_Def_P;
	public float	fStatus_Def_M;
	public float	fStatus_Att_P;
	public float	fStatus_Att_M;
	/// <summary>
	/// Despite the f prefix, this is a 4-byte int in both readers.
	/// </summary>
	public int		fEnchant_Need_Gold;
	public int		iEnchant_Item_ID;
	public int 		iEnchant_Item_Amount;
	public ItemGrowTbl(){}

	/// <summary>
	/// Read the specified br. 파일 바이너리로 읽기
	/// </summary>
	/// <param name="br">Br.</param>
	public void Read(ref BinaryReader br)
	{
		// A null reader returns at once and leaves every field at zero.
		if(br == null)
			return;

		i_id						= br.ReadInt32();
		fStatus_Level				= br.ReadSingle();
		fStatus_HP					= br.ReadSingle();
		fStatus_Def_P				= br.ReadSingle();
		fStatus_Def_M				= br.ReadSingle();
		fStatus_Att_P				= br.ReadSingle();
		fStatus_Att_M				= br.ReadSingle();
		fEnchant_Need_Gold			= br.ReadInt32();
		iEnchant_Item_ID			= br.ReadInt32();
		iEnchant_Item_Amount		= br.ReadInt32();
	}

	/// <summary>
	/// Read the specified str. txt파일 CSV타입 읽기
	/// </summary>
	/// <param name="str">String.</param>
	public void Read(string str)
	{
		if(string.IsNullOrEmpty(str))
			return;

		// Commas are not quoted, so a comma inside a value shifts every later column. Ten columns
		// are needed: fewer throw IndexOutOfRangeException, and extra ones are ignored.
		string[]		tkStr = str.Split(',');
		int				i = -1;

		i_id						= int.Parse(tkStr[++i]);
		fStatus_Level				= float.Parse(tkStr[++i]);
		fStatus_HP					= float.Parse(tkStr[++i]);
		fStatus_Def_P				= float.Parse(tkStr[++i]);
		fStatus_Def_M				= float.Parse(tkStr[++i]);
		fStatus_Att_P				= float.Parse(tkStr[++i]);
		fStatus_Att_M				= float.Parse(tkStr[++i]);
		fEnchant_Need_Gold			= int.Parse(tkStr[++i]);
		iEnchant_Item_ID			= int.Parse(tkStr[++i]);
		iEnchant_Item_Amount		= int.Parse(tkStr[++i]);
	}
}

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
        if (_bInit)
            return;
        TextAsset			tkAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/ItemGrow", false);
        MemoryStream		tkMS   = new MemoryStream(tkAsset.bytes);
        BinaryReader		tkBR   = new BinaryReader(tkMS);

		// Row count header, so the asset is 4 + count × 40 bytes. For example, 100 rows take 4004
		// bytes.
		uint	dwSize = tkBR.ReadUInt32();

		for(uint i = 0; i < dwSize; ++i)
		{
			ItemGrowTbl		tkInfo = new ItemGrowTbl();
			tkInfo.Read(ref tkBR);
			// A duplicate id throws ArgumentException. The rows added before it stay in the list
			// and _bInit stays false.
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
