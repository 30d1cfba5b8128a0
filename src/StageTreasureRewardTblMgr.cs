/*
 * Loads the StageTreasureReward table once from a bundled binary asset into a SortedList keyed by
 * each record's i_id, behind a lazily created shared instance. Callers reach it through PTR and
 * call Init before Find or LISTS; Clear or DelPtr return it to an unloaded state.
 */
using KSPlugins;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
public sealed class StageTreasureRewardTblMgr
{
	bool _bInit = false;
	SortedList<int, StageTreasureRewardTbl> _Lists = new SortedList<int, StageTreasureRewardTbl>();
	private StageTreasureRewardTblMgr()
	{
	}
	~StageTreasureRewardTblMgr()
	{
		Clear();
	}
	static StageTreasureRewardTblMgr _Mgr = null;
	public static StageTreasureRewardTblMgr PTR
	{
		get
		{
			if (_Mgr == null)
			{
				_Mgr = new StageTreasureRewardTblMgr();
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
		TextAsset ta = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/StageTreasureReward", false);
		MemoryStream stream = new MemoryStream(ta.bytes);
		BinaryReader br = new BinaryReader(stream);
		uint nLen = br.ReadUInt32();
		// The leading uint is the record count, and each StageTreasureRewardTbl.Read call must
		// consume exactly one record. A repeated i_id makes Add throw.
		for (uint i = 0; i < nLen; ++i)		{
			StageTreasureRewardTbl tbl = new StageTreasureRewardTbl();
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
	public StageTreasureRewardTbl Find(int key)	{
		StageTreasureRewardTbl tbl = null;
		_Lists.TryGetValue(key, out tbl);
		return tbl;
	}
	public SortedList<int, StageTreasureRewardTbl> LISTS	{
		get
		{
			return _Lists;
		}
	}
}
