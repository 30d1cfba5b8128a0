/*
 * Loads a table of rows, each three integer ids and sixty floats named per level, from a binary
 * asset into a sorted list keyed by i_id and held by a lazily created singleton. EquipmentGrowTbl
 * fills one row, either from the binary form through Read(ref BinaryReader) or from a
 * comma-separated line through Read(string), with both taking the fields in the same order. The
 * manager's Init reads a row count, then that many rows, adds each one, and then marks itself
 * loaded so later calls do nothing until Clear resets it. Find and LISTS never call Init, so they
 * see an empty list until it has run.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using UnityEngine;
using System.Globalization;

/// <summary>
/// Sequential layout with Pack = 1 fixes field order and removes padding when the class is
/// marshaled; the Read methods assign fields one by one and don't depend on it, so the field order
/// here and in both Read methods must be kept in step by hand.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class EquipmentGrowTbl
{
	/// <summary>
	/// Key under which the manager stores the row; two rows with the same value make Init throw.
	/// </summary>
	public int				i_id;					// Id
	public int				iGroupId;			    
	public int				iIndividual_id;		    
    /// <summary>
    /// fLv1 to fLv60 are sixty separate fields rather than an array, so a binary row is a fixed 252
    /// bytes: three 4-byte ints plus sixty 4-byte floats.
    /// </summary>
    public float            fLv1;                   
    public float            fLv2;                   
    public float            fLv3;                   
    public float            fLv4;                   
    public float            fLv5;                   
    public float            fLv6;                   
    public float            fLv7;                   
    public float            fLv8;                   
    public float            fLv9;                   
    public float            fLv10;                  
    public float            fLv11;                  
    public float            fLv12;                  
    public float            fLv13;                  
    public float            fLv14;                  
    public float            fLv15;                  
    public float            fLv16;                  
    public float            fLv17;                  
    public float            fLv18;                  
    public float            fLv19;                  
    public float            fLv20;                  
    public float            fLv21;                  
    public float            fLv22;                  
    public float            fLv23;                  
    public float            fLv24;                  
    public float            fLv25;                  
    public float            fLv26;                  
    public float            fLv27;                  
    public float            fLv28;                  
    public float            fLv29;                  
    public float            fLv30;                  
    public float            fLv31;
    public float            fLv32;                  
    public float            fLv33;                  
    public float            fLv34;                  
    public float            fLv35;                  
    public float            fLv36;                  
    public float            fLv37;                  
    public float            fLv38;                  
    public float            fLv39;                  
    public float            fLv40;                  
    public float            fLv41;                  
    public float            fLv42;                  
    public float            fLv43;                  
    public float            fLv44;                  
    public float            fLv45;                  
    public float            fLv46;                  
    public float            fLv47;                  
    public float            fLv48;                  
    public float            fLv49;                  
    public float            fLv50;
    public float            fLv51;                  
    public float            fLv52;                  
    public float            fLv53;                  
    public float            fLv54;                  
    public float            fLv55;                  
    public float            fLv56;                  
    public float            fLv57;                  
    public float            fLv58;                  
    public float            fLv59;                  
    public float            fLv60;                  
        	
    /// <summary>
    /// Leaves every field at zero, so a row whose Read returns early on a null reader or empty
    /// string keeps zeros.
    /// </summary>
    public EquipmentGrowTbl()
	{
	}

    /// <summary>
    /// Reads one row at the reader's current position and moves it on by 252 bytes, little-endian.
    /// A stream that ends mid-row throws EndOfStreamException, and the fields read before that stay
    /// assigned. The ref parameter is never reassigned, so the caller's variable is unchanged.
    /// </summary>
    public void Read(ref BinaryReader br)
	{
		// A null reader leaves the row untouched rather than throwing.
		if(br == null)
			return;

		// The three ids come first in the stream, then fLv1 through fLv60 in ascending order;
		// reordering these lines misreads every field after the change.
		i_id	= br.ReadInt32();
		iGroupId	= br.ReadInt32();
		iIndividual_id	= br.ReadInt32();
		fLv1	= br.ReadSingle();
		fLv2	= br.ReadSingle();
		fLv3	= br.ReadSingle();
		fLv4	= br.ReadSingle();
		fLv5	= br.ReadSingle();
		fLv6	= br.ReadSingle();
		fLv7	= br.ReadSingle();
		fLv8	= br.ReadSingle();
		fLv9	= br.ReadSingle();
		fLv10	= br.ReadSingle();
		fLv11	= br.ReadSingle();
		fLv12	= br.ReadSingle();
		fLv13	= br.ReadSingle();
		fLv14	= br.ReadSingle();
		fLv15	= br.ReadSingle();
		fLv16	= br.ReadSingle();
		fLv17	= br.ReadSingle();
		fLv18	= br.ReadSingle();
		fLv19	= br.ReadSingle();
		fLv20	= br.ReadSingle();
		fLv21	= br.ReadSingle();
		fLv22	= br.ReadSingle();
		fLv23	= br.ReadSingle();
		fLv24	= br.ReadSingle();
		fLv25	= br.ReadSingle();
		fLv26	= br.ReadSingle();
		fLv27	= br.ReadSingle();
		fLv28	= br.ReadSingle();
		fLv29	= br.ReadSingle();
		fLv30	= br.ReadSingle();
		fLv31	= br.ReadSingle();
		fLv32	= br.ReadSingle();
		fLv33	= br.ReadSingle();
		fLv34	= br.ReadSingle();
		fLv35	= br.ReadSingle();
		fLv36	= br.ReadSingle();
		fLv37	= br.ReadSingle();
		fLv38	= br.ReadSingle();
		fLv39	= br.ReadSingle();
		fLv40	= br.ReadSingle();
		fLv41	= br.ReadSingle();
		fLv42	= br.ReadSingle();
		fLv43	= br.ReadSingle();
		fLv44	= br.ReadSingle();
		fLv45	= br.ReadSingle();
		fLv46	= br.ReadSingle();
		fLv47	= br.ReadSingle();
		fLv48	= br.ReadSingle();
		fLv49	= br.ReadSingle();
		fLv50	= br.ReadSingle();
		fLv51	= br.ReadSingle();
		fLv52	= br.ReadSingle();
		fLv53	= br.ReadSingle();
		fLv54	= br.ReadSingle();
		fLv55	= br.ReadSingle();
		fLv56	= br.ReadSingle();
		fLv57	= br.ReadSingle();
		fLv58	= br.ReadSingle();
		fLv59	= br.ReadSingle();
		fLv60	= br.ReadSingle();
	}
	
	/// <summary>
	/// Fills the row from comma-separated text, using the same field order as the binary form. Null
	/// or empty text leaves the row unchanged. Fewer than 63 values throws
	/// IndexOutOfRangeException, and a non-numeric value throws FormatException. Values past the
	/// 63rd are ignored. float.Parse uses the invariant culture, so it takes a decimal point on every
	/// device.
	/// </summary>
	public void Read(string str)
	{
		if(string.IsNullOrEmpty(str))
			return;

		// Split keeps empty entries, so "1,,3" yields an empty value that int.Parse rejects with
		// FormatException.
		string[] values = str.Split(',');
		// offset starts at -1 because each line pre-increments it before indexing, so i_id takes
		// values[0], fLv1 takes values[3] and fLv60 takes values[62].
		int	offset = -1;
		// The integers are parsed without a culture argument, so they follow the current culture,
		// unlike the floats below.
		i_id	= int.Parse(values[++offset]);
		iGroupId	= int.Parse(values[++offset]);
		iIndividual_id	= int.Parse(values[++offset]);
		fLv1	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv2	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv3	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv4	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv5	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv6	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv7	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv8	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv9	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv10	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv11	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv12	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv13	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv14	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv15	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv16	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv17	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv18	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv19	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv20	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv21	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv22	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv23	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv24	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv25	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv26	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv27	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv28	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv29	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv30	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv31	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv32	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv33	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv34	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv35	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv36	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv37	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv38	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv39	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv40	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv41	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv42	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv43	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv44	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv45	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv46	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv47	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv48	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv49	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv50	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv51	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv52	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv53	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv54	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv55	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv56	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv57	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv58	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv59	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
		fLv60	= float.Parse(values[++offset], CultureInfo.InvariantCulture);
	}
}


// 장비 성장 테이블 매니저
public sealed class EquipmentGrowTblMgr
{
    /// <summary>
    /// Set only after every row of the asset has been added; while it is true, Init returns at
    /// once.
    /// </summary>
    private   bool										_bInit		= false;

	private EquipmentGrowTblMgr(){}
    /// <summary>
    /// The finalizer runs Clear on an instance when the collector finalizes it.
    /// </summary>
    ~EquipmentGrowTblMgr()								{ Clear(); }
    
    private static EquipmentGrowTblMgr					_Mgr		= null;
    /// <summary>
    /// Creates the instance on first access and returns that same one until DelPtr drops it.
    /// </summary>
    public static EquipmentGrowTblMgr					PTR { get { if(_Mgr == null) { _Mgr = new EquipmentGrowTblMgr(); } return _Mgr; } }    
    /// <summary>
    /// Only drops the static reference. The old instance keeps its rows for anyone still holding
    /// it, and the next PTR access builds a new, empty manager that needs Init again.
    /// </summary>
    public void											DelPtr()	{ if(_Mgr != null) { _Mgr = null; } }

    /// <summary>
    /// SortedList keeps rows ordered by i_id, looks keys up by binary search and rejects duplicate
    /// keys.
    /// </summary>
    private   SortedList<int, EquipmentGrowTbl>  		_Lists    = new SortedList<int, EquipmentGrowTbl>();
	/// <summary>
	/// Returns the live list itself, so callers that add or remove entries change what Find
	/// returns.
	/// </summary>
	public	  SortedList<int, EquipmentGrowTbl>			LISTS		{ get { return _Lists; } }

    /// <summary>
    /// Expects a 4-byte unsigned row count followed by that many 252-byte rows. For example, a
    /// count of 2 followed by rows with ids 10 and 11 is 508 bytes and leaves LISTS with keys 10
    /// and 11 and the manager marked loaded.
    /// </summary>
    public void Init()
    {
		if(_bInit)
			return;

        // ta.bytes holds the whole binary table, and the MemoryStream reads it from memory.
        TextAsset ta = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/EquipmentGrow",false);
        MemoryStream ms = new MemoryStream(ta.bytes);
        BinaryReader br = new BinaryReader(ms);

        // The count comes first; a count larger than the rows present makes Read throw
        // EndOfStreamException partway through the loop.
        uint dataCount = (uint)br.ReadUInt32();

        for (uint ii = 0; ii < dataCount; ++ii)
        {
            EquipmentGrowTbl Value = new EquipmentGrowTbl();
            Value.Read(ref br);

            // Add throws ArgumentException on a repeated i_id. Rows added before that stay in the
            // list and _bInit stays false, so a second Init without Clear throws again on the
            // first row.
            _Lists.Add(Value.i_id, Value);
        }

        ta = null;
        ms = null;
        br = null;

        // Set last, so a load that throws leaves the manager marked unloaded.
        _bInit = true;
    }

    /// <summary>
    /// Empties the list and resets the flag so the next Init reloads from the asset; PTR still
    /// returns this same instance.
    /// </summary>
    public void Clear()
    {
        _Lists.Clear();
        _bInit = false;
    }

    /// <summary>
    /// Returns the row whose i_id equals key, or null on a miss because TryGetValue sets Value to
    /// its default; callers must check for null.
    /// </summary>
    public EquipmentGrowTbl Find(int key)
    {
        EquipmentGrowTbl Value = null;
        _Lists.TryGetValue(key, out Value);
        return Value;
    }
}
