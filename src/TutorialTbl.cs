/*
 * Holds the tutorial table, where each record carries an id, a load-type string and pairs of
 * reward ids and quantities. Records are decoded either from the binary asset TblBytes/Tutorial or
 * from a comma-separated line. The manager decodes the asset once into a SortedList keyed by i_id,
 * calling Read(ref BinaryReader) for each counted record on one shared reader. PTR gives the
 * shared instance, and Init must precede Find and LISTS. Clear or DelPtr leave the manager
 * unloaded.
 */
using KSPlugins;
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using UnityEngine;
[StructLayout(LayoutKind.Sequential,Pack = 1)]
public class TutorialTbl
{
	public Int32	i_id; // 고유 ID. 이 ID를 Ref로 사용한다
	public string	srAppearanceType; // 튜토리얼 로드 타입 (ASSETBUNDLE, RESOURCES)
	public Int32	iAppearanceVaule; // 튜토리얼 보유
	public Int32	iIsUseTutorialPacket; // (0 : 미사용, 1: 사용) 
	public Int32	iRewardMecernary; // 보유할 용병 아이디 (Table_Characters)
	public Int32	iRewardMecernary_Quantity; // 보유할 용병의 개수 
	public Int32	iRewardGold; // 골드 보상
	public Int32	iRewardRuby; // 루비 보상
	public Int32	iRewardItem_01; // 보유할 아이템의 ID_01
	public Int32	iRewardItem_01_Quantity; // 보유할 아이템의 개수 
	public Int32	iRewardItem_02; // 보유할 아이템의 ID_02
	public Int32	iRewardItem_02_Quantity; // 보유할 아이템의 개수 
	public Int32	iRewardItem_03; // 보유할 아이템의 ID_03
	public Int32	iRewardItem_03_Quantity; // 보유할 아이템의 개수 
	public Int32	iRewardItem_04; // 보유할 아이템의 ID_04
	public Int32	iRewardItem_04_Quantity; // 보유할 아이템의 개수 
	public Int32	iRewardItem_05; // 보유할 아이템의 ID_05
	public Int32	iRewardItem_05_Quantity; // 보유할 아이템의 개수 
	public Int32	iRewardItem_06; // 보유할 아이템의 ID_06
	public Int32	iRewardItem_06_Quantity; // 보유할 아이템의 개수 
	public Int32	iRewardItem_07; // 보유할 아이템의 ID_07
	public Int32	iRewardItem_07_Quantity; // 보유할 아이템의 개수 
	public TutorialTbl()
	{
	}
	/// <summary>
	/// Reads i_id, then srAppearanceType as a uint byte count followed by that many UTF-16 bytes,
	/// then 20 Int32s. An empty string gives the smallest record, 4 + 4 + 80 = 88 bytes, and a type
	/// string of 9 characters adds 18 bytes. A null reader leaves the fields at their defaults.
	/// </summary>
	public void Read(ref BinaryReader br)
	{
		if(null == br)
			return;
		
		i_id = br.ReadInt32();
		uint nsrAppearanceTypeLen = br.ReadUInt32();
		byte[] bysrAppearanceTypeTempt = new byte[nsrAppearanceTypeLen];
		for (uint i = 0; i < nsrAppearanceTypeLen; i++)
		{
			bysrAppearanceTypeTempt[i] = br.ReadByte();
		}
		srAppearanceType = System.Text.Encoding.Unicode.GetString(bysrAppearanceTypeTempt);
		bysrAppearanceTypeTempt = null;
		iAppearanceVaule = br.ReadInt32();
		iIsUseTutorialPacket = br.ReadInt32();
		iRewardMecernary = br.ReadInt32();
		iRewardMecernary_Quantity = br.ReadInt32();
		iRewardGold = br.ReadInt32();
		iRewardRuby = br.ReadInt32();
		iRewardItem_01 = br.ReadInt32();
		iRewardItem_01_Quantity = br.ReadInt32();
		iRewardItem_02 = br.ReadInt32();
		iRewardItem_02_Quantity = br.ReadInt32();
		iRewardItem_03 = br.ReadInt32();
		iRewardItem_03_Quantity = br.ReadInt32();
		iRewardItem_04 = br.ReadInt32();
		iRewardItem_04_Quantity = br.ReadInt32();
		iRewardItem_05 = br.ReadInt32();
		iRewardItem_05_Quantity = br.ReadInt32();
		iRewardItem_06 = br.ReadInt32();
		iRewardItem_06_Quantity = br.ReadInt32();
		iRewardItem_07 = br.ReadInt32();
		iRewardItem_07_Quantity = br.ReadInt32();
		
	}
	/// <summary>
	/// Expects 22 comma-separated values in binary order. The second value is kept as raw text with
	/// no trimming, and int.Parse uses the current culture. Fewer values throw
	/// IndexOutOfRangeException, and a null or empty line changes nothing.
	/// </summary>
	public void Read(string str)
	{
		if (string.IsNullOrEmpty(str))
			return;
		
		string[] args = str.Split(',');
		int arg_idx = -1;
		i_id = int.Parse(args[++arg_idx]);
		srAppearanceType = args[++arg_idx];
		iAppearanceVaule = int.Parse(args[++arg_idx]);
		iIsUseTutorialPacket = int.Parse(args[++arg_idx]);
		iRewardMecernary = int.Parse(args[++arg_idx]);
		iRewardMecernary_Quantity = int.Parse(args[++arg_idx]);
		iRewardGold = int.Parse(args[++arg_idx]);
		iRewardRuby = int.Parse(args[++arg_idx]);
		iRewardItem_01 = int.Parse(args[++arg_idx]);
		iRewardItem_01_Quantity = int.Parse(args[++arg_idx]);
		iRewardItem_02 = int.Parse(args[++arg_idx]);
		iRewardItem_02_Quantity = int.Parse(args[++arg_idx]);
		iRewardItem_03 = int.Parse(args[++arg_idx]);
		iRewardItem_03_Quantity = int.Parse(args[++arg_idx]);
		iRewardItem_04 = int.Parse(args[++arg_idx]);
		iRewardItem_04_Quantity = int.Parse(args[++arg_idx]);
		iRewardItem_05 = int.Parse(args[++arg_idx]);
		iRewardItem_05_Quantity = int.Parse(args[++arg_idx]);
		iRewardItem_06 = int.Parse(args[++arg_idx]);
		iRewardItem_06_Quantity = int.Parse(args[++arg_idx]);
		iRewardItem_07 = int.Parse(args[++arg_idx]);
		iRewardItem_07_Quantity = int.Parse(args[++arg_idx]);
	}
}
public sealed class TutorialTblMgr
{
	bool _bInit = false;
	SortedList<int, TutorialTbl> _Lists = new SortedList<int, TutorialTbl>();
	private TutorialTblMgr()
	{
	}
	~TutorialTblMgr()
	{
		Clear();
	}
	static TutorialTblMgr _Mgr = null;
	/// <summary>
	/// Created lazily on first access and replaced by a fresh, unloaded instance after DelPtr.
	/// </summary>
	public static TutorialTblMgr PTR
	{
		get
		{
			if (_Mgr == null)
			{
				_Mgr = new TutorialTblMgr();
			}
			return _Mgr;
		}
	}
	
