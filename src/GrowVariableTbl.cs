/*
 * Loads a table of rows, each two integers and eight floats, from a binary asset into a lazily
 * created singleton's sorted list keyed by i_id, and returns rows by id. Binary rows are a fixed
 * 40 bytes read in field order, and text rows are the same ten values separated by commas. Init
 * must run before Find or LISTS return anything, and Clear empties the list so that Init can load
 * again.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
using System.Globalization;

[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class GrowVariableTbl
{
    public int			    i_id;					// Id
    public int				iDataIndex;			    // 데이터 테이블의 인덱스.
    public float			fMecernaryVariable;		// 레벨업에 따른 용병상승치 (기본값) %
    public float			fMecernaryTypeVariable;	// 용병타입에 따른 상승치 (%)
    public float			fstatus_hp;		        // 용병 최대체력 상승량
    public float			fstatus_patk;		    // 용병 상승량 (물리공격력)
    public float			fstatus_matk;		    // 용병 상승량 (마법공격력)
    public float			fstatus_pdef;		    // 용병 상승량 (물리방어력)
    public float			fstatus_mdef;		    // 용병 상승량 (마법방어력)
    public float			fWeaponVariable;		// 무기로 인한 보정치

	public GrowVariableTbl()
	{
	}

    public void Read(ref BinaryReader br)
	{
		if(br == null)
			return;

		// Two 4-byte integers and then eight 4-byte floats, 40 bytes per row, read little-endian;
		// this order must match the asset.
		i_id	= br.ReadInt32();
		iDataIndex	= br.ReadInt32();
		fMecernaryVariable	= br.ReadSingle();
		fMecernaryTypeVariable	= br.ReadSingle();
		fstatus_hp	= br.ReadSingle();
		fstatus_patk	= br.ReadSingle();
		fstatus_matk	= br.ReadSingle();
		fstatus_pdef	= br.ReadSingle();
		fstatus_mdef	= br.ReadSingle();
		fWeaponVariable	= br.ReadSingle();
	}
	
	/// <summary>
	/// Needs 10 values, and the eight floats parse with the invariant culture. Missing values throw
	/// IndexOutOfRangeException, and non-numeric ones throw FormatException.
	/// </summary>
	public void Read(string str)
	{
		if(string.IsNullOrEmpty(str))
			return;

		string[] values = str.Split(',');
		int	offset = -1;
		i_id	= int.Parse(values[++offset]);
		iDataIndex	= int.Parse(values[++offset]);
		fMecernaryVariable	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fMecernaryTypeVariable	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fstatus_hp	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fstatus_patk	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fstatus_matk	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fstatus_pdef	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fstatus_mdef	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fWeaponVariable	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
	}
}

public sealed class GrowVariableTblMgr
{
    private   bool										_bInit		= false;

	private GrowVariableTblMgr(){}
    ~GrowVariableTblMgr()								{ Clear(); }
    
    private static GrowVariableTblMgr					_Mgr		= null;
    public static GrowVariableTblMgr					PTR				{ get { if(_Mgr == null) { _Mgr = new GrowVariableTblMgr(); } return _Mgr; } }    
    public void											DelPtr()		{ if(_Mgr != null) { _Mgr = null; } }

    private   SortedList<int, GrowVariableTbl>  		_Lists			= new SortedList<int, GrowVariableTbl>();
	public	  SortedList<int, GrowVariableTbl>			LISTS			{ get { return _Lists; } }
		
    public void Init()
    {
		// Skips loading when already loaded, so repeated calls neither reread the asset nor add
		// keys again.
		if(_bInit)
			return;

        TextAsset ta = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/GrowVariable",false);
        MemoryStream ms = new MemoryStream(ta.bytes);
        BinaryReader br = new BinaryReader(ms);

        // The row count is an unsigned 32-bit value; a count of zero leaves the list empty but
        // still marks the manager loaded.
        uint dataCount = (uint)br.ReadUInt32();

        for (uint ii = 0; ii < dataCount; ++ii)
        {
            GrowVariableTbl Value = new GrowVariableTbl();
            Value.Read(ref br);

            // Add rejects a repeated i_id with ArgumentException, so ids in the asset must be
            // unique.
            _Lists.Add(Value.i_id, Value);
        }

        ta = null;
        ms = null;
        br = null;

        _bInit = true;
    }

    public void Clear()
    {
        // After Clear, Find returns null for every key until Init runs again.
        _Lists.Clear();
        _bInit = false;
    }

    public GrowVariableTbl Find(int key)
    {
        GrowVariableTbl Value = null;
        _Lists.TryGetValue(key, out Value);
        return Value;
    }
}
