/*
 * Loads a table of fixed-width integer records from a bundled binary asset into one lookup per
 * process, keyed by i_id. VIPGiftBoxTblMgr.PTR creates the single manager on first use. Init reads
 * a 32-bit record count, then hands the same BinaryReader to VIPGiftBoxTbl.Read once per record,
 * so each call leaves the stream at the start of the next record. Entries land in a SortedList, so
 * LISTS enumerates them in ascending i_id order and Find looks one up. Clear empties the list and
 * lets a later Init reload it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using UnityEngine;

/// <summary>
/// Sequential layout with 1-byte packing fixes the field order for marshaling. Both Read methods
/// assign fields one at a time and do not depend on it.
/// </summary>
[ StructLayout( LayoutKind.Sequential, Pack = 1 ) ]
public class VIPGiftBoxTbl
{
    /// <summary>
    /// Key the manager stores each record under, so it must be unique across the asset.
    /// </summary>
    public int i_id;	// %d
    public int iVipLevel;	// %d
    public int iCost_Price;	// %d
    public int iPrice;	// %d
    public int iSale;	// %d
    public int iMercenary;	// %d
    public int iRuby;	// %d
    public int iRuby_Quantity;	// %d
    public int iGold;	// %d
    public int iGold_Quantity;	// %d
    public int iReward2_ItemType;	// %d
    public int iReward2_Quantity;	// %d
    public int iReward3_ItemType;	// %d
    public int iReward3_Quantity;	// %d
    public int iReward4_ItemType;	// %d
    public int iReward4_Quantity;	// %d
    public int iReward5_ItemType;	// %d
    public int iReward5_Quantity;	// %d
    public int iReward6_ItemType;	// %d
    public int iReward6_Quantity;	// %d
    public int iReward7_ItemType;	// %d
    public int iReward7_Quantity;	// %d
    public int iReward8_ItemType;	// %d
    public int iReward8_Quantity;	// %d
    public int iReward9_ItemType;	// %d
    public int iReward9_Quantity;	// %d
    public int iReward10_ItemType;	// %d
    public int iReward10_Quantity;	// %d
    public int iReward11_ItemType;	// %d
    public int iReward11_Quantity;	// %d
    public int iReward12_ItemType;	// %d
    public int iReward12_Quantity;	// %d
    public int iReward13_ItemType;	// %d
    public int iReward13_Quantity;	// %d
    public int iReward14_ItemType;	// %d
    public int iReward14_Quantity;	// %d
    public int iReward15_ItemType;	// %d
    public int iReward15_Quantity;	// %d
    public int iReward16_ItemType;	// %d
    public int iReward16_Quantity;	// %d
    public int iReward17_ItemType;	// %d
    public int iReward17_Quantity;	// %d
    public int iReward18_ItemType;	// %d
    public int iReward18_Quantity;	// %d
    public int iReward19_ItemType;	// %d
    public int iReward19_Quantity;	// %d
    public int iReward20_ItemType;	// %d
    public int iReward20_Quantity;	// %d
    public int iReward21_ItemType;	// %d
    public int iReward21_Quantity;	// %d
    public int iReward22_ItemType;	// %d
    public int iReward22_Quantity;	// %d
    public int iReward23_ItemType;	// %d
    public int iReward23_Quantity;	// %d
    public int iReward24_ItemType;	// %d
    public int iReward24_Quantity;	// %d
    public int iReward25_ItemType;	// %d
    public int iReward25_Quantity;	// %d
    public int iReward26_ItemType;	// %d
    public int iReward26_Quantity;	// %d

    public VIPGiftBoxTbl()
    {
    }

    /// <summary>
    /// Consumes exactly 60 little-endian 32-bit integers (240 bytes) in declaration order, so the
    /// asset's field order must match this sequence. Inserting or reordering a field here without
    /// regenerating the data shifts every later value. A stream that ends early throws
    /// EndOfStreamException partway through, with the earlier fields already set.
    /// </summary>
    public void Read( ref BinaryReader br ) {
        // A null reader leaves every field at its previous value, which is zero for a fresh
        // instance.
        if ( null == br )
            return;

        i_id = br.ReadInt32();
		iVipLevel = br.ReadInt32();
		iCost_Price = br.ReadInt32();
		iPrice = br.ReadInt32();
		iSale = br.ReadInt32();
		iMercenary = br.ReadInt32();
		iRuby = br.ReadInt32();
		iRuby_Quantity = br.ReadInt32();
		iGold = br.ReadInt32();
		iGold_Quantity = br.ReadInt32();
		// Slots run from 2 through 26, each an item-type then quantity pair, 25 pairs in all.
		iReward2_ItemType = br.ReadInt32();
		iReward2_Quantity = br.ReadInt32();
		iReward3_ItemType = br.ReadInt32();
		iReward3_Quantity = br.ReadInt32();
		iReward4_ItemType = br.ReadInt32();
		iReward4_Quantity = br.ReadInt32();
		iReward5_ItemType = br.ReadInt32();
		iReward5_Quantity = br.ReadInt32();
		iReward6_ItemType = br.ReadInt32();
		iReward6_Quantity = br.ReadInt32();
		iReward7_ItemType = br.ReadInt32();
		iReward7_Quantity = br.ReadInt32();
		iReward8_ItemType = br.ReadInt32();
		iReward8_Quantity = br.ReadInt32();
		iReward9_ItemType = br.ReadInt32();
		iReward9_Quantity = br.ReadInt32();
		iReward10_ItemType = br.ReadInt32();
		iReward10_Quantity = br.ReadInt32();
		iReward11_ItemType = br.ReadInt32();
		iReward11_Quantity = br.ReadInt32();
		iReward12_ItemType = br.ReadInt32();
		iReward12_Quantity = br.ReadInt32();
		iReward13_ItemType = br.ReadInt32();
		iReward13_Quantity = br.ReadInt32();
		iReward14_ItemType = br.ReadInt32();
		iReward14_Quantity = br.ReadInt32();
		iReward15_ItemType = br.ReadInt32();
		iReward15_Quantity = br.ReadInt32();
		iReward16_ItemType = br.ReadInt32();
		iReward16_Quantity = br.ReadInt32();
		iReward17_ItemType = br.ReadInt32();
		iReward17_Quantity = br.ReadInt32();
		iReward18_ItemType = br.ReadInt32();
		iReward18_Quantity = br.ReadInt32();
		iReward19_ItemType = br.ReadInt32();
		iReward19_Quantity = br.ReadInt32();
		iReward20_ItemType = br.ReadInt32();
		iReward20_Quantity = br.ReadInt32();
		iReward21_ItemType = br.ReadInt32();
		iReward21_Quantity = br.ReadInt32();
		iReward22_ItemType = br.ReadInt32();
		iReward22_Quantity = br.ReadInt32();
		iReward23_ItemType = br.ReadInt32();
		iReward23_Quantity = br.ReadInt32();
		iReward24_ItemType = br.ReadInt32();
		iReward24_Quantity = br.ReadInt32();
		iReward25_ItemType = br.ReadInt32();
		iReward25_Quantity = br.ReadInt32();
		iReward26_ItemType = br.ReadInt32();
		iReward26_Quantity = br.ReadInt32();
    }
    /// <summary>
    /// Text counterpart of the binary reader, expecting the same 60 values as comma-separated
    /// integers in the same order. int.Parse uses the current culture and throws FormatException on
    /// a blank or non-numeric column. Fewer than 60 columns throws IndexOutOfRangeException after
    /// the earlier fields are set, and columns past the 60th are ignored.
    /// </summary>
    public void Read( string str ) {
        // Null or empty input returns without touching any field.
        if ( string.IsNullOrEmpty( str ) )
            return;

        string[] split_data = str.Split( new char[]{ ',' } );

        // Starts at -1 because each use pre-increments, so the first column read is index 0 and
        // the last is 59.
        int w_p = -1;
        i_id = int.Parse( split_data[ ++w_p ] );
		iVipLevel = int.Parse( split_data[ ++w_p ] );
		iCost_Price = int.Parse( split_data[ ++w_p ] );
		iPrice = int.Parse( split_data[ ++w_p ] );
		iSale = int.Parse( split_data[ ++w_p ] );
		iMercenary = int.Parse( split_data[ ++w_p ] );
		iRuby = int.Parse( split_data[ ++w_p ] );
		iRuby_Quantity = int.Parse( split_data[ ++w_p ] );
		iGold = int.Parse( split_data[ ++w_p ] );
		iGold_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward2_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward2_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward3_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward3_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward4_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward4_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward5_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward5_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward6_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward6_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward7_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward7_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward8_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward8_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward9_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward9_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward10_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward10_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward11_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward11_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward12_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward12_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward13_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward13_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward14_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward14_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward15_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward15_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward16_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward16_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward17_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward17_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward18_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward18_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward19_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward19_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward20_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward20_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward21_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward21_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward22_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward22_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward23_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward23_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward24_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward24_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward25_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward25_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward26_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward26_Quantity = int.Parse( split_data[ ++w_p ] );
    }
};

/// <summary>
/// Holds the loaded records for the whole process behind a lazily created static instance. The
/// private constructor makes PTR the only way to obtain one.
/// </summary>
public sealed class VIPGiftBoxTblMgr
{
    /// <summary>
    /// Set only after every record in the asset has been added. Init checks it so repeated calls do
    /// not reload.
    /// </summary>
    bool _bInit = false;
    /// <summary>
    /// Records keyed by i_id. SortedList keeps keys ascending, so each insert may shift later
    /// entries.
    /// </summary>
    SortedList<int, VIPGiftBoxTbl> _Lists = new SortedList<int, VIPGiftBoxTbl>();
   
    private VIPGiftBoxTblMgr() { }
    static VIPGiftBoxTblMgr _Mgr = null;

    /// <summary>
    /// Returns the live list, not a copy, so callers that add or remove entries change what Find
    /// sees.
    /// </summary>
    public SortedList<int, VIPGiftBoxTbl> LISTS { get { return _Lists; } }

    /// <summary>
    /// Empties the list when the instance is collected, which can happen once DelPtr has dropped
    /// the static reference and no other references remain.
    /// </summary>
    ~VIPGiftBoxTblMgr()
    {
        Clear();
    }

    /// <summary>
    /// Creates the instance on first access and returns that same one until DelPtr drops it. It
    /// does not call Init.
    /// </summary>
    public static VIPGiftBoxTblMgr PTR {
        get {
            if(_Mgr == null) {
                _Mgr = new VIPGiftBoxTblMgr();
            }
            return _Mgr;
        }
    }
    /// <summary>
    /// Only drops the static reference and does not clear the list. A caller still holding the old
    /// instance keeps its data, and the next PTR access returns a new, empty, uninitialized
    /// manager.
    /// </summary>
    public void DelPtr() {
        if(_Mgr != null) {
            _Mgr = null;
        }
    }

    /// <summary>
    /// The binary layout is a uint32 record count followed by that many 240-byte records. For
    /// example, a count of 3 means 4 + 3 × 240 = 724 bytes are read.
    /// </summary>
    public void Init() {
        if(_bInit == true) {
            return;
        }

		TextAsset binAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>( "TblBytes/VIPGiftBox", false );

        MemoryStream m = new MemoryStream( binAsset.bytes );
        BinaryReader br = new BinaryReader( m );

		// A count of zero leaves the list empty but still marks the manager initialized.
		uint count = br.ReadUInt32();	

		for( uint i = 0; i < count; ++i )
		{
            VIPGiftBoxTbl value = new VIPGiftBoxTbl();
            value.Read( ref br );

            // SortedList.Add throws ArgumentException on a repeated i_id. Init then exits with
            // _bInit still false and the earlier records already in the list, so a second Init
            // throws again on the first key it re-adds.
            _Lists.Add( value.i_id, value );
        }

        binAsset = null;
        m = null;
        br = null;

        _bInit = true;
    }

    /// <summary>
    /// Resetting _bInit lets the next Init read the asset again into the now empty list.
    /// </summary>
    public void Clear() {
        _Lists.Clear();
        _bInit = false;
    }

    /// <summary>
    /// Returns null when the key is absent, since TryGetValue leaves the out value at its default,
    /// so callers must check before use.
    /// </summary>
    public VIPGiftBoxTbl Find( int key ) {
        VIPGiftBoxTbl value = null;
        _Lists.TryGetValue( key, out value );
        return value;
    }
}
