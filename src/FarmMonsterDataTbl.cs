/*
 * Loads a table of rows of thirteen integers each, an id, iStage, iWave, iRigion and nine monster
 * ids, from a binary asset into a lazily created singleton's sorted list keyed by i_id. Both Read
 * overloads fill the fields in declaration order, either from fixed 52-byte binary rows or from
 * comma-separated text. Init reads a row count and then the rows. Find looks rows up by id and
 * returns null when there is none.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class FarmMonsterDataTbl
{
	public int				i_id;					// ID
	public int				iStage;					// 단계 (보스는 무조건 0)
	public int				iWave;					// 웨이브
	public int				iRigion;				// 지역 ( 0 : 왼쪽 , 1 , 가운데 , 2 오른쪽 ) 전체 배치용
	public int				iMonter1_Id;			
	public int				iMonter2_Id;			
	public int				iMonter3_Id;			
	public int				iMonter4_Id;			
	public int				iMonter5_Id;			
	public int				iMonter6_Id;			
	public int				iMonter7_Id;			
	public int				iMonter8_Id;			
    public int              iMonter9_Id;

    public FarmMonsterDataTbl()
	{
	}

    public void Read(ref BinaryReader br)
	{
		if(br == null)
			return;

		// A fixed 52-byte row of thirteen 4-byte little-endian integers, with the nine monster
		// slots last, in order 1 to 9.
		i_id	= br.ReadInt32();
		iStage	= br.ReadInt32();
		iWave	= br.ReadInt32();
		iRigion	= br.ReadInt32();
		iMonter1_Id	= br.ReadInt32();
		iMonter2_Id	= br.ReadInt32();
		iMonter3_Id	= br.ReadInt32();
		iMonter4_Id	= br.ReadInt32();
		iMonter5_Id	= br.ReadInt32();
		iMonter6_Id	= br.ReadInt32();
		iMonter7_Id	= br.ReadInt32();
		iMonter8_Id	= br.ReadInt32();
        iMonter9_Id = br.ReadInt32();
    }
	
	public void Read(string str)
	{
		if(string.IsNullOrEmpty(str))
			return;

		// Needs at least thirteen values: fewer throw IndexOutOfRangeException, and extra ones are
		// ignored.
		string[] values = str.Split(',');
		int	offset = -1;
		i_id	= int.Parse(values[++offset]);
		iStage	= int.Parse(values[++offset]);
		iWave	= int.Parse(values[++offset]);
		iRigion	= int.Parse(values[++offset]);
		iMonter1_Id	= int.Parse(values[++offset]);
		iMonter2_Id	= int.Parse(values[++offset]);
		iMonter3_Id	= int.Parse(values[++offset]);
		iMonter4_Id	= int.Parse(values[++offset]);
		iMonter5_Id	= int.Parse(values[++offset]);
		iMonter6_Id	= int.Parse(values[++offset]);
		iMonter7_Id	= int.Parse(values[++offset]);
		iMonter8_Id	= int.Parse(values[++offset]);
		iMonter9_Id	= int.Parse(values[++offset]);
	}
}

public sealed class FarmMonsterDataTblMgr
{
    private   bool										_bInit		= false;

	private FarmMonsterDataTblMgr(){}
    ~FarmMonsterDataTblMgr()								{ Clear(); }
    
    private static FarmMonsterDataTblMgr					_Mgr		= null;
    /// <summary>
    /// Returns one shared manager, created on first access; after DelPtr the next access creates a
    /// fresh, unloaded one.
    /// </summary>
    public static FarmMonsterDataTblMgr					PTR { get { if(_Mgr == null) { _Mgr = new FarmMonsterDataTblMgr(); } return _Mgr; } }    
    public void											DelPtr()	{ if(_Mgr != null) { _Mgr = null; } }

    private   SortedList<int, FarmMonsterDataTbl>  		_Lists    = new SortedList<int, FarmMonsterDataTbl>();
	public	  SortedList<int, FarmMonsterDataTbl>			LISTS		{ get { return _Lists; } }

    public void Init()
    {
		if(_bInit)
			return;

        TextAsset ta = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/FarmMonsterData",false);
        MemoryStream ms = new MemoryStream(ta.bytes);
        BinaryReader br = new BinaryReader(ms);

        uint dataCount = (uint)br.ReadUInt32();

        for (uint ii = 0; ii < dataCount; ++ii)
        {
            FarmMonsterDataTbl Value = new FarmMonsterDataTbl();
            Value.Read(ref br);

            // A duplicate id makes Add throw ArgumentException before _bInit is set.
            _Lists.Add(Value.i_id, Value);
        }

        ta = null;
        ms = null;
        br = null;

        _bInit = true;
    }

    public void Clear()
    {
        _Lists.Clear();
        _bInit = false;
    }

    public FarmMonsterDataTbl Find(int key)
    {
        FarmMonsterDataTbl Value = null;
        // On a miss TryGetValue leaves Value null, and that null is what Find returns.
        _Lists.TryGetValue(key, out Value);
        return Value;
    }
}
