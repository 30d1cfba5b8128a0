/*
 * Loads fixed-size integer records from a bundled binary asset into a singleton keyed by i_id.
 * Each record holds three header integers and four item-type/quantity pairs.
 * WorldBossRewardTblMgr.Init reads a count and one record per iteration through a shared reader.
 * Find and LISTS expose the result, and Clear allows a reload.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using UnityEngine;

[ StructLayout( LayoutKind.Sequential, Pack = 1 ) ]
public class WorldBossRewardTbl
{
    public int i_id;	// %d
    public int itype;	// %d
    public int iString;	// %d
    public int iReward1_ItemType;	// %d
    public int iReward1_Quantity;	// %d
    public int iReward2_ItemType;	// %d
    public int iReward2_Quantity;	// %d
    public int iReward3_ItemType;	// %d
    public int iReward3_Quantity;	// %d
    public int iReward4_ItemType;	// %d
    public int iReward4_Quantity;	// %d

    public WorldBossRewardTbl()
    {
    }

    /// <summary>
    /// Reads 11 little-endian int32 values, 44 bytes per record, in declaration order. The text
    /// reader below expects the same 11 columns in the same order.
    /// </summary>
    public void Read( ref BinaryReader br ) {
        // A null reader leaves the record's fields unchanged.
        if ( null == br )
            return;

        i_id = br.ReadInt32();
		itype = br.ReadInt32();
		iString = br.ReadInt32();
		iReward1_ItemType = br.ReadInt32();
		iReward1_Quantity = br.ReadInt32();
		iReward2_ItemType = br.ReadInt32();
		iReward2_Quantity = br.ReadInt32();
		iReward3_ItemType = br.ReadInt32();
		iReward3_Quantity = br.ReadInt32();
		iReward4_ItemType = br.ReadInt32();
		iReward4_Quantity = br.ReadInt32();
    }
    /// <summary>
    /// Throws IndexOutOfRangeException when a row has fewer than 11 columns and FormatException on
    /// a non-integer column. Extra columns are ignored, and null or empty input changes nothing.
    /// </summary>
    public void Read( string str ) {
        if ( string.IsNullOrEmpty( str ) )
            return;

        string[] split_data = str.Split( new char[]{ ',' } );

        int w_p = -1;
        i_id = int.Parse( split_data[ ++w_p ] );
		itype = int.Parse( split_data[ ++w_p ] );
		iString = int.Parse( split_data[ ++w_p ] );
		iReward1_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward1_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward2_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward2_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward3_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward3_Quantity = int.Parse( split_data[ ++w_p ] );
		iReward4_ItemType = int.Parse( split_data[ ++w_p ] );
		iReward4_Quantity = int.Parse( split_data[ ++w_p ] );
    }
};

public sealed class WorldBossRewardTblMgr
{
    bool _bInit = false;
    SortedList<int, WorldBossRewardTbl> _Lists = new SortedList<int, WorldBossRewardTbl>();
   
    private WorldBossRewardTblMgr() { }
    static WorldBossRewardTblMgr _Mgr = null;

    public SortedList<int, WorldBossRewardTbl> LISTS { get { return _Lists; } }

    ~WorldBossRewardTblMgr()
    {
        Clear();
    }

    public static WorldBossRewardTblMgr PTR {
        get {
            if(_Mgr == null) {
                _Mgr = new WorldBossRewardTblMgr();
            }
            return _Mgr;
        }
    }
    /// <summary>
    /// Clears only the static reference, so the next PTR call returns a fresh manager that needs
    /// its own Init.
    /// </summary>
    public void DelPtr() {
        if(_Mgr != null) {
            _Mgr = null;
        }
    }

    public void Init() {
        if(_bInit == true) {
            return;
        }

		TextAsset binAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>( "TblBytes/WorldBossReward", false );

        MemoryStream m = new MemoryStream( binAsset.bytes );
        BinaryReader br = new BinaryReader( m );

		// Total bytes read are 4 + count × 44, so two records read 92 bytes.
		uint count = br.ReadUInt32();	

		for( uint i = 0; i < count; ++i )
		{
            WorldBossRewardTbl value = new WorldBossRewardTbl();
            value.Read( ref br );

            // A duplicate i_id throws from SortedList.Add before _bInit is set.
            _Lists.Add( value.i_id, value );
        }

        binAsset = null;
        m = null;
        br = null;

        _bInit = true;
    }

    public void Clear() {
        _Lists.Clear();
        _bInit = false;
    }

    /// <summary>
    /// Missing keys give null rather than an exception.
    /// </summary>
    public WorldBossRewardTbl Find( int key ) {
        WorldBossRewardTbl value = null;
        _Lists.TryGetValue( key, out value );
        return value;
    }
}
