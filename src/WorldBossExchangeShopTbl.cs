/*
 * Loads shop entries, each mixing integers with three variable-length text columns, from a bundled
 * binary asset into a singleton keyed by i_id. WorldBossExchangeShopTblMgr.Init reads a record
 * count and calls Read once per entry on a shared reader. Because strings are length-prefixed,
 * record sizes differ, and each Read must consume exactly its own bytes for the next one to line
 * up.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using UnityEngine;

[ StructLayout( LayoutKind.Sequential, Pack = 1 ) ]
public class WorldBossExchangeShopTbl
{
    public int i_id;	// %d
    public string srName;	// %s
    public int itype;	// %d
    public int iTargetID;	// %d
    public string srmoney_type_1;	// %s
    public string srmoney_type_2;	// %s
    public int iprice_1;	// %d
    public int iprice_2;	// %d
    public int iamount;	// %d
    public int iRatio;	// %d

    public WorldBossExchangeShopTbl()
    {
    }

    /// <summary>
    /// Stream order is i_id, srName, itype, iTargetID, srmoney_type_1, srmoney_type_2, then four
    /// integers.
    /// </summary>
    public void Read( ref BinaryReader br ) {
        if ( null == br )
            return;

        i_id = br.ReadInt32();
		{
			// Each string is a uint32 byte count followed by that many bytes, read one at a time
			// into a buffer sized by the prefix. A count of 0 yields an empty string.
			uint uSize = br.ReadUInt32();
			byte[] stringByte = new byte[uSize];
			for(uint i = 0; i < uSize; ++i)
			{
				stringByte[i] = br.ReadByte();
			}
			// Encoding.Unicode decodes UTF-16 little-endian, two bytes per character for most
			// text, so a prefix of 6 holds three such characters.
			srName = System.Text.Encoding.Unicode.GetString(stringByte);
			stringByte = null;
		}
		itype = br.ReadInt32();
		iTargetID = br.ReadInt32();
		{
			uint uSize = br.ReadUInt32();
			byte[] stringByte = new byte[uSize];
			for(uint i = 0; i < uSize; ++i)
			{
				stringByte[i] = br.ReadByte();
			}
			srmoney_type_1 = System.Text.Encoding.Unicode.GetString(stringByte);
			stringByte = null;
		}
		{
			uint uSize = br.ReadUInt32();
			byte[] stringByte = new byte[uSize];
			for(uint i = 0; i < uSize; ++i)
			{
				stringByte[i] = br.ReadByte();
			}
			srmoney_type_2 = System.Text.Encoding.Unicode.GetString(stringByte);
			stringByte = null;
		}
		iprice_1 = br.ReadInt32();
		iprice_2 = br.ReadInt32();
		iamount = br.ReadInt32();
		iRatio = br.ReadInt32();
    }
    public void Read( string str ) {
        if ( string.IsNullOrEmpty( str ) )
            return;

        // String columns later in the row are taken verbatim with no trimming. A comma inside a
        // name would split it and shift every later column.
        string[] split_data = str.Split( new char[]{ ',' } );

        int w_p = -1;
        i_id = int.Parse( split_data[ ++w_p ] );
		srName = split_data[ ++w_p ];
		itype = int.Parse( split_data[ ++w_p ] );
		iTargetID = int.Parse( split_data[ ++w_p ] );
		srmoney_type_1 = split_data[ ++w_p ];
		srmoney_type_2 = split_data[ ++w_p ];
		iprice_1 = int.Parse( split_data[ ++w_p ] );
		iprice_2 = int.Parse( split_data[ ++w_p ] );
		iamount = int.Parse( split_data[ ++w_p ] );
		iRatio = int.Parse( split_data[ ++w_p ] );
    }
};

public sealed class WorldBossExchangeShopTblMgr
{
    bool _bInit = false;
    SortedList<int, WorldBossExchangeShopTbl> _Lists = new SortedList<int, WorldBossExchangeShopTbl>();
   
    private WorldBossExchangeShopTblMgr() { }
    static WorldBossExchangeShopTblMgr _Mgr = null;

    public SortedList<int, WorldBossExchangeShopTbl> LISTS { get { return _Lists; } }

    ~WorldBossExchangeShopTblMgr()
    {
        Clear();
    }

    public static WorldBossExchangeShopTblMgr PTR {
        get {
            if(_Mgr == null) {
                _Mgr = new WorldBossExchangeShopTblMgr();
            }
            return _Mgr;
        }
    }
    public void DelPtr() {
        if(_Mgr != null) {
            _Mgr = null;
        }
    }

    /// <summary>
    /// Like the other managers, this runs once until Clear resets the flag. Record sizes vary here,
    /// so only the leading count tells the loop where the data ends.
    /// </summary>
    public void Init() {
        if(_bInit == true) {
            return;
        }

		TextAsset binAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>( "TblBytes/WorldBossExchangeShop", false );

        MemoryStream m = new MemoryStream( binAsset.bytes );
        BinaryReader br = new BinaryReader( m );

		uint count = br.ReadUInt32();	

		for( uint i = 0; i < count; ++i )
		{
            WorldBossExchangeShopTbl value = new WorldBossExchangeShopTbl();
            value.Read( ref br );

            // A duplicate i_id makes SortedList.Add throw and stops loading with _bInit still
            // false.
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
    /// Returns null for an unknown id.
    /// </summary>
    public WorldBossExchangeShopTbl Find( int key ) {
        WorldBossExchangeShopTbl value = null;
        _Lists.TryGetValue( key, out value );
        return value;
    }
}
