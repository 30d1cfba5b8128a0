/*
 * Loads fixed data tables into memory, with one row class and one manager class per table. Each
 * row class fills its public fields in declaration order, either from a binary stream or from one
 * comma-separated text line. Each manager is a single, lazily created instance. Its Init reads a
 * byte asset that starts with an unsigned record count, reads that many rows, and stores them in a
 * SortedList keyed by each row's i_id. Find and LISTS only see rows after Init has run, and Clear
 * empties the list so the next Init loads it again.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using System.Runtime.InteropServices;
using Object = UnityEngine.Object;
using KSPlugins;
using System.Globalization;

/// <summary>
/// Sequential layout with one-byte packing only shapes how the runtime marshals this class. Read
/// assigns each field from the stream by hand, so the byte order of a record is fixed by Read, not
/// by these declarations.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class HeroTbl
{
    /// <summary>
    /// This is the key HeroTblMgr stores the row under, and SortedList.Add throws if a second row
    /// carries the same value.
    /// </summary>
    public int i_id; //영웅_고유ID
    public int iname_string;//이름_스트링_ID
    public int iRubyPrice;//가격(루비)
    public int istatus_hp;//초기_체력
    public int istatus_patk;//물리공격력
    public int istatus_matk;//마법공격력
    public int istatus_pdef;//물리방어력
    public int istatus_mdef;//마법방어력
    /// <summary>
    /// The three rates are 4-byte single-precision floats in the binary record, and the other
    /// numeric fields are 4-byte integers.
    /// </summary>
    public float fstatus_cri_probability;//치명타 발생확률
    public float fstatus_cri_damage;//치명타 배율
    public float fstatus_dodge;//회피율
    public int istatus_power;//힘 
    public int istatus_dexterity;//기교
    public int istatus_intelligence;//지력
    public int istatus_stamina;//체력
    public int iclass_main;//주무기종류
    public int iclass_speed;//이동속도
    public int iclass_sight;//시야거리
    public int iclass_range;//기본 사격거리
    /// <summary>
    /// In the binary record each of the four strings is a 4-byte length prefix followed by that
    /// many UTF-16 bytes.
    /// </summary>
    public string srPrefab;//프리팹_이름
    public string srIcon; //아이콘 
    public string srBigIcon; //큰 아이콘 
    public string srBodyIcon; //몸 아이콘 
    public int iai_pve;//AI_PVE
    public int iai_pve_transformer;//AI_PVE(변신자)
    public int iai_pvp;//AI_PVP
    public int ibase_equip_armor;//장착_갑옷
    public int ibase_equip_helmet;//장착_투구
    public int ibase_equip_weapon_r;//장착_무기R
    public int ibase_equip_weapon_l;//장착_무기L
    public int iskill_atk;// 스킬_공격
    public int iskill_id_1; //스킬_EquiSkill_id_1
    public int iskill_id_2; //스킬_EquiSkill_id_2
    public int iskill_id_3; //스킬_EquiSkill_id_3
    public int iskill_id_4; //스킬_EquiSkill_id_4
    public int iskill_id_5; //스킬_EquiSkill_id_5
    public int iown_skill_2;//기본_스킬_2
    public int iown_skill_3;//기본_스킬_3
    public int iown_skill_4;//기본_스킬_4
    public int iown_skill_5;//기본_스킬_5
    public int iown_skill_6;//기본_스킬_6
    public int iown_skill_7;//기본_스킬_7
    public int iown_skill_8;//기본_스킬_8
    public int iown_skill_9;//기본_스킬_9
    public int iown_skill_10;//기본_스킬_10
    public HeroTbl(){}
    /// <summary>
    /// Consumes one record from the stream's current position, so records must be read back to
    /// back. A null reader returns at once and leaves every field as it was. With all four strings
    /// empty, a record is 180 bytes: 19 four-byte values, four 4-byte length prefixes and 22
    /// four-byte values. Each UTF-16 code unit in a string adds 2 bytes. A stream that ends
    /// mid-record makes the reader throw EndOfStreamException.
    /// </summary>
    public void Read( ref BinaryReader br )
    {
        if(br == null)
		    return;
      
        // Fields are read in exactly this order. Moving, adding or removing a line shifts every
        // later field of this record and of every record that follows it.
        i_id = br.ReadInt32();
        iname_string = br.ReadInt32();
        iRubyPrice = br.ReadInt32();
        istatus_hp = br.ReadInt32();
        istatus_patk = br.ReadInt32();
        istatus_matk = br.ReadInt32();
        istatus_pdef = br.ReadInt32();
        istatus_mdef = br.ReadInt32();
        fstatus_cri_probability = br.ReadSingle();
        fstatus_cri_damage = br.ReadSingle();
        fstatus_dodge = br.ReadSingle();
        istatus_power = br.ReadInt32();
        istatus_dexterity = br.ReadInt32();
        istatus_intelligence = br.ReadInt32();
        istatus_stamina = br.ReadInt32();
        iclass_main = br.ReadInt32();
        iclass_speed = br.ReadInt32();
        iclass_sight = br.ReadInt32();
        iclass_range = br.ReadInt32();
        // The prefix counts bytes, not characters. Encoding.Unicode is UTF-16 little-endian, so a
        // prefix of 12 followed by 12 bytes decodes to a 6-character string, and a prefix of 0
        // gives an empty string.
        uint t_length0 = br.ReadUInt32();
        byte[] t_BYTES0 = new byte[t_length0];
        for(uint t = 0; t < t_length0; t++)
            t_BYTES0[t] = br.ReadByte();
        srPrefab = Encoding.Unicode.GetString(t_BYTES0);
        t_BYTES0 = null;
        uint t_length1 = br.ReadUInt32();
        byte[] t_BYTES1 = new byte[t_length1];
        for(uint t = 0; t < t_length1; t++)
            t_BYTES1[t] = br.ReadByte();
        srIcon = Encoding.Unicode.GetString(t_BYTES1);
        t_BYTES1 = null;
        uint t_length2 = br.ReadUInt32();
        byte[] t_BYTES2 = new byte[t_length2];
        for(uint t = 0; t < t_length2; t++)
            t_BYTES2[t] = br.ReadByte();
        srBigIcon = Encoding.Unicode.GetString(t_BYTES2);
        t_BYTES2 = null;
        uint t_length3 = br.ReadUInt32();
        byte[] t_BYTES3 = new byte[t_length3];
        for(uint t = 0; t < t_length3; t++)
            t_BYTES3[t] = br.ReadByte();
        srBodyIcon = Encoding.Unicode.GetString(t_BYTES3);
        t_BYTES3 = null;
        // The 22 integers after the strings run through the three AI values, the four equipment
        // slots, the attack skill, five skill ids and own skills 2 to 10, the same order
        // Read(string) expects.
        iai_pve = br.ReadInt32();
        iai_pve_transformer = br.ReadInt32();
        iai_pvp = br.ReadInt32();
        ibase_equip_armor = br.ReadInt32();
        ibase_equip_helmet = br.ReadInt32();
        ibase_equip_weapon_r = br.ReadInt32();
        ibase_equip_weapon_l = br.ReadInt32();
        iskill_atk = br.ReadInt32();
        iskill_id_1 = br.ReadInt32();
        iskill_id_2 = br.ReadInt32();
        iskill_id_3 = br.ReadInt32();
        iskill_id_4 = br.ReadInt32();
        iskill_id_5 = br.ReadInt32();
        iown_skill_2 = br.ReadInt32();
        iown_skill_3 = br.ReadInt32();
        iown_skill_4 = br.ReadInt32();
        iown_skill_5 = br.ReadInt32();
        iown_skill_6 = br.ReadInt32();
        iown_skill_7 = br.ReadInt32();
        iown_skill_8 = br.ReadInt32();
        iown_skill_9 = br.ReadInt32();
        iown_skill_10 = br.ReadInt32();
    }
    /// <summary>
    /// Parses one line of 45 comma-separated columns in the binary order: 19 numbers, 4 strings,
    /// then 22 numbers. Row starts at -1, so each ++Row yields the next index 0, 1, 2 and so on.
    /// Fewer than 45 columns throws IndexOutOfRangeException, extra columns are ignored, and text
    /// in a number column throws FormatException. A null or empty line returns and leaves the
    /// fields unchanged.
    /// </summary>
    public void Read( string str )
    {
        if(string.IsNullOrEmpty(str))
            return;
        // Splits on every comma with no quoting, so no column, strings included, can itself
        // contain a comma.
        string[] t = str.Split( new char [] {','} );
        int    Row = -1;
        // Integers parse with the default integer style, which accepts surrounding spaces and a
        // leading sign.
        i_id                            = Int32.Parse(t[++Row]);;
        iname_string                    = Int32.Parse(t[++Row]);;
        iRubyPrice                      = Int32.Parse(t[++Row]);;
        istatus_hp                      = Int32.Parse(t[++Row]);;
        istatus_patk                    = Int32.Parse(t[++Row]);;
        istatus_matk                    = Int32.Parse(t[++Row]);;
        istatus_pdef                    = Int32.Parse(t[++Row]);;
        istatus_mdef                    = Int32.Parse(t[++Row]);;
        // Single.Parse uses the invariant culture, so a decimal written as "0.5" parses on every device.
        fstatus_cri_probability         = Single.Parse(t[++Row], CultureInfo.InvariantCulture);;
        fstatus_cri_damage              = Single.Parse(t[++Row], CultureInfo.InvariantCulture);;
        fstatus_dodge                   = Single.Parse(t[++Row], CultureInfo.InvariantCulture);;
        istatus_power                   = Int32.Parse(t[++Row]);;
        istatus_dexterity               = Int32.Parse(t[++Row]);;
        istatus_intelligence            = Int32.Parse(t[++Row]);;
        istatus_stamina                 = Int32.Parse(t[++Row]);;
        iclass_main                     = Int32.Parse(t[++Row]);;
        iclass_speed                    = Int32.Parse(t[++Row]);;
        iclass_sight                    = Int32.Parse(t[++Row]);    ;
        iclass_range                    = Int32.Parse(t[++Row]);;
        // String columns are stored as they appear, spaces included, with no trimming or
        // unescaping.
        srPrefab                        = t[++Row];
        srIcon                          = t[++Row];
        srBigIcon                       = t[++Row];
        srBodyIcon                      = t[++Row];
        iai_pve                         = Int32.Parse(t[++Row]);;
        iai_pve_transformer             = Int32.Parse(t[++Row]);;
        iai_pvp                         = Int32.Parse(t[++Row]);;
        ibase_equip_armor               = Int32.Parse(t[++Row]);;
        ibase_equip_helmet              = Int32.Parse(t[++Row]);;
        ibase_equip_weapon_r            = Int32.Parse(t[++Row]);;
        ibase_equip_weapon_l            = Int32.Parse(t[++Row]);;
        iskill_atk                      = Int32.Parse(t[++Row]);;
        iskill_id_1                     = Int32.Parse(t[++Row]);;
        iskill_id_2                     = Int32.Parse(t[++Row]);;
        iskill_id_3                     = Int32.Parse(t[++Row]);;
        iskill_id_4                     = Int32.Parse(t[++Row]);;
        iskill_id_5                     = Int32.Parse(t[++Row]);;
        iown_skill_2                    = Int32.Parse(t[++Row]);;
        iown_skill_3                    = Int32.Parse(t[++Row]);;
        iown_skill_4                    = Int32.Parse(t[++Row]);;
        iown_skill_5                    = Int32.Parse(t[++Row]);;
        iown_skill_6                    = Int32.Parse(t[++Row]);;
        iown_skill_7                    = Int32.Parse(t[++Row]);;
        iown_skill_8                    = Int32.Parse(t[++Row]);;
        iown_skill_9                    = Int32.Parse(t[++Row]);;
        iown_skill_10                   = Int32.Parse(t[++Row]);;
       
    }
}
/// <summary>
/// Holds every HeroTbl row by i_id in one instance reached through PTR. The constructor is private,
/// so PTR is the only way to get that instance.
/// </summary>
public sealed class HeroTblMgr 
{
    /// <summary>
    /// This flag keeps Init from loading twice, since a second pass would Add ids already present
    /// and throw.
    /// </summary>
    bool _bInit                   = false; 
    /// <summary>
    /// The SortedList keeps rows in ascending i_id order whatever their order in the asset, and
    /// Find is a keyed lookup over it.
    /// </summary>
    SortedList<int, HeroTbl> _Lists      = new SortedList<int, HeroTbl>();
    private HeroTblMgr() { }
    /// <summary>
    /// Runs only when the collector reclaims an instance, such as one dropped by DelPtr, and
    /// empties that instance's list.
    /// </summary>
    ~HeroTblMgr()
    {
        Clear();
    }
    
    static HeroTblMgr _Mgr = null;
    /// <summary>
    /// Creates the instance on first access, and the new instance stays empty until Init is called
    /// on it.
    /// </summary>
    public static HeroTblMgr PTR
    {
        get
        {
            if ( _Mgr == null )
                _Mgr = new HeroTblMgr();
            return _Mgr;
        }
    }
    /// <summary>
    /// Drops only the static reference. The next PTR builds a fresh, unloaded manager, while
    /// callers still holding the old one keep its rows.
    /// </summary>
    public void DelPtr() { if ( _Mgr != null ) _Mgr = null; }
    /// <summary>
    /// Returns the live list, not a copy, so a caller that adds or removes entries changes what
    /// Find returns.
    /// </summary>
    public SortedList<int, HeroTbl> LISTS { get { return _Lists; } }
    
    /// <summary>
    /// Loads the table once: a 4-byte unsigned record count, then that many HeroTbl records. If the
    /// first four bytes give 3, exactly three records are read and any later bytes are ignored. If
    /// a record is short or an id repeats, the exception leaves the rows read so far in _Lists with
    /// _bInit still false.
    /// </summary>
    public void Init()
    {
        if ( _bInit ) return;
        // The record format in this asset must match HeroTbl's binary Read field for field,
        // because nothing here checks a record size or field count.
        TextAsset t_Asset = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/Hero", false);
        // The whole asset is wrapped in a MemoryStream, so the reader walks bytes already in
        // memory.
        MemoryStream Oper = new MemoryStream( t_Asset.bytes );
        BinaryReader br = new BinaryReader( Oper );

        uint length = br.ReadUInt32();
        for ( uint i = 0; i < length; i++ ) {
            HeroTbl t = new HeroTbl();
            t.Read( ref br );
            // The key is the id carried in the record, not the loop position i.
            _Lists.Add( t.i_id, t );           
        }
        t_Asset = null;
        Oper = null;
        br = null;

        _bInit = true;
    }
    /// <summary>
    /// Empties the rows and resets the flag so the next Init reloads the asset from scratch. Row
    /// objects already handed out stay valid for whoever holds them.
    /// </summary>
    public void Clear()
    {
        _Lists.Clear();
        _bInit = false;
    }

    /// <summary>
    /// Returns the row whose i_id equals key, or null when there is no such row or Init has not
    /// run.
    /// </summary>
    public HeroTbl Find( int key )
    {
        HeroTbl t_Ptr = null;
        _Lists.TryGetValue( key, out t_Ptr );
        return t_Ptr;
    }
}

/// <summary>
/// A reward row of nine integers: an id, a point value, a string id and three item-type and
/// quantity pairs. A binary record is always 36 bytes, and as in HeroTbl its byte order comes from
/// Read, not from this attribute.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class InfinityPointRewardTbl
{
    public int i_id;                    //고유_id                                                   
    public int iPointReward;             // 보상 포인트
    public int iString;                 //보상아이템 명 스트링id 
    public int iReward1_ItemType;       //보상_아이템1_고유Id
    public int iReward1_Quantity;       //보상_아이템1_수량
    public int iReward2_ItemType;       //보상_아이템2_고유Id
    public int iReward2_Quantity;       //보상_아이템2_수량
    public int iReward3_ItemType;       //보상_아이템3_고유Id
    public int iReward3_Quantity;       //보상_아이템3_수량
    public InfinityPointRewardTbl(){}
    /// <summary>
    /// Reads the nine 4-byte integers in declaration order, and a null reader returns without
    /// touching any field.
    /// </summary>
    public void Read( ref BinaryReader br )
    {
        if(br == null)
		    return;

        i_id = br.ReadInt32();
        iPointReward = br.ReadInt32();
        iString             = br.ReadInt32();
        iReward1_ItemType   = br.ReadInt32();
        iReward1_Quantity   = br.ReadInt32();
        iReward2_ItemType   = br.ReadInt32();
        iReward2_Quantity   = br.ReadInt32();
        iReward3_ItemType   = br.ReadInt32();
        iReward3_Quantity   = br.ReadInt32();
    }
    /// <summary>
    /// Expects nine comma-separated integer columns in the same order. Fewer columns throw
    /// IndexOutOfRangeException and extra ones are ignored.
    /// </summary>
    public void Read( string str )
    {
        if(string.IsNullOrEmpty(str))
            return;
        string[] t          = str.Split( new char [] {','} );
        int    Row          = -1;
        i_id                = Int32.Parse(t[++Row]);
        iPointReward = Int32.Parse(t[++Row]);
        iString = Int32.Parse(t[++Row]);
        iReward1_ItemType   = Int32.Parse(t[++Row]);
        iReward1_Quantity   = Int32.Parse(t[++Row]);
        iReward2_ItemType   = Int32.Parse(t[++Row]);
        iReward2_Quantity   = Int32.Parse(t[++Row]);
        iReward3_ItemType   = Int32.Parse(t[++Row]);
        iReward3_Quantity   = Int32.Parse(t[++Row]);
    }
}
/// <summary>
/// Follows the same lifecycle as HeroTblMgr: a lazy PTR instance, a one-shot Init, Clear to allow a
/// reload, and Find returning null on a miss.
/// </summary>
public sealed class InfinityPointRewardTblMgr
{
    bool _bInit = false; 
    SortedList<int, InfinityPointRewardTbl> _Lists = new SortedList<int, InfinityPointRewardTbl>();

    private InfinityPointRewardTblMgr() { }
    ~InfinityPointRewardTblMgr()
    {
        Clear();
    }

    static InfinityPointRewardTblMgr _Mgr = null;
    public static InfinityPointRewardTblMgr PTR
    {
        get
        {
            if ( _Mgr == null )
                _Mgr = new InfinityPointRewardTblMgr();
            return _Mgr;
        }
    }
    public void DelPtr() { if ( _Mgr != null ) _Mgr = null; }

    public SortedList<int, InfinityPointRewardTbl> LISTS { get { return _Lists; } }
    /// <summary>
    /// Reads the leading record count, then that many 36-byte records from its own asset.
    /// </summary>
    public void Init()
    {
        if ( _bInit ) return;
        TextAsset t_Asset = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/InfinityPointReward", false);
        MemoryStream Oper = new MemoryStream( t_Asset.bytes );
        BinaryReader br = new BinaryReader( Oper );

        uint length = br.ReadUInt32();
        for ( uint i = 0; i < length; i++ ) {
            InfinityPointRewardTbl t = new InfinityPointRewardTbl();
            t.Read( ref br );
            // A repeated i_id in the asset makes Add throw ArgumentException, ending the load with
            // _bInit still false.
            _Lists.Add( t.i_id, t );           
        }
        t_Asset = null;
        Oper = null;
        br = null;

        _bInit = true;
    }
    public void Clear()
    {
        _Lists.Clear();
        _bInit = false;
    }

    public InfinityPointRewardTbl Find( int key )
    {
        InfinityPointRewardTbl t_Ptr = null;
        _Lists.TryGetValue( key, out t_Ptr );
        return t_Ptr;
    }
}    
/// <summary>
/// A ranking reward row of thirteen integers, 52 bytes in binary: id, type, string id, four item
/// and quantity pairs, then the two rank bounds.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class InfinityRankingRewardTbl
{
    public int i_id;                    //고유_id                                                   
    public int itype;                   //계정_기록 종류,0: 보스 스테이지 , 1: 일반 스테이지
    public int iString;                 //보상 스트링 id 
    public int iReward1_ItemType;       //보상_아이템1_고유Id
    public int iReward1_Quantity;       //보상_아이템1_수량
    public int iReward2_ItemType;       //보상_아이템2_고유Id
    public int iReward2_Quantity;       //보상_아이템2_수량
    public int iReward3_ItemType;       //보상_아이템3_고유Id
    public int iReward3_Quantity;       //보상_아이템3_수량
    public int iReward4_ItemType;       //보상_아이템4_고유Id
    public int iReward4_Quantity;       //보상_아이템4_수량    
    /// <summary>
    /// The two rank bounds are stored as given, and nothing in this class checks that iMinRank is
    /// not greater than iMaxRank.
    /// </summary>
    public int iMinRank;                // 최소 등수     
    public int iMaxRank;                // 최대 등수      
    public InfinityRankingRewardTbl(){}
    /// <summary>
    /// Reads the thirteen integers in declaration order, ending with iMinRank and then iMaxRank.
    /// </summary>
    public void Read( ref BinaryReader br )
    {
        if(br == null)
		    return;

        i_id = br.ReadInt32(); 
        itype = br.ReadInt32();
        iString = br.ReadInt32();
        iReward1_ItemType   = br.ReadInt32();
        iReward1_Quantity   = br.ReadInt32();
        iReward2_ItemType   = br.ReadInt32();
        iReward2_Quantity   = br.ReadInt32();
        iReward3_ItemType   = br.ReadInt32();
        iReward3_Quantity   = br.ReadInt32();
        iReward4_ItemType   = br.ReadInt32();
        iReward4_Quantity   = br.ReadInt32();
        iMinRank = br.ReadInt32();
        iMaxRank = br.ReadInt32();      
    }
    /// <summary>
    /// Expects thirteen integer columns in the binary order, with the same column-count rules as
    /// the other rows.
    /// </summary>
    public void Read( string str )
    {
        if(string.IsNullOrEmpty(str))
            return;
        string[] t          = str.Split( new char [] {','} );
        int    Row          = -1;

        i_id = Int32.Parse(t[++Row]);
        itype = Int32.Parse(t[++Row]);
        iString = Int32.Parse(t[++Row]);
        iReward1_ItemType   = Int32.Parse(t[++Row]);
        iReward1_Quantity   = Int32.Parse(t[++Row]);
        iReward2_ItemType   = Int32.Parse(t[++Row]);
        iReward2_Quantity   = Int32.Parse(t[++Row]);
        iReward3_ItemType   = Int32.Parse(t[++Row]);
        iReward3_Quantity   = Int32.Parse(t[++Row]);
        iReward4_ItemType   = Int32.Parse(t[++Row]);
        iReward4_Quantity   = Int32.Parse(t[++Row]);
        iMinRank = Int32.Parse(t[++Row]);
        iMaxRank = Int32.Parse(t[++Row]);
    }
}
/// <summary>
/// Find looks rows up only by i_id, and nothing in this class searches by rank.
/// </summary>
public sealed class InfinityRankingRewardTblMgr
{
    bool _bInit = false; 
    SortedList<int, InfinityRankingRewardTbl> _Lists = new SortedList<int, InfinityRankingRewardTbl>();

    private InfinityRankingRewardTblMgr() { }
    ~InfinityRankingRewardTblMgr()
    {
        Clear();
    }

    static InfinityRankingRewardTblMgr _Mgr = null;
    public static InfinityRankingRewardTblMgr PTR
    {
        get
        {
            if ( _Mgr == null )
                _Mgr = new InfinityRankingRewardTblMgr();
            return _Mgr;
        }
    }
    public void DelPtr() { if ( _Mgr != null ) _Mgr = null; }

    public SortedList<int, InfinityRankingRewardTbl> LISTS { get { return _Lists; } }
    /// <summary>
    /// Reads the leading record count, then that many 52-byte records.
    /// </summary>
    public void Init()
    {
        if ( _bInit ) return;
        TextAsset t_Asset = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/InfinityRankingReward", false);
        MemoryStream Oper = new MemoryStream( t_Asset.bytes );
        BinaryReader br = new BinaryReader( Oper );

        uint length = br.ReadUInt32();
        for ( uint i = 0; i < length; i++ ) {
            InfinityRankingRewardTbl t = new InfinityRankingRewardTbl();
            t.Read( ref br );
            _Lists.Add( t.i_id, t );           
        }
        t_Asset = null;
        Oper = null;
        br = null;

        _bInit = true;
    }
    public void Clear()
    {
        _Lists.Clear();
        _bInit = false;
    }

    public InfinityRankingRewardTbl Find( int key )
    {
        InfinityRankingRewardTbl t_Ptr = null;
        _Lists.TryGetValue( key, out t_Ptr );
        return t_Ptr;
    }
}

/// <summary>
/// A reward row that mixes integers with two strings. In both formats the order is i_id, srName,
/// six integers, srInfireward_text, then iInfireward_amount.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class InfinityRewardTbl
{
    public int i_id;                    //일일_미션_고유Id                                                   
    /// <summary>
    /// Read from binary as a length-prefixed UTF-16 string and from text as the raw second column.
    /// </summary>
    public string srName;                 //미션_명 스트링id 
    public int iStartSection;           //인피니티 시작구간
    public int iEndSection;             //인피니티 종료구간
    public int iRewardExp1;             //보상_캐릭터_경험치
    public int iRewardGold1;            //보상_캐릭터_골드
    public int iArea_gain_amount;	    //고유번호, 100 : 일일_미션_성공_인피니티_Point     
    public int iInfireward_id;          //100번으로 인피니티 시작구간-종료구간 달성시 Point 획득
    public string srInfireward_text;
    public int iInfireward_amount;      // = 50 포인트 획득
    public InfinityRewardTbl(){}
    /// <summary>
    /// With both strings empty, a record takes 40 bytes: eight 4-byte integers plus two 4-byte
    /// length prefixes. Each string character adds 2 bytes.
    /// </summary>
    public void Read( ref BinaryReader br )
    {
        if(br == null)
		    return;
        i_id                = br.ReadInt32();
        // The length prefix is in bytes, as in HeroTbl, so a 3-character name arrives with a
        // prefix of 6.
        uint t_length0 = br.ReadUInt32();
        byte[] t_BYTES0 = new byte[t_length0];
        for(uint t = 0; t < t_length0; t++)
            t_BYTES0[t] = br.ReadByte();
        srName = Encoding.Unicode.GetString(t_BYTES0);
        t_BYTES0 = null;
        iStartSection       = br.ReadInt32();
        iEndSection         = br.ReadInt32();
        iRewardExp1       = br.ReadInt32();
        iRewardGold1      = br.ReadInt32();
        iArea_gain_amount   = br.ReadInt32();
        iInfireward_id      = br.ReadInt32();
        uint t_length1 = br.ReadUInt32();
        byte[] t_BYTES1 = new byte[t_length1];
        for(uint t = 0; t < t_length1; t++)
            t_BYTES1[t] = br.ReadByte();
        srInfireward_text = Encoding.Unicode.GetString(t_BYTES1);
        t_BYTES1 = null;
        iInfireward_amount  = br.ReadInt32();
    }
    /// <summary>
    /// Expects ten columns. If srName or srInfireward_text contains a comma, every later column
    /// shifts by one and a number column may then fail to parse.
    /// </summary>
    public void Read( string str )
    {
        if(string.IsNullOrEmpty(str))
            return;
        string[] t          = str.Split( new char [] {','} );
        int    Row          = -1;
        i_id                = Int32.Parse(t[++Row]);
        srName              = t[++Row];
        iStartSection       = Int32.Parse(t[++Row]);
        iEndSection         = Int32.Parse(t[++Row]);
        iRewardExp1        = Int32.Parse(t[++Row]);
        iRewardGold1       = Int32.Parse(t[++Row]);
        iArea_gain_amount   = Int32.Parse(t[++Row]);
        iInfireward_id = Int32.Parse(t[++Row]);
        srInfireward_text      = t[++Row];
        iInfireward_amount = Int32.Parse(t[++Row]);
    }
}
/// <summary>
/// Same lifecycle as the other managers, keyed by i_id.
/// </summary>
public sealed class InfinityRewardTblMgr
{
    bool _bInit = false; 
    SortedList<int, InfinityRewardTbl> _Lists = new SortedList<int, InfinityRewardTbl>();

    private InfinityRewardTblMgr() { }
    ~InfinityRewardTblMgr()
    {
        Clear();
    }

    static InfinityRewardTblMgr _Mgr = null;
    public static InfinityRewardTblMgr PTR
    {
        get
        {
            if ( _Mgr == null )
                _Mgr = new InfinityRewardTblMgr();
            return _Mgr;
        }
    }
    public void DelPtr() { if ( _Mgr != null ) _Mgr = null; }

    public SortedList<int, InfinityRewardTbl> LISTS { get { return _Lists; } }
    /// <summary>
    /// Records here vary in length with their two strings, so the reader relies entirely on each
    /// record's length prefixes to find the next one.
    /// </summary>
    public void Init()
    {
        if ( _bInit ) return;
        TextAsset t_Asset = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/InfinityReward", false);
        MemoryStream Oper = new MemoryStream( t_Asset.bytes );
        BinaryReader br = new BinaryReader( Oper );

        uint length = br.ReadUInt32();
        for ( uint i = 0; i < length; i++ ) {
            InfinityRewardTbl t = new InfinityRewardTbl();
            t.Read( ref br );
            _Lists.Add( t.i_id, t );           
        }
        t_Asset = null;
        Oper = null;
        br = null;

        _bInit = true;
    }
    public void Clear()
    {
        _Lists.Clear();
        _bInit = false;
    }

    public InfinityRewardTbl Find( int key )
    {
        InfinityRewardTbl t_Ptr = null;
        _Lists.TryGetValue( key, out t_Ptr );
        return t_Ptr;
    }
}
/// <summary>
/// A spawn row of 23 integers, 92 bytes per binary record: id, four pattern values, four monster
/// triples, four boss values, the reward point and iContinueFloor.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class InfinitySpawnInfoTbl
{
    public int i_id;        	//고유_ID
    public int iPattern_1;	//몬스터 패턴_1
    public int iPattern_2;	//몬스터 패턴_2
    public int iPattern_3;	//몬스터 패턴_3
    public int iPattern_4;	//몬스터 패턴_4
    public int iMonsterID_1;	//몬스터_고유_ID_1
    public int iMonsterLv_1;	//몬스터_레벨_1
    public int iEnermyCount_1;	//몬스터_수량_1
    public int iMonsterID_2;	//몬스터_고유_ID_2
    public int iMonsterLv_2;	//몬스터_레벨_2
    public int iEnermyCount_2;	//몬스터_수량_2
    public int iMonsterID_3;	//몬스터_고유_ID_3
    public int iMonsterLv_3;	//몬스터_레벨_3
    public int iEnermyCount_3;	//몬스터_수량_3
    public int iMonsterID_4;	//몬스터_고유_ID_4	
    public int iMonsterLv_4;	//몬스터_레벨_4
    public int iEnermyCount_4;	//몬스터_수량_4
    public int iBoss_Appear;	//보스_출현_유무
    public int iBossPattern;	//보스_패턴
    public int iBoss_ID;	//보스_고유_ID
    public int iBoss_LV;		//보스_레벨
    public int iReward_Point;    //보상 Point    
    public int iContinueFloor;              // 이어하기시 적용,  층수
    public InfinitySpawnInfoTbl(){}
    /// <summary>
    /// Reads the 23 integers in declaration order. Each monster triple comes as id, level, count,
    /// for slot 1 through slot 4.
    /// </summary>
    public void Read( ref BinaryReader br )
    {
        if(br == null)
		    return;

        i_id = br.ReadInt32();
        iPattern_1 = br.ReadInt32();
        iPattern_2 = br.ReadInt32();
        iPattern_3 = br.ReadInt32();
        iPattern_4 = br.ReadInt32();
        iMonsterID_1 = br.ReadInt32();
        iMonsterLv_1 = br.ReadInt32();
        iEnermyCount_1 = br.ReadInt32();
        iMonsterID_2 = br.ReadInt32();
        iMonsterLv_2 = br.ReadInt32();
        iEnermyCount_2 = br.ReadInt32();
        iMonsterID_3 = br.ReadInt32();
        iMonsterLv_3 = br.ReadInt32();
        iEnermyCount_3 = br.ReadInt32();
        iMonsterID_4 = br.ReadInt32();
        iMonsterLv_4 = br.ReadInt32();
        iEnermyCount_4 = br.ReadInt32();
        iBoss_Appear = br.ReadInt32();
        iBossPattern = br.ReadInt32();
        iBoss_ID = br.ReadInt32();
        iBoss_LV = br.ReadInt32();
        iReward_Point = br.ReadInt32();
        iContinueFloor          = br.ReadInt32();
    }
    /// <summary>
    /// Expects 23 integer columns in that same order.
    /// </summary>
    public void Read( string str )
    {
        if(string.IsNullOrEmpty(str))
            return;
        string[] t          = str.Split( new char [] {','} );
        int    Row          = -1;

        i_id = Int32.Parse(t[++Row]);
        iPattern_1 = Int32.Parse(t[++Row]);
        iPattern_2 = Int32.Parse(t[++Row]);
        iPattern_3 = Int32.Parse(t[++Row]);
        iPattern_4 = Int32.Parse(t[++Row]);
        iMonsterID_1 = Int32.Parse(t[++Row]);
        iMonsterLv_1 = Int32.Parse(t[++Row]);
        iEnermyCount_1 = Int32.Parse(t[++Row]);
        iMonsterID_2 = Int32.Parse(t[++Row]);
        iMonsterLv_2 = Int32.Parse(t[++Row]);
        iEnermyCount_2 = Int32.Parse(t[++Row]);
        iMonsterID_3 = Int32.Parse(t[++Row]);
        iMonsterLv_3 = Int32.Parse(t[++Row]);
        iEnermyCount_3 = Int32.Parse(t[++Row]);
        iMonsterID_4 = Int32.Parse(t[++Row]);
        iMonsterLv_4 = Int32.Parse(t[++Row]);
        iEnermyCount_4 = Int32.Parse(t[++Row]);
        iBoss_Appear = Int32.Parse(t[++Row]);
        iBossPattern = Int32.Parse(t[++Row]);
        iBoss_ID = Int32.Parse(t[++Row]);
        iBoss_LV = Int32.Parse(t[++Row]);
        iReward_Point = Int32.Parse(t[++Row]);
        iContinueFloor          = Int32.Parse(t[++Row]);

    }
}
/// <summary>
/// Same lifecycle as the other managers, keyed by i_id.
/// </summary>
public sealed class InfinitySpawnInfoTblMgr
{
    bool _bInit                                 = false; 
    SortedList<int, InfinitySpawnInfoTbl> _Lists = new SortedList<int, InfinitySpawnInfoTbl>();

    private InfinitySpawnInfoTblMgr() { }
    ~InfinitySpawnInfoTblMgr()
    {
        Clear();
    }

    static InfinitySpawnInfoTblMgr _Mgr = null;
    public static InfinitySpawnInfoTblMgr PTR
    {
        get
        {
            if ( _Mgr == null )
                _Mgr = new InfinitySpawnInfoTblMgr();
            return _Mgr;
        }
    }
    public void DelPtr() { if ( _Mgr != null ) _Mgr = null; }

    public SortedList<int, InfinitySpawnInfoTbl> LISTS { get { return _Lists; } }
    /// <summary>
    /// Reads the leading record count, then that many 92-byte records.
    /// </summary>
    public void Init()
    {
        if ( _bInit ) return;
        TextAsset t_Asset = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/InfinitySpawnInfo", false);
        MemoryStream Oper = new MemoryStream( t_Asset.bytes );
        BinaryReader br = new BinaryReader( Oper );

        uint length = br.ReadUInt32();
        for ( uint i = 0; i < length; i++ ) {
            InfinitySpawnInfoTbl t = new InfinitySpawnInfoTbl();
            t.Read( ref br );
            _Lists.Add( t.i_id, t );           
        }
        t_Asset = null;
        Oper = null;
        br = null;

        _bInit = true;
    }
    public void Clear()
    {
        _Lists.Clear();
        _bInit = false;
    }

    public InfinitySpawnInfoTbl Find( int key )
    {
        InfinitySpawnInfoTbl t_Ptr = null;
        _Lists.TryGetValue( key, out t_Ptr );
        return t_Ptr;
    }
}
/// <summary>
/// An exchange row: two integers, two currency strings, then three integers.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ItemExchangeShopTbl
{
    public int i_id; // 고유 ID
    public int iItemID; // 아이템 고유ID
    /// <summary>
    /// The two currency kinds are kept as text, not numeric ids.
    /// </summary>
    public string srmoney_type_1; // 재화 타입 1
    public string srmoney_type_2; //  재화 타입 2
    public int iprice_1;          // 재화가격 1
    public int iprice_2;          // 재화가격 2
    public int iRatio;          // 지급 비율
 
    public ItemExchangeShopTbl(){}
    /// <summary>
    /// The binary layout is i_id, iItemID, two length-prefixed UTF-16 strings, then iprice_1,
    /// iprice_2 and iRatio. With empty strings a record is 28 bytes.
    /// </summary>
    public void Read( ref BinaryReader br )
    {
        if(br == null)
            return;

        i_id = br.ReadInt32();
        iItemID = br.ReadInt32();
        uint t_length0 = br.ReadUInt32();
        byte[] t_BYTES0 = new byte[t_length0];
        for(uint t = 0; t < t_length0; t++)
            t_BYTES0[t] = br.ReadByte();
        srmoney_type_1 = Encoding.Unicode.GetString(t_BYTES0);
        t_BYTES0 = null;
        uint t_length1 = br.ReadUInt32();
        byte[] t_BYTES1 = new byte[t_length1];
        for(uint t = 0; t < t_length1; t++)
            t_BYTES1[t] = br.ReadByte();
        srmoney_type_2 = Encoding.Unicode.GetString(t_BYTES1);
        t_BYTES1 = null;
        iprice_1 = br.ReadInt32();
        iprice_2 = br.ReadInt32();
        iRatio = br.ReadInt32();
    }
    /// <summary>
    /// Expects seven columns in the same order, and a comma inside either currency string would
    /// shift the three prices that follow.
    /// </summary>
    public void Read( string str )
    {
        if(string.IsNullOrEmpty(str))
            return;
        string[] t          = str.Split( new char [] {','} );
        int    Row          = -1;

        i_id = Int32.Parse(t[++Row]);
        iItemID = Int32.Parse(t[++Row]);
        srmoney_type_1 = t[++Row];
        srmoney_type_2 = t[++Row];
        iprice_1 = Int32.Parse(t[++Row]);
        iprice_2 = Int32.Parse(t[++Row]);
        iRatio = Int32.Parse(t[++Row]);
    }
}
/// <summary>
/// Same lifecycle as the other managers, keyed by i_id.
/// </summary>
public sealed class ItemExchangeShopTblMgr
{
    bool _bInit                                 = false; 
    SortedList<int, ItemExchangeShopTbl> _Lists = new SortedList<int, ItemExchangeShopTbl>();

    private ItemExchangeShopTblMgr() { }
    ~ItemExchangeShopTblMgr()
    {
        Clear();
    }

    static ItemExchangeShopTblMgr _Mgr = null;
    public static ItemExchangeShopTblMgr PTR
    {
        get
        {
            if ( _Mgr == null )
                _Mgr = new ItemExchangeShopTblMgr();
            return _Mgr;
        }
    }
    public void DelPtr() { if ( _Mgr != null ) _Mgr = null; }

    public SortedList<int, ItemExchangeShopTbl> LISTS { get { return _Lists; } }
    /// <summary>
    /// Record length varies with the two currency strings, 28 bytes plus their UTF-16 bytes.
    /// </summary>
    public void Init()
    {
        if ( _bInit ) return;
        TextAsset t_Asset = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/ItemExchangeShop", false);
        MemoryStream Oper = new MemoryStream( t_Asset.bytes );
        BinaryReader br = new BinaryReader( Oper );

        uint length = br.ReadUInt32();
        for ( uint i = 0; i < length; i++ ) {
            ItemExchangeShopTbl t = new ItemExchangeShopTbl();
            t.Read( ref br );
            _Lists.Add( t.i_id, t );           
        }
        t_Asset = null;
        Oper = null;
        br = null;

        _bInit = true;
    }
    public void Clear()
    {
        _Lists.Clear();
        _bInit = false;
    }

    public ItemExchangeShopTbl Find( int key )
    {
        ItemExchangeShopTbl t_Ptr = null;
        _Lists.TryGetValue( key, out t_Ptr );
        return t_Ptr;
    }
}
/// <summary>
/// A growth row: eight integers, one single-precision float and a trailing string.
/// </summary>
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class ItemGrowTbl
{
    public int i_id;			//고유번호
    public int iEquipType;	    //장비종류
    public int iEquipGrade;	    //장비등급
    public int iEnchantLv;	    //강화단계
    public int iuse_character;	//배치가능영웅
    public int ienchant_statstone_id;	//강화에사용되는스탯스톤
    public int ienchant_starstone_amount;	//강화에필요한성장석개수
    public int ienchant_need_gold;			//강화에필요한골드
    /// <summary>
    /// Stored as a 4-byte float in binary, and Read does not limit it to any range.
    /// </summary>
    public float fEnchantRatio;			//강화성공확률
    public string srEquipEffect;		//장비옵션내용
    public ItemGrowTbl(){}
    /// <summary>
    /// With an empty effect string a record is 40 bytes: eight integers, the float and the 4-byte
    /// length prefix.
    /// </summary>
    public void Read( ref BinaryReader br )
    {
        if(br == null)
		    return;

        i_id = br.ReadInt32();
        iEquipType = br.ReadInt32();
        iEquipGrade = br.ReadInt32();
        iEnchantLv = br.ReadInt32();
        iuse_character = br.ReadInt32();
        ienchant_statstone_id = br.ReadInt32();
        ienchant_starstone_amount = br.ReadInt32();
        ienchant_need_gold = br.ReadInt32();
        fEnchantRatio = br.ReadSingle();
        uint t_length0 = br.ReadUInt32();
        byte[] t_BYTES0 = new byte[t_length0];
        for(uint t = 0; t < t_length0; t++)
            t_BYTES0[t] = br.ReadByte();
        srEquipEffect = Encoding.Unicode.GetString(t_BYTES0);
        t_BYTES0 = null;
    }
    /// <summary>
    /// Expects ten columns. srEquipEffect is last, so if its text holds a comma only the part
    /// before the first comma is kept and the rest is dropped as extra columns.
    /// </summary>
    public void Read( string str )
    {
        if(string.IsNullOrEmpty(str))
            return;
        string[] t          = str.Split( new char [] {','} );
        int    Row          = -1;

        i_id = Int32.Parse(t[++Row]);
        iEquipType = Int32.Parse(t[++Row]);
        iEquipGrade = Int32.Parse(t[++Row]);
        iEnchantLv = Int32.Parse(t[++Row]);
        iuse_character = Int32.Parse(t[++Row]);
        ienchant_statstone_id = Int32.Parse(t[++Row]);
        ienchant_starstone_amount = Int32.Parse(t[++Row]);
        ienchant_need_gold = Int32.Parse(t[++Row]);
        // Parsed with the invariant culture, as in HeroTbl.
        fEnchantRatio = Single.Parse(t[++Row], CultureInfo.InvariantCulture);
        srEquipEffect = t[++Row];
    }
}
