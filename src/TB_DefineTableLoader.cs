/*
 * Loads the define table, pairs of an integer id and a float value, from a binary asset into a
 * lazily created singleton's id-sorted list, and looks values up by id. Init runs once until Clear
 * resets it, and Find returns null for absent ids.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using KSPlugins;
using System.Globalization;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class DefineTbl
{
	public int i_id;
	public float fDefCont;
		
	public DefineTbl()
	{
	}
	
	/// <summary>
	/// Each record is exactly 8 bytes: a little-endian Int32 id, then a 4-byte IEEE single. A file
	/// with 5 records is 4 + 40 = 44 bytes.
	/// </summary>
	public void Read( ref BinaryReader br )
	{
		if( br == null )
			return;
		i_id = br.ReadInt32();
		fDefCont = br.ReadSingle();
	}
	
	public void Read(string str)
	{
		if( string.IsNullOrEmpty(str) )
			return;
		
		char[] delimiterChars = {',',};
		
		// Only the first two comma-separated columns are used. A line with one column throws
		// IndexOutOfRangeException.
		string[] words = str.Split(delimiterChars);
		int idx = -1;
				
		i_id = int.Parse(words[++idx]);
		// float.Parse uses the invariant culture's decimal point.
		fDefCont = float.Parse(words[++idx], CultureInfo.InvariantCulture);
	}
}

public sealed class DefineTblMgr
{
	private bool						_bInit = false;
	private SortedList<int, DefineTbl>						_Lists = new SortedList<int, DefineTbl>();
	private DefineTblMgr() {}
	public SortedList<int, DefineTbl> LISTS { get { return _Lists; } }
	~DefineTblMgr() { Clear(); }
	
	private static DefineTblMgr _Mgr = null;
	public static DefineTblMgr PTR
	{
		get
		{
			if(_Mgr == null)
				_Mgr = new DefineTblMgr();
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
		
		TextAsset byteTbl = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/Define", false);		
		MemoryStream m = new MemoryStream(byteTbl.bytes);
		BinaryReader br = new BinaryReader(m);
		uint count = br.ReadUInt32();
		for (uint i = 0; i < count; ++i)
		{
			DefineTbl p = new DefineTbl();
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
	public DefineTbl Find(int key)
	{
		DefineTbl kTbl = null;
		_Lists.TryGetValue(key, out kTbl);
		return kTbl;
	}
}
