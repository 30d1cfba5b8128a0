/*
 * Loads the draw rules table from a binary asset into an id-keyed SortedList owned by a lazily
 * created singleton, and returns rules by id. Each record is a flat run of 26 integers: ten
 * leading fields followed by eight item-and-amount pairs. Init reads the count header and decodes
 * records in order from one shared BinaryReader, then does nothing on later calls once _bInit is
 * set. Clear resets both the list and the flag. Find yields null for an unknown id.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using KSPlugins;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class DrawRulesTbl
{
	public int i_id;
	public int iDrawType;
	public int iDrawCount;
	public int iReqVIPLv;
	public int iDailyCnt;
	public int iRubyCost;
	public int iCoolTime;
	public int iGrade3Make;
	public int iGrade4Make;
	public int iGrade5Make;
	public int iRewardItem1;
	public int iRewardItem1Amount;
	public int iRewardItem2;
	public int iRewardItem2Amount;
	public int iRewardItem3;
	public int iRewardItem3Amount;
	public int iRewardItem4;
	public int iRewardItem4Amount;
	public int iRewardItem5;
	public int iRewardItem5Amount;
	public int iRewardItem6;
	public int iRewardItem6Amount;
	public int iRewardItem7;
	public int iRewardItem7Amount;
	public int iRewardItem8;
	public int iRewardItem8Amount;
		
	public DrawRulesTbl()
	{
	}
	
	/// <summary>
	/// A fixed 104-byte record (26 × 4). Inserting or removing a field anywhere shifts every later
	/// value.
	/// </summary>
	public void Read( ref BinaryReader br )
	{
		if( br == null )
			return;
		i_id = br.ReadInt32();
		iDrawType = br.ReadInt32();
		iDrawCount = br.ReadInt32();
		iReqVIPLv = br.ReadInt32();
		iDailyCnt = br.ReadInt32();
		iRubyCost = br.ReadInt32();
		iCoolTime = br.ReadInt32();
		iGrade3Make = br.ReadInt32();
		iGrade4Make = br.ReadInt32();
		iGrade5Make = br.ReadInt32();
		// Reward pairs interleave as item1, amount1, item2, amount2 and so on, in both the binary
		// and the text form.
		iRewardItem1 = br.ReadInt32();
		iRewardItem1Amount = br.ReadInt32();
		iRewardItem2 = br.ReadInt32();
		iRewardItem2Amount = br.ReadInt32();
		iRewardItem3 = br.ReadInt32();
		iRewardItem3Amount = br.ReadInt32();
		iRewardItem4 = br.ReadInt32();
		iRewardItem4Amount = br.ReadInt32();
		iRewardItem5 = br.ReadInt32();
		iRewardItem5Amount = br.ReadInt32();
		iRewardItem6 = br.ReadInt32();
		iRewardItem6Amount = br.ReadInt32();
		iRewardItem7 = br.ReadInt32();
		iRewardItem7Amount = br.ReadInt32();
		iRewardItem8 = br.ReadInt32();
		iRewardItem8Amount = br.ReadInt32();
	}
	
	/// <summary>
	/// Expects 26 comma-separated columns in binary field order. A 25-column line throws
	/// IndexOutOfRangeException on the last read, after the first 25 fields have already been
	/// overwritten.
	/// </summary>
	public void Read(string str)
	{
		if( string.IsNullOrEmpty(str) )
			return;
		
		char[] delimiterChars = {',',};
		
		string[] words = str.Split(delimiterChars);
		int idx = -1;
				
		i_id = int.Parse(words[++idx]);
		iDrawType = int.Parse(words[++idx]);
		iDrawCount = int.Parse(words[++idx]);
		iReqVIPLv = int.Parse(words[++idx]);
		iDailyCnt = int.Parse(words[++idx]);
		iRubyCost = int.Parse(words[++idx]);
		iCoolTime = int.Parse(words[++idx]);
		iGrade3Make = int.Parse(words[++idx]);
		iGrade4Make = int.Parse(words[++idx]);
		iGrade5Make = int.Parse(words[++idx]);
		iRewardItem1 = int.Parse(words[++idx]);
		iRewardItem1Amount = int.Parse(words[++idx]);
		iRewardItem2 = int.Parse(words[++idx]);
		iRewardItem2Amount = int.Parse(words[++idx]);
		iRewardItem3 = int.Parse(words[++idx]);
		iRewardItem3Amount = int.Parse(words[++idx]);
		iRewardItem4 = int.Parse(words[++idx]);
		iRewardItem4Amount = int.Parse(words[++idx]);
		iRewardItem5 = int.Parse(words[++idx]);
		iRewardItem5Amount = int.Parse(words[++idx]);
		iRewardItem6 = int.Parse(words[++idx]);
		iRewardItem6Amount = int.Parse(words[++idx]);
		iRewardItem7 = int.Parse(words[++idx]);
		iRewardItem7Amount = int.Parse(words[++idx]);
		iRewardItem8 = int.Parse(words[++idx]);
		iRewardItem8Amount = int.Parse(words[++idx]);
	}
}

public sealed class DrawRulesTblMgr
{
	private bool						_bInit = false;
	private SortedList<int, DrawRulesTbl>						_Lists = new SortedList<int, DrawRulesTbl>();
	private DrawRulesTblMgr() {}
	public SortedList<int, DrawRulesTbl> LISTS { get { return _Lists; } }
	~DrawRulesTblMgr() { Clear(); }
	
	private static DrawRulesTblMgr _Mgr = null;
	public static DrawRulesTblMgr PTR
	{
		get
		{
			if(_Mgr == null)
				_Mgr = new DrawRulesTblMgr();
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
		
		TextAsset byteTbl = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/DrawRules", false);		
		MemoryStream m = new MemoryStream(byteTbl.bytes);
		BinaryReader br = new BinaryReader(m);
		uint count = br.ReadUInt32();
		for (uint i = 0; i < count; ++i)
		{
			DrawRulesTbl p = new DrawRulesTbl();
			p.Read(ref br);
			// SortedList keeps entries ordered by id, so LISTS enumerates rules in ascending id
			// order whatever the file order. A repeated id throws ArgumentException.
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
		// Resetting the flag lets Init load the asset again. Without it, Init would return early
		// and leave the table empty.
		_Lists.Clear();
		_bInit = false;
	}
	
	// Find
	public DrawRulesTbl Find(int key)
	{
		// TryGetValue leaves kTbl null when the key is missing, so callers get null rather than an
		// exception.
		DrawRulesTbl kTbl = null;
		_Lists.TryGetValue(key, out kTbl);
		return kTbl;
	}
}
