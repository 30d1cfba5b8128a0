using KSPlugins;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
[StructLayout(LayoutKind.Sequential,Pack = 1)]
public class TransformerGrowTbl
{
	public Int32	i_id; // 고유 ID. 이 ID를 Ref로 사용한다
	public Int32	ienchant_need_gold; // 강화에 필요한 골드
	public float	fstatus_patk_increase_ratio; // 강화 당 물리 공격력 증가 비율 10은 1%  현재 강화 레벨별로 적용 되지만 강화 레벨 50 이상은 5배로 증가된 비율로 적용됩니다.
	public float	fstatus_matk_increase_ratio; // 강화 당 마법 공격력 증가 비율 10은 1%  현재 강화 레벨별로 적용 되지만 강화 레벨 50 이상은 5배로 증가된 비율로 적용됩니다.
	public Int32	iitem_id_1; // 강화에 필요한 재료 아이템 ID
	public Int32	iitem_amount_1; // 강화에 필요한 재료 아이템 양
	public Int32	iitem_id_2; // 강화에 필요한 재료 아이템 ID
	public Int32	iitem_amount_2; // 강화에 필요한 재료 아이템 양
	public Int32	iitem_id_3; // 강화에 필요한 재료 아이템 ID
	public Int32	iitem_amount_3; // 강화에 필요한 재료 아이템 양
	public Int32	iitem_id_4; // 강화에 필요한 재료 아이템 ID
	public Int32	iitem_amount_4; // 강화에 필요한 재료 아이템 양
	public Int32	iitem_id_5; // 강화에 필요한 재료 아이템 ID
	public Int32	iitem_amount_5; // 강화에 필요한 재료 아이템 양
	public Int32	iitem_id_6; // 강화에 필요한 재료 아이템 ID
	public Int32	iitem_amount_6; // 강화에 필요한 재료 아이템 양
	public Int32	iitem_id_7; // 강화에 필요한 재료 아이템 ID
	public Int32	iitem_amount_7; // 강화에 필요한 재료 아이템 양
	public TransformerGrowTbl()
	{
	}
	/// <summary>
	/// Each record is 18 four-byte values (72 bytes), so a file of n rows is 4 + 72n bytes. If the
	/// leading count is larger than the rows present, ReadInt32 throws EndOfStreamException.
	/// </summary>
	public void Read(ref BinaryReader br)
	{
		if(null == br)
			return;
		
		i_id = br.ReadInt32();
		ienchant_need_gold = br.ReadInt32();
		fstatus_patk_increase_ratio = br.ReadSingle();
		fstatus_matk_increase_ratio = br.ReadSingle();
		iitem_id_1 = br.ReadInt32();
		iitem_amount_1 = br.ReadInt32();
		iitem_id_2 = br.ReadInt32();
		iitem_amount_2 = br.ReadInt32();
		iitem_id_3 = br.ReadInt32();
		iitem_amount_3 = br.ReadInt32();
		iitem_id_4 = br.ReadInt32();
		iitem_amount_4 = br.ReadInt32();
		iitem_id_5 = br.ReadInt32();
		iitem_amount_5 = br.ReadInt32();
		iitem_id_6 = br.ReadInt32();
		iitem_amount_6 = br.ReadInt32();
		iitem_id_7 = br.ReadInt32();
		iitem_amount_7 = br.ReadInt32();
		
	}
	/// <summary>
	/// Takes 18 comma-separated fields in binary order; a missing field throws
	/// IndexOutOfRangeException.
	/// </summary>
	public void Read(string str)
	{
		if (string.IsNullOrEmpty(str))
			return;
		
		string[] args = str.Split(',');
		int arg_idx = -1;
		i_id = int.Parse(args[++arg_idx]);
		ienchant_need_gold = int.Parse(args[++arg_idx]);
		// float.Parse uses the invariant culture's number format, while the binary path reads raw
		// IEEE singles.
		fstatus_patk_increase_ratio = float.Parse(args[++arg_idx], CultureInfo.InvariantCulture);
		fstatus_matk_increase_ratio = float.Parse(args[++arg_idx], CultureInfo.InvariantCulture);
		iitem_id_1 = int.Parse(args[++arg_idx]);
		iitem_amount_1 = int.Parse(args[++arg_idx]);
		iitem_id_2 = int.Parse(args[++arg_idx]);
		iitem_amount_2 = int.Parse(args[++arg_idx]);
		iitem_id_3 = int.Parse(args[++arg_idx]);
		iitem_amount_3 = int.Parse(args[++arg_idx]);
		iitem_id_4 = int.Parse(args[++arg_idx]);
		iitem_amount_4 = int.Parse(args[++arg_idx]);
		iitem_id_5 = int.Parse(args[++arg_idx]);
		iitem_amount_5 = int.Parse(args[++arg_idx]);
		iitem_id_6 = int.Parse(args[++arg_idx]);
		iitem_amount_6 = int.Parse(args[++arg_idx]);
		iitem_id_7 = int.Parse(args[++arg_idx]);
		iitem_amount_7 = int.Parse(args[++arg_idx]);
	}
}
/// <summary>
/// Singleton over all enhancement rows, keyed and sorted by i_id.
/// </summary>
public sealed class TransformerGrowTblMgr
{
	bool _bInit = false;
	SortedList<int, TransformerGrowTbl> _Lists = new SortedList<int, TransformerGrowTbl>();
	private TransformerGrowTblMgr()
	{
	}
	~TransformerGrowTblMgr()
	{
		Clear();
	}
	static TransformerGrowTblMgr _Mgr = null;
	public static TransformerGrowTblMgr PTR
	{
		get
		{
			if (_Mgr == null)
			{
				_Mgr = new TransformerGrowTblMgr();
			}
			return _Mgr;
		}
	}
	
	/// <summary>
	/// Drops only the static reference; rows already returned by Find stay usable.
	/// </summary>
	public void DelPtr()
	{
		if(_Mgr != null)
		{
			_Mgr = null;
		}
	}
	/// <summary>
	/// Repeated calls do nothing until Clear resets _bInit.
	/// </summary>
	public void Init()	{
		if (_bInit)
			return; 
		TextAsset ta = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/TransformerGrow", false);
		MemoryStream stream = new MemoryStream(ta.bytes);
		BinaryReader br = new BinaryReader(stream);
		uint nLen = br.ReadUInt32();
		for (uint i = 0; i < nLen; ++i)		{
			TransformerGrowTbl tbl = new TransformerGrowTbl();
			tbl.Read(ref br);
			_Lists.Add(tbl.i_id, tbl);
		}
		ta = null;
		stream = null;
		br = null;
		_bInit = true;
	}
	public void Clear()	{
		_Lists.Clear();
		_bInit = false;
	}
	/// <summary>
	/// Returns null for an unknown id, so callers must check the result before use.
	/// </summary>
	public TransformerGrowTbl Find(int key)	{
		TransformerGrowTbl tbl = null;
		_Lists.TryGetValue(key, out tbl);
		return tbl;
	}
	public SortedList<int, TransformerGrowTbl> LISTS	{
		get
		{
			return _Lists;
		}
	}
}