	public void DelPtr()
	{
		if(_Mgr != null)
		{
			_Mgr = null;
		}
	}
	public void Init()	{
		if (_bInit)
			return; 
		TextAsset ta = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/Tutorial", false);
		MemoryStream stream = new MemoryStream(ta.bytes);
		BinaryReader br = new BinaryReader(stream);
		// The count comes first, so a count larger than the data makes a Read throw
		// EndOfStreamException.
		uint nLen = br.ReadUInt32();
		for (uint i = 0; i < nLen; ++i)		{
			TutorialTbl tbl = new TutorialTbl();
			tbl.Read(ref br);
			// A duplicate id makes SortedList.Add throw ArgumentException, leaving the earlier
			// rows loaded and _bInit false.
			_Lists.Add(tbl.i_id, tbl);
		}
		ta = null;
		stream = null;
		br = null;
		_bInit = true;
	}
	/// <summary>
	/// Also reached from the finalizer. Resetting _bInit lets a later Init decode the asset again.
	/// </summary>
	public void Clear()	{
		_Lists.Clear();
		_bInit = false;
	}
	/// <summary>
	/// Null for an unknown key or before Init.
	/// </summary>
	public TutorialTbl Find(int key)	{
		TutorialTbl tbl = null;
		_Lists.TryGetValue(key, out tbl);
		return tbl;
	}
	/// <summary>
	/// Returns the live sorted list rather than a copy.
	/// </summary>
	public SortedList<int, TutorialTbl> LISTS	{
		get
		{
			return _Lists;
		}
	}
}
