/*
 * Loads a table of mixed integer and float columns from a bundled binary asset into a singleton
 * keyed by i_id, the same way the other table managers here do. PTR creates VipTblMgr, Init reads
 * a count and then one VipTbl per record through a shared BinaryReader, and Find or LISTS serve
 * lookups. VipTbl.Read(string) parses the same columns from a comma-separated row.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.IO;
using UnityEngine;
using System.Globalization;

[ StructLayout( LayoutKind.Sequential, Pack = 1 ) ]
public class VipTbl
{
    public int i_id;	// %d
    public int iVipLv;	// %d
    public int iRubyGainExp;	// %d
    public float fMoneyK;	// %f
    public float fMoneyA;	// %f
    public float fMoneyC;	// %f
    public int iBenefitContents;	// %d
    public int iFastAutoCount;	// %d
    public int iStaminaBuyCount;	// %d
    public int iSpecialLowEnterClearCnt;	// %d
    public int iSpecialHighEnterClearCnt;	// %d
    public int iShopRefreshCnt;	// %d
    public int iWorldUserBossEnterCnt;	// %d
    public int iInfinityPointAddRate;	// %d
    public int iGoldBuyCnt;	// %d
    public int iPVPCoolTime;	// %d
    public int iAllRoundMahonCnt;	// %d
    public int iVIPGiftBoxBuy;	// %d
    public int iMahonId;	// %d
    public int iMahonCnt;	// %d
    public int iEquipmentGive;	// %d
    public float fFarmResultAddGold;	// %f
    public float fFarmAttackAddGold;	// %f
    public float fFarmLooseGoldRate;	// %f
    public int iFarmRubyAddRate;	// %d

    public VipTbl()
    {
    }

    /// <summary>
    /// Reads 25 four-byte values in declaration order, 100 bytes per record. Int and float fields
    /// are both 4 bytes, so a column whose type changes keeps the record size but is misread unless
    /// the data and this method agree.
    /// </summary>
    public void Read( ref BinaryReader br ) {
        // A null reader leaves all fields unchanged.
        if ( null == br )
            return;

        i_id = br.ReadInt32();
		iVipLv = br.ReadInt32();
		iRubyGainExp = br.ReadInt32();
		// ReadSingle takes four little-endian bytes as an IEEE 754 single. These three floats sit
		// between integer runs, so their position in the stream matters as much as their type.
		fMoneyK = br.ReadSingle();
		fMoneyA = br.ReadSingle();
		fMoneyC = br.ReadSingle();
		iBenefitContents = br.ReadInt32();
		iFastAutoCount = br.ReadInt32();
		iStaminaBuyCount = br.ReadInt32();
		iSpecialLowEnterClearCnt = br.ReadInt32();
		iSpecialHighEnterClearCnt = br.ReadInt32();
		iShopRefreshCnt = br.ReadInt32();
		iWorldUserBossEnterCnt = br.ReadInt32();
		iInfinityPointAddRate = br.ReadInt32();
		iGoldBuyCnt = br.ReadInt32();
		iPVPCoolTime = br.ReadInt32();
		iAllRoundMahonCnt = br.ReadInt32();
		iVIPGiftBoxBuy = br.ReadInt32();
		iMahonId = br.ReadInt32();
		iMahonCnt = br.ReadInt32();
		iEquipmentGive = br.ReadInt32();
		// A second run of three singles comes just before the final integer column.
		fFarmResultAddGold = br.ReadSingle();
		fFarmAttackAddGold = br.ReadSingle();
		fFarmLooseGoldRate = br.ReadSingle();
		iFarmRubyAddRate = br.ReadInt32();
    }
    /// <summary>
    /// Same 25 columns, comma-separated. float.Parse uses the invariant culture's number format,
    /// so a decimal comma cannot be used because commas split the columns. Missing columns throw
    /// IndexOutOfRangeException.
    /// </summary>
    public void Read( string str ) {
        if ( string.IsNullOrEmpty( str ) )
            return;

        string[] split_data = str.Split( new char[]{ ',' } );

        int w_p = -1;
        // Integer columns use int.Parse with the current culture, while the float columns fix the
        // invariant culture.
        i_id = int.Parse( split_data[ ++w_p ] );
		iVipLv = int.Parse( split_data[ ++w_p ] );
		iRubyGainExp = int.Parse( split_data[ ++w_p ] );
		fMoneyK = float.Parse( split_data[ ++w_p ], CultureInfo.InvariantCulture );
		fMoneyA = float.Parse( split_data[ ++w_p ], CultureInfo.InvariantCulture );
		fMoneyC = float.Parse( split_data[ ++w_p ], CultureInfo.InvariantCulture );
		iBenefitContents = int.Parse( split_data[ ++w_p ] );
		iFastAutoCount = int.Parse( split_data[ ++w_p ] );
		iStaminaBuyCount = int.Parse( split_data[ ++w_p ] );
		iSpecialLowEnterClearCnt = int.Parse( split_data[ ++w_p ] );
		iSpecialHighEnterClearCnt = int.Parse( split_data[ ++w_p ] );
		iShopRefreshCnt = int.Parse( split_data[ ++w_p ] );
		iWorldUserBossEnterCnt = int.Parse( split_data[ ++w_p ] );
		iInfinityPointAddRate = int.Parse( split_data[ ++w_p ] );
		iGoldBuyCnt = int.Parse( split_data[ ++w_p ] );
		iPVPCoolTime = int.Parse( split_data[ ++w_p ] );
		iAllRoundMahonCnt = int.Parse( split_data[ ++w_p ] );
		iVIPGiftBoxBuy = int.Parse( split_data[ ++w_p ] );
		iMahonId = int.Parse( split_data[ ++w_p ] );
		iMahonCnt = int.Parse( split_data[ ++w_p ] );
		iEquipmentGive = int.Parse( split_data[ ++w_p ] );
		fFarmResultAddGold = float.Parse( split_data[ ++w_p ], CultureInfo.InvariantCulture );
		fFarmAttackAddGold = float.Parse( split_data[ ++w_p ], CultureInfo.InvariantCulture );
		fFarmLooseGoldRate = float.Parse( split_data[ ++w_p ], CultureInfo.InvariantCulture );
		iFarmRubyAddRate = int.Parse( split_data[ ++w_p ] );
    }
};

/// <summary>
/// Same lifecycle as the other table managers: PTR creates it, Init fills it once, and Clear allows
/// a reload.
/// </summary>
public sealed class VipTblMgr
{
    bool _bInit = false;
    SortedList<int, VipTbl> _Lists = new SortedList<int, VipTbl>();
   
    private VipTblMgr() { }
    static VipTblMgr _Mgr = null;

    public SortedList<int, VipTbl> LISTS { get { return _Lists; } }

    ~VipTblMgr()
    {
        Clear();
    }

    public static VipTblMgr PTR {
        get {
            if(_Mgr == null) {
                _Mgr = new VipTblMgr();
            }
            return _Mgr;
        }
    }
    /// <summary>
    /// Leaves the old instance's list intact. PTR afterwards builds a new, empty one.
    /// </summary>
    public void DelPtr() {
        if(_Mgr != null) {
            _Mgr = null;
        }
    }

    /// <summary>
    /// A count of N consumes 4 + N × 100 bytes, so N = 10 reads 1004 bytes.
    /// </summary>
    public void Init() {
        if(_bInit == true) {
            return;
        }

		TextAsset binAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>( "TblBytes/Vip", false );

        MemoryStream m = new MemoryStream( binAsset.bytes );
        BinaryReader br = new BinaryReader( m );

		uint count = br.ReadUInt32();	

		for( uint i = 0; i < count; ++i )
		{
            VipTbl value = new VipTbl();
            value.Read( ref br );

            // A repeated i_id throws ArgumentException from SortedList.Add and leaves _bInit
            // false, with earlier records kept.
            _Lists.Add( value.i_id, value );
        }

        binAsset = null;
        m = null;
        br = null;

        _bInit = true;
    }

    /// <summary>
    /// Also resets _bInit, so a later Init reloads from the asset.
    /// </summary>
    public void Clear() {
        _Lists.Clear();
        _bInit = false;
    }

    /// <summary>
    /// Null when no record has that i_id, including before Init has run.
    /// </summary>
    public VipTbl Find( int key ) {
        VipTbl value = null;
        _Lists.TryGetValue( key, out value );
        return value;
    }
}
