/*
 * Loads per-boss stat records, mixing integers, floats and two length-prefixed UTF-16 strings,
 * from a bundled binary asset into a singleton keyed by i_id. WorldBossTblMgr.Init reads a uint32
 * count and passes one BinaryReader to WorldBossTbl.Read per record, relying on each call to
 * consume exactly its record. Read(string) accepts the same 18 columns from a comma-separated row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using UnityEngine;
using System.Globalization;

[ StructLayout( LayoutKind.Sequential, Pack = 1 ) ]
public class WorldBossTbl
{
    public int i_id;	// %d
    public int itime_wait;	// %d
    public string srtime_start;	// %s
    public string srtime_end;	// %s
    public int ilv;	// %d
    public int ihp;	// %d
    public int istatus_patk;	// %d
    public int istatus_matk;	// %d
    public int istatus_pdef;	// %d
    public int istatus_mdef;	// %d
    public float fstatus_cri_probability;	// %f
    public float fstatus_cri_damage;	// %f
    public float fstatus_dodge;	// %f
    public int ireward_term_1;	// %d
    public int ireward_term_2;	// %d
    public int ireward_min_amount;	// %d
    public int ireward_max_amount;	// %d
    public int ireward_max_probability;	// %d

    public WorldBossTbl()
    {
    }

    /// <summary>
    /// The fixed part is 16 four-byte values plus two four-byte string prefixes, 72 bytes, and the
    /// record grows by each string's byte count. A start string of 10 bytes and an end string of 10
    /// bytes give 92 bytes.
    /// </summary>
    public void Read( ref BinaryReader br ) {
        if ( null == br )
            return;

        i_id = br.ReadInt32();
		itime_wait = br.ReadInt32();
		{
			// The prefix counts bytes, not characters. Those bytes are decoded as UTF-16
			// little-endian, so a prefix of 10 normally holds five characters.
			uint uSize = br.ReadUInt32();
			byte[] stringByte = new byte[uSize];
			for(uint i = 0; i < uSize; ++i)
			{
				stringByte[i] = br.ReadByte();
			}
			srtime_start = System.Text.Encoding.Unicode.GetString(stringByte);
			stringByte = null;
		}
		{
			uint uSize = br.ReadUInt32();
			byte[] stringByte = new byte[uSize];
			for(uint i = 0; i < uSize; ++i)
			{
				stringByte[i] = br.ReadByte();
			}
			srtime_end = System.Text.Encoding.Unicode.GetString(stringByte);
			stringByte = null;
		}
		ilv = br.ReadInt32();
		ihp = br.ReadInt32();
		istatus_patk = br.ReadInt32();
		istatus_matk = br.ReadInt32();
		istatus_pdef = br.ReadInt32();
		istatus_mdef = br.ReadInt32();
		// Three singles follow the six integer stats. Reading them as integers would leave the
		// byte position the same but the values wrong.
		fstatus_cri_probability = br.ReadSingle();
		fstatus_cri_damage = br.ReadSingle();
		fstatus_dodge = br.ReadSingle();
		ireward_term_1 = br.ReadInt32();
		ireward_term_2 = br.ReadInt32();
		ireward_min_amount = br.ReadInt32();
		ireward_max_amount = br.ReadInt32();
		ireward_max_probability = br.ReadInt32();
    }
    public void Read( string str ) {
        if ( string.IsNullOrEmpty( str ) )
            return;

        string[] split_data = str.Split( new char[]{ ',' } );

        int w_p = -1;
        i_id = int.Parse( split_data[ ++w_p ] );
		itime_wait = int.Parse( split_data[ ++w_p ] );
		// Time columns stay raw strings, and nothing in this class parses them.
		srtime_start = split_data[ ++w_p ];
		srtime_end = split_data[ ++w_p ];
		ilv = int.Parse( split_data[ ++w_p ] );
		ihp = int.Parse( split_data[ ++w_p ] );
		istatus_patk = int.Parse( split_data[ ++w_p ] );
		istatus_matk = int.Parse( split_data[ ++w_p ] );
		istatus_pdef = int.Parse( split_data[ ++w_p ] );
		istatus_mdef = int.Parse( split_data[ ++w_p ] );
		// Float columns parse with the invariant culture, so the decimal separator is a period
		// regardless of device locale. Integer columns use int.Parse with the current culture.
		fstatus_cri_probability = float.Parse( split_data[ ++w_p ], CultureInfo.InvariantCulture );
		fstatus_cri_damage = float.Parse( split_data[ ++w_p ], CultureInfo.InvariantCulture );
		fstatus_dodge = float.Parse( split_data[ ++w_p ], CultureInfo.InvariantCulture );
		ireward_term_1 = int.Parse( split_data[ ++w_p ] );
		ireward_term_2 = int.Parse( split_data[ ++w_p ] );
		ireward_min_amount = int.Parse( split_data[ ++w_p ] );
		ireward_max_amount = int.Parse( split_data[ ++w_p ] );
		ireward_max_probability = int.Parse( split_data[ ++w_p ] );
    }
};

public sealed class WorldBossTblMgr
{
    bool _bInit = false;
    SortedList<int, WorldBossTbl> _Lists = new SortedList<int, WorldBossTbl>();
   
    private WorldBossTblMgr() { }
    static WorldBossTblMgr _Mgr = null;

    public SortedList<int, WorldBossTbl> LISTS { get { return _Lists; } }

    ~WorldBossTblMgr()
    {
        Clear();
    }

    public static WorldBossTblMgr PTR {
        get {
            if(_Mgr == null) {
                _Mgr = new WorldBossTblMgr();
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
    /// Skips all work once _bInit is set. Call Clear first to force a reload.
    /// </summary>
    public void Init() {
        if(_bInit == true) {
            return;
        }

		TextAsset binAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>( "TblBytes/WorldBoss", false );

        MemoryStream m = new MemoryStream( binAsset.bytes );
        BinaryReader br = new BinaryReader( m );

		// Each record's size depends on its strings, so the count is the only way to know where
		// the data ends.
		uint count = br.ReadUInt32();	

		for( uint i = 0; i < count; ++i )
		{
            WorldBossTbl value = new WorldBossTbl();
            value.Read( ref br );

            // A repeated i_id makes SortedList.Add throw, leaving _bInit false and the records
            // read so far in the list.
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
    /// Returns null for ids not in the loaded asset, including before Init has run.
    /// </summary>
    public WorldBossTbl Find( int key ) {
        WorldBossTbl value = null;
        _Lists.TryGetValue( key, out value );
        return value;
    }
}
