/*
 * Loads the attendance table from a binary asset into a single shared manager's id-sorted list and
 * serves lookups by id. PTR creates the manager on first use. Init reads a record count, has a new
 * AttendanceTbl decode each record from the shared BinaryReader, and adds it under its i_id. Clear
 * empties the list so a later Init reloads it.
 */
using UnityEngine;
using System.Collections;
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Collections.Generic;
using KSPlugins;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class AttendanceTbl
{
	public int i_id;
	public string srQuestName;
	public int iMonth;
	public int iCheckDays;
	public int iRewardItem;
	public int iRewardItemCount;
	public int iRewardGold;
	public int iRewardRuby;
	public int iRewardMercenary;
	public int iVipLevel;
	public int iVipRewardCount;
		
	public AttendanceTbl()
	{
	}
	
	/// <summary>
	/// Fields are read in declaration order, so with a 3-character quest name a record takes 4 + 4
	/// + 6 + 36 = 50 bytes. A null reader leaves every field at its default.
	/// </summary>
	public void Read( ref BinaryReader br )
	{
		if( br == null )
			return;
		i_id = br.ReadInt32();
		// The prefix counts bytes, two per UTF-16 character, not characters.
		uint srLen = br.ReadUInt32();
		byte[] tmpsrQuestName = new byte[srLen];
		for (uint i = 0; i < srLen; i++)
		{
			tmpsrQuestName[i] = br.ReadByte();
		}
		srQuestName = System.Text.Encoding.Unicode.GetString(tmpsrQuestName);
		tmpsrQuestName = null;
		iMonth = br.ReadInt32();
		iCheckDays = br.ReadInt32();
		iRewardItem = br.ReadInt32();
		iRewardItemCount = br.ReadInt32();
		iRewardGold = br.ReadInt32();
		iRewardRuby = br.ReadInt32();
		iRewardMercenary = br.ReadInt32();
		iVipLevel = br.ReadInt32();
		iVipRewardCount = br.ReadInt32();
	}
	
	/// <summary>
	/// Columns follow the binary field order. A comma inside the quest name shifts every later
	/// column, fewer than eleven columns throws IndexOutOfRangeException, and extra columns are
	/// ignored.
	/// </summary>
	public void Read(string str)
	{
		if( string.IsNullOrEmpty(str) )
			return;
		
		char[] delimiterChars = {',',};
		
		string[] words = str.Split(delimiterChars);
		int idx = -1;
				
		i_id = int.Parse(words[++idx]);
		srQuestName = words[++idx];
		iMonth = int.Parse(words[++idx]);
		iCheckDays = int.Parse(words[++idx]);
		iRewardItem = int.Parse(words[++idx]);
		iRewardItemCount = int.Parse(words[++idx]);
		iRewardGold = int.Parse(words[++idx]);
		iRewardRuby = int.Parse(words[++idx]);
		iRewardMercenary = int.Parse(words[++idx]);
		iVipLevel = int.Parse(words[++idx]);
		iVipRewardCount = int.Parse(words[++idx]);
	}
}

public sealed class AttendanceTblMgr
{
	private bool						_bInit = false;
	private SortedList<int, AttendanceTbl>						_Lists = new SortedList<int, AttendanceTbl>();
	private AttendanceTblMgr() {}
	public SortedList<int, AttendanceTbl> LISTS { get { return _Lists; } }
	~AttendanceTblMgr() { Clear(); }
	
	private static AttendanceTblMgr _Mgr = null;
	public static AttendanceTblMgr PTR
	{
		get
		{
			if(_Mgr == null)
				_Mgr = new AttendanceTblMgr();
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
		
		TextAsset byteTbl = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/Attendance", false);		
		MemoryStream m = new MemoryStream(byteTbl.bytes);
		BinaryReader br = new BinaryReader(m);
		// A repeated id makes SortedList.Add throw ArgumentException, which leaves _bInit false
		// and the records read so far in the list.
		uint count = br.ReadUInt32();
		for (uint i = 0; i < count; ++i)
		{
			AttendanceTbl p = new AttendanceTbl();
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
	public AttendanceTbl Find(int key)
	{
		AttendanceTbl kTbl = null;
		_Lists.TryGetValue(key, out kTbl);
		return kTbl;
	}
}
