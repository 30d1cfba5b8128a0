/*
 * Loads the hero draw item table from a binary asset into an id-sorted list held by a lazily
 * created singleton. Init reads a leading UInt32 record count and decodes that many fixed-size
 * records, adding each under its id. The _bInit flag makes repeat calls do nothing until Clear
 * resets it. Find returns the record or null, and LISTS exposes the live list in ascending id
 * order.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using KSPlugins;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class DrawHeroItemTbl
{
	public int i_id;
	public int iItemID;
	public int iAmount;
	public int iRatio;
	public int iVIPRatio;
	public int iGrade1Ratio;
	public int iGrade2Ratio;
	public int iGrade3Ratio;
	public int iGrade4Ratio;
	public int iGrade5Ratio;
		
	public DrawHeroItemTbl()
	{
	}
	
	/// <summary>
	/// Ten Int32 fields in declaration order make 40 bytes per record, so three records plus the
	/// count header occupy 4 + 3 × 40 = 124 bytes.
	/// </summary>
	public void Read( ref BinaryReader br )
	{
		if( br == null )
			return;
		i_id = br.ReadInt32();
		iItemID = br.ReadInt32();
		iAmount = br.ReadInt32();
		iRatio = br.ReadInt32();
		iVIPRatio = br.ReadInt32();
		iGrade1Ratio = br.ReadInt32();
		iGrade2Ratio = br.ReadInt32();
		iGrade3Ratio = br.ReadInt32();
		iGrade4Ratio = br.ReadInt32();
		iGrade5Ratio = br.ReadInt32();
	}
	
	/// <summary>
	/// Column order matches the binary order. int.Parse uses the current culture's number format.
	/// </summary>
	public void Read(string str)
	{
		if( string.IsNullOrEmpty(str) )
			return;
		
		char[] delimiterChars = {',',};
		
		string[] words = str.Split(delimiterChars);
		int idx = -1;
				
		i_id = int.Parse(words[++idx]);
		iItemID = int.Parse(words[++idx]);
		iAmount = int.Parse(words[++idx]);
		iRatio = int.Parse(words[++idx]);
		iVIPRatio = int.Parse(words[++idx]);
		iGrade1Ratio = int.Parse(words[++idx]);
		iGrade2Ratio = int.Parse(words[++idx]);
		iGrade3Ratio = int.Parse(words[++idx]);
		iGrade4Ratio = int.Parse(words[++idx]);
		iGrade5Ratio = int.Parse(words[++idx]);
	}
}

public sealed class DrawHeroItemTblMgr
{
	private bool						_bInit = false;
	private SortedList<int, DrawHeroItemTbl>						_Lists = new SortedList<int, DrawHeroItemTbl>();
	private DrawHeroItemTblMgr() {}
	public SortedList<int, DrawHeroItemTbl> LISTS { get { return _Lists; } }
	~DrawHeroItemTblMgr() { Clear(); }
	
	private static DrawHeroItemTblMgr _Mgr = null;
	public static DrawHeroItemTblMgr PTR
	{
		get
		{
			if(_Mgr == null)
				_Mgr = new DrawHeroItemTblMgr();
			return _Mgr;
		}
	}
	
	/// <summary>
	/// Dropping the static reference makes the next PTR access build an empty, uninitialised
	/// manager. The old instance's list stays intact for any caller still holding it.
	/// </summary>
	public void DelPtr()
	{
		if(_Mgr != null)
			_Mgr = null;
	}
	
	// Init
	public void Init()
	{
		if(_bInit == true)
			return;
		
		TextAsset byteTbl = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/DrawHeroItem", false);		
		MemoryStream m = new MemoryStream(byteTbl.bytes);
		BinaryReader br = new BinaryReader(m);
		uint count = br.ReadUInt32();
		for (uint i = 0; i < count; ++i)
		{
			DrawHeroItemTbl p = new DrawHeroItemTbl();
			p.Read(ref br);
			_Lists.Add(p.i_id, p);
		}
		byteTbl = null;
		br = null;
		m = null;
		
		_bInit = true;
	}
	
	// Clear
	public void Clear()
	{
		_Lists.Clear();
		_bInit = false;
	}
	
	// Find
	public DrawHeroItemTbl Find(int key)
	{
		DrawHeroItemTbl kTbl = null;
		_Lists.TryGetValue(key, out kTbl);
		return kTbl;
	}
}
