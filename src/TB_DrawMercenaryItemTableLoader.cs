/*
 * Loads the mercenary draw item table, rows of ten integers keyed by i_id, from a binary asset
 * into a SortedList owned by a lazily created singleton. Callers reach it through PTR, call Init
 * once to fill it, then use Find or LISTS. Clear empties the list and lets Init reload the asset
 * on its next call.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using KSPlugins;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class DrawMercenaryItemTbl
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
		
	public DrawMercenaryItemTbl()
	{
	}
	
	/// <summary>
	/// Reads exactly 40 bytes in field order. A short stream makes ReadInt32 throw
	/// EndOfStreamException part-way through, with earlier fields already set.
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
	/// Needs at least ten comma-separated columns. An empty or non-numeric column makes int.Parse
	/// throw FormatException.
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

public sealed class DrawMercenaryItemTblMgr
{
	private bool						_bInit = false;
	private SortedList<int, DrawMercenaryItemTbl>						_Lists = new SortedList<int, DrawMercenaryItemTbl>();
	private DrawMercenaryItemTblMgr() {}
	public SortedList<int, DrawMercenaryItemTbl> LISTS { get { return _Lists; } }
	~DrawMercenaryItemTblMgr() { Clear(); }
	
	private static DrawMercenaryItemTblMgr _Mgr = null;
	public static DrawMercenaryItemTblMgr PTR
	{
		get
		{
			if(_Mgr == null)
				_Mgr = new DrawMercenaryItemTblMgr();
			return _Mgr;
		}
	}
	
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
		
		TextAsset byteTbl = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/DrawMercenaryItem", false);		
		MemoryStream m = new MemoryStream(byteTbl.bytes);
		BinaryReader br = new BinaryReader(m);
		// The count header alone drives the loop. A count larger than the records present ends in
		// EndOfStreamException, with the earlier records already added and _bInit still false.
		uint count = br.ReadUInt32();
		for (uint i = 0; i < count; ++i)
		{
			DrawMercenaryItemTbl p = new DrawMercenaryItemTbl();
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
	public DrawMercenaryItemTbl Find(int key)
	{
		DrawMercenaryItemTbl kTbl = null;
		_Lists.TryGetValue(key, out kTbl);
		return kTbl;
	}
}
