/*
 * Loads a level-keyed table of five per-grade integers from a binary asset into a lazily created
 * singleton's sorted list, and reports the value for a given grade and level. Each row is six
 * integers, which is 24 bytes in binary form or six comma-separated values as text. Init reads a
 * row count and then the rows, adding each one under i_id. GetMaxExpValue looks the level up
 * through Find and then picks a column by grade.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ExpMercenaryTbl
{
	public int				i_id;			    // 레벨.
    public int				imercenary_exp_Grade_1;
    public int				imercenary_exp_Grade_2;
    public int				imercenary_exp_Grade_3;
    public int				imercenary_exp_Grade_4;
    public int				imercenary_exp_Grade_5;
        	
    public ExpMercenaryTbl()
	{
	}

    /// <summary>
    /// Reads the six integers in field order, little-endian, moving the reader on by 24 bytes.
    /// </summary>
    public void Read(ref BinaryReader br)
	{
		if(br == null)
			return;

		i_id	= br.ReadInt32();
		imercenary_exp_Grade_1	= br.ReadInt32();
		imercenary_exp_Grade_2	= br.ReadInt32();
		imercenary_exp_Grade_3	= br.ReadInt32();
		imercenary_exp_Grade_4	= br.ReadInt32();
		imercenary_exp_Grade_5	= br.ReadInt32();
	}
	
	public void Read(string str)
	{
		if(string.IsNullOrEmpty(str))
			return;

		// Values past the sixth are ignored; fewer than six throw IndexOutOfRangeException.
		string[] values = str.Split(',');
		int	offset = -1;
		i_id	= int.Parse(values[++offset]);
		imercenary_exp_Grade_1	= int.Parse(values[++offset]);
		imercenary_exp_Grade_2	= int.Parse(values[++offset]);
		imercenary_exp_Grade_3	= int.Parse(values[++offset]);
		imercenary_exp_Grade_4	= int.Parse(values[++offset]);
		imercenary_exp_Grade_5	= int.Parse(values[++offset]);
	}
}

public sealed class ExpMercenaryTblMgr
{
    private   bool										_bInit		= false;

	private ExpMercenaryTblMgr(){}
    ~ExpMercenaryTblMgr()								{ Clear(); }
    
    private static ExpMercenaryTblMgr					_Mgr		= null;
    /// <summary>
    /// Returns one shared manager, created on first access; after DelPtr the next access creates a
    /// fresh, unloaded one.
    /// </summary>
    public static ExpMercenaryTblMgr					PTR { get { if(_Mgr == null) { _Mgr = new ExpMercenaryTblMgr(); } return _Mgr; } }    
    public void											DelPtr()	{ if(_Mgr != null) { _Mgr = null; } }

    private   SortedList<int, ExpMercenaryTbl>  		_Lists    = new SortedList<int, ExpMercenaryTbl>();
	public	  SortedList<int, ExpMercenaryTbl>			LISTS		{ get { return _Lists; } }

    public void Init()
    {
		if(_bInit)
			return;

        TextAsset ta = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/ExpMercenary",false);
        MemoryStream ms = new MemoryStream(ta.bytes);
        BinaryReader br = new BinaryReader(ms);

        uint dataCount = (uint)br.ReadUInt32();

        for (uint ii = 0; ii < dataCount; ++ii)
        {
            ExpMercenaryTbl Value = new ExpMercenaryTbl();
            Value.Read(ref br);

            // A repeated level throws ArgumentException and leaves _bInit false.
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

    public ExpMercenaryTbl Find(int key)
    {
        ExpMercenaryTbl Value = null;
        _Lists.TryGetValue(key, out Value);
        return Value;
    }

	//max exp value
	public int GetMaxExpValue(int iGrade, int iLevel)
	{
		// Finds the row whose i_id equals iLevel. For a grade from 1 to 5 with no such row,
		// reading the column throws NullReferenceException, while any other grade returns 0
		// without touching the row. For example, grade 3 at level 10 returns
		// imercenary_exp_Grade_3 of row 10.
		ExpMercenaryTbl ExpTblValue =  Find(iLevel);
		int iExp = 0;
		switch(iGrade)
		{
			case 1:
				iExp = ExpTblValue.imercenary_exp_Grade_1;
				
				break;

			case 2:
				iExp = ExpTblValue.imercenary_exp_Grade_2;
				break;

			case 3:
				iExp = ExpTblValue.imercenary_exp_Grade_3;
				break;

			case 4:
				iExp = ExpTblValue.imercenary_exp_Grade_4;
				break;

			case 5:
				iExp = ExpTblValue.imercenary_exp_Grade_5;
				break;
		}
		return iExp;
	}
}
