/*
 * Loads skill records from a binary table bundled as a TextAsset and keeps them in a list sorted
 * and keyed by id. SkillTblMgr.Init reads a 32-bit record count, then creates one SkillTbl per
 * record and lets its binary Read consume exactly that record's bytes from the shared reader, so
 * each record starts where the previous one stopped. SkillTbl can also be filled from one
 * comma-separated line whose values come in the same order as the binary fields. The manager is
 * reached through the static PTR property; Init must run before Find or LISTS return anything, and
 * Clear or DelPtr reset that state.
 */
using UnityEngine;
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Globalization;


/// -----------------------------------------------------------
/// <summary> skill </summary>
/// -----------------------------------------------------------
[StructLayout(LayoutKind.Sequential, Pack = 1)]
public class SkillTbl
{
    /// <summary>
    /// i_id is the key the manager stores each record under, so two records with the same value
    /// can't both be loaded.
    /// </summary>
    public int          i_id;
    public int          ibase_id;
    public int          iSkillActorType;
    public float        fAttackValidRange;
    public int          iAttackerStiffen;
    public int          iHitStiffen;
    public float        fShotSpeed;
    public float        fShotRange;
    public float        fShotHitRange;
    public float        fShotLiftTime;
    public int          iString;
    public int          iAtk;
    public string       srSkillFtype;
    public string       srType;
    public int          iAtkSkillType;
    public float        fHealHPPer;
    public int          iHealHP;
    public float        fCooltime;
    public string       srIcon;
    public int          iLevelGroupID;
    public float        fStunPercent;
    public float        fStunTime;
    public float        fDownPer;
    public float        fDownDistance;
    public float        fDownSpeed;
    public int          iPenetrateNumber;
    public int          iAfterPenetrateDmgRatio;
    public float        fDmgRatio;
    public string       srTarget;
    public string       srFormula;
    public float        fFormulaRatio;
    public int          iFormulaFixed;
    public int          iTime;
    public int          iShotPattern;
    public string       srSpecialAction;
    public int          iCircleRange;
    public int          iShotObjtNumblr;
    public int          iShotObjtInterval;
    public int          iSkillType;
    public float        fh_status_attack_physical;
    public float        fh_status_defense_physical;
    public float        fh_status_attack_magic;
    public float        fh_status_defense_magic;
    public float        fh_status_critical_rate;
    public float        fh_status_critical_damage;
    public float        fh_status_dodge;
    public float        fh_status_hp;
    public float        fm_status_attack_physical;
    public float        fm_status_defense_physical;
    public float        fm_status_attack_magic;
    public float        fm_status_defense_magic;
    public float        fm_status_critical_rate;
    public float        fm_status_critical_damage;
    public float        fm_status_dodge;
    public float        fm_status_hp;
    public int          im_camera_type;
    public float        fm_camera_frame;
    public float        fm_camera_EndFrame;
    public int          im_camera_kind;
    public float        fm_camera_Zoom;
    public float        fm_camera_ZoomOut;
    public float        fm_camera_ZoomIn;
    public float        fm_camera_ZoomDelay;
    public float        fm_transPoint_sub;
    public string       srm_dotType;
    public float        fm_dotFrame;
    public float        fm_dotPersent;
    public float        fm_dotTotalPersent;
    public float        fm_dotTotalTime;
    public float        fm_dotRepeatTime;
    public string       srm_PropertyType;
    public float        fm_PropertyPersent;
    /// <summary>
    /// Leaves every field at its default, zero for numbers and null for strings, until one of the
    /// Read overloads runs.
    /// </summary>
    public SkillTbl()
    {
    }
    /// <summary>
    /// Reads one record in declaration order from the reader's current position: ints and floats
    /// take four little-endian bytes each, and each string is a 32-bit byte count followed by that
    /// many UTF-16 bytes. With all eight strings empty a record is 64 × 4 + 8 × 4 = 288 bytes. The
    /// reader is left just past the record, which is what lets the manager's loop read the next
    /// one. A null reader leaves the object untouched; a stream that ends early makes BinaryReader
    /// throw EndOfStreamException.
    /// </summary>
    public void Read(ref BinaryReader br)
    {
        if (br == null)
        {
            return;
        }
		i_id = br.ReadInt32();
		ibase_id = br.ReadInt32();
		iSkillActorType = br.ReadInt32();
		fAttackValidRange = br.ReadSingle();
		iAttackerStiffen = br.ReadInt32();
		iHitStiffen = br.ReadInt32();
		fShotSpeed = br.ReadSingle();
		fShotRange = br.ReadSingle();
		fShotHitRange = br.ReadSingle();
		fShotLiftTime = br.ReadSingle();
		iString = br.ReadInt32();
		iAtk = br.ReadInt32();
		// The prefix counts bytes, not characters: "Fire" is stored as 8 followed by 8 bytes, and
		// a prefix of 0 yields an empty string.
		UInt32 strsrSkillFtypeLen = br.ReadUInt32();
        byte[] strsrSkillFtypeBuffer = new byte[strsrSkillFtypeLen];
        for(UInt32 strsrSkillFtypeNulLen = 0; strsrSkillFtypeNulLen < strsrSkillFtypeLen; strsrSkillFtypeNulLen++)
        {
            // Each ReadByte moves the reader forward, so the next field starts right after the
            // string's last byte.
            strsrSkillFtypeBuffer[strsrSkillFtypeNulLen] = br.ReadByte();
        }
		// Encoding.Unicode decodes little-endian UTF-16, so the data must hold two bytes per
		// character in that order.
		srSkillFtype = System.Text.Encoding.Unicode.GetString(strsrSkillFtypeBuffer);
        strsrSkillFtypeBuffer = null;
		// srType and every later string field use the same length-prefixed layout as srSkillFtype.
		UInt32 strsrTypeLen = br.ReadUInt32();
        byte[] strsrTypeBuffer = new byte[strsrTypeLen];
        for(UInt32 strsrTypeNulLen = 0; strsrTypeNulLen < strsrTypeLen; strsrTypeNulLen++)
        {
            strsrTypeBuffer[strsrTypeNulLen] = br.ReadByte();
        }
		srType = System.Text.Encoding.Unicode.GetString(strsrTypeBuffer);
        strsrTypeBuffer = null;
		iAtkSkillType = br.ReadInt32();
		fHealHPPer = br.ReadSingle();
		iHealHP = br.ReadInt32();
		fCooltime = br.ReadSingle();
		UInt32 strsrIconLen = br.ReadUInt32();
        byte[] strsrIconBuffer = new byte[strsrIconLen];
        for(UInt32 strsrIconNulLen = 0; strsrIconNulLen < strsrIconLen; strsrIconNulLen++)
        {
            strsrIconBuffer[strsrIconNulLen] = br.ReadByte();
        }
		srIcon = System.Text.Encoding.Unicode.GetString(strsrIconBuffer);
        strsrIconBuffer = null;
		iLevelGroupID = br.ReadInt32();
		fStunPercent = br.ReadSingle();
		fStunTime = br.ReadSingle();
		fDownPer = br.ReadSingle();
		fDownDistance = br.ReadSingle();
		fDownSpeed = br.ReadSingle();
		iPenetrateNumber = br.ReadInt32();
		iAfterPenetrateDmgRatio = br.ReadInt32();
		fDmgRatio = br.ReadSingle();
		UInt32 strsrTargetLen = br.ReadUInt32();
        byte[] strsrTargetBuffer = new byte[strsrTargetLen];
        for(UInt32 strsrTargetNulLen = 0; strsrTargetNulLen < strsrTargetLen; strsrTargetNulLen++)
        {
            strsrTargetBuffer[strsrTargetNulLen] = br.ReadByte();
        }
		srTarget = System.Text.Encoding.Unicode.GetString(strsrTargetBuffer);
        strsrTargetBuffer = null;
		UInt32 strsrFormulaLen = br.ReadUInt32();
        byte[] strsrFormulaBuffer = new byte[strsrFormulaLen];
        for(UInt32 strsrFormulaNulLen = 0; strsrFormulaNulLen < strsrFormulaLen; strsrFormulaNulLen++)
        {
            strsrFormulaBuffer[strsrFormulaNulLen] = br.ReadByte();
        }
		srFormula = System.Text.Encoding.Unicode.GetString(strsrFormulaBuffer);
        strsrFormulaBuffer = null;
		fFormulaRatio = br.ReadSingle();
		iFormulaFixed = br.ReadInt32();
		iTime = br.ReadInt32();
		iShotPattern = br.ReadInt32();
		UInt32 strsrSpecialActionLen = br.ReadUInt32();
        byte[] strsrSpecialActionBuffer = new byte[strsrSpecialActionLen];
        for(UInt32 strsrSpecialActionNulLen = 0; strsrSpecialActionNulLen < strsrSpecialActionLen; strsrSpecialActionNulLen++)
        {
            strsrSpecialActionBuffer[strsrSpecialActionNulLen] = br.ReadByte();
        }
		srSpecialAction = System.Text.Encoding.Unicode.GetString(strsrSpecialActionBuffer);
        strsrSpecialActionBuffer = null;
		iCircleRange = br.ReadInt32();
		iShotObjtNumblr = br.ReadInt32();
		iShotObjtInterval = br.ReadInt32();
		iSkillType = br.ReadInt32();
		// The eight fh_ floats and then the eight fm_ floats follow with no separators, so moving
		// or adding a field shifts every value read after it.
		fh_status_attack_physical = br.ReadSingle();
		fh_status_defense_physical = br.ReadSingle();
		fh_status_attack_magic = br.ReadSingle();
		fh_status_defense_magic = br.ReadSingle();
		fh_status_critical_rate = br.ReadSingle();
		fh_status_critical_damage = br.ReadSingle();
		fh_status_dodge = br.ReadSingle();
		fh_status_hp = br.ReadSingle();
		fm_status_attack_physical = br.ReadSingle();
		fm_status_defense_physical = br.ReadSingle();
		fm_status_attack_magic = br.ReadSingle();
		fm_status_defense_magic = br.ReadSingle();
		fm_status_critical_rate = br.ReadSingle();
		fm_status_critical_damage = br.ReadSingle();
		fm_status_dodge = br.ReadSingle();
		fm_status_hp = br.ReadSingle();
		im_camera_type = br.ReadInt32();
		fm_camera_frame = br.ReadSingle();
		fm_camera_EndFrame = br.ReadSingle();
		im_camera_kind = br.ReadInt32();
		fm_camera_Zoom = br.ReadSingle();
		fm_camera_ZoomOut = br.ReadSingle();
		fm_camera_ZoomIn = br.ReadSingle();
		fm_camera_ZoomDelay = br.ReadSingle();
		fm_transPoint_sub = br.ReadSingle();
		UInt32 strsrm_dotTypeLen = br.ReadUInt32();
        byte[] strsrm_dotTypeBuffer = new byte[strsrm_dotTypeLen];
        for(UInt32 strsrm_dotTypeNulLen = 0; strsrm_dotTypeNulLen < strsrm_dotTypeLen; strsrm_dotTypeNulLen++)
        {
            strsrm_dotTypeBuffer[strsrm_dotTypeNulLen] = br.ReadByte();
        }
		srm_dotType = System.Text.Encoding.Unicode.GetString(strsrm_dotTypeBuffer);
        strsrm_dotTypeBuffer = null;
		fm_dotFrame = br.ReadSingle();
		fm_dotPersent = br.ReadSingle();
		fm_dotTotalPersent = br.ReadSingle();
		fm_dotTotalTime = br.ReadSingle();
		fm_dotRepeatTime = br.ReadSingle();
		UInt32 strsrm_PropertyTypeLen = br.ReadUInt32();
        byte[] strsrm_PropertyTypeBuffer = new byte[strsrm_PropertyTypeLen];
        for(UInt32 strsrm_PropertyTypeNulLen = 0; strsrm_PropertyTypeNulLen < strsrm_PropertyTypeLen; strsrm_PropertyTypeNulLen++)
        {
            strsrm_PropertyTypeBuffer[strsrm_PropertyTypeNulLen] = br.ReadByte();
        }
		srm_PropertyType = System.Text.Encoding.Unicode.GetString(strsrm_PropertyTypeBuffer);
        strsrm_PropertyTypeBuffer = null;
		// Last field of the record; nothing marks its end, so the next record's i_id follows
		// immediately.
		fm_PropertyPersent = br.ReadSingle();
    }
    /// <summary>
    /// Fills the record from one comma-separated line in the binary field order; nRead starts at -1
    /// and is incremented before each use, so the first value is index 0 and fm_PropertyPersent is
    /// index 71. A null or empty line leaves every field unchanged. Fewer than 72 values throws
    /// IndexOutOfRangeException, extra values are ignored, and non-numeric text in a number field
    /// throws FormatException.
    /// </summary>
    public void Read(string str)
    {
        if (string.IsNullOrEmpty(str))
        {
            return;
        }
        // Split doesn't honour quotes, so a comma inside a string value shifts every later value
        // by one position.
        string[] strArray = str.Split(',');
        int nRead = -1;
		i_id = int.Parse(strArray[++nRead]);
		ibase_id = int.Parse(strArray[++nRead]);
		iSkillActorType = int.Parse(strArray[++nRead]);
		// Floats parse with the invariant culture, so "1.5" reads the same on every device.
		fAttackValidRange = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		iAttackerStiffen = int.Parse(strArray[++nRead]);
		iHitStiffen = int.Parse(strArray[++nRead]);
		fShotSpeed = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fShotRange = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fShotHitRange = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fShotLiftTime = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		iString = int.Parse(strArray[++nRead]);
		iAtk = int.Parse(strArray[++nRead]);
		// String values are taken as written, without trimming; two adjacent commas give an empty
		// string.
		srSkillFtype = strArray[++nRead];
		srType = strArray[++nRead];
		iAtkSkillType = int.Parse(strArray[++nRead]);
		fHealHPPer = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		iHealHP = int.Parse(strArray[++nRead]);
		fCooltime = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		srIcon = strArray[++nRead];
		iLevelGroupID = int.Parse(strArray[++nRead]);
		fStunPercent = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fStunTime = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fDownPer = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fDownDistance = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fDownSpeed = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		iPenetrateNumber = int.Parse(strArray[++nRead]);
		iAfterPenetrateDmgRatio = int.Parse(strArray[++nRead]);
		fDmgRatio = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		srTarget = strArray[++nRead];
		srFormula = strArray[++nRead];
		fFormulaRatio = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		iFormulaFixed = int.Parse(strArray[++nRead]);
		iTime = int.Parse(strArray[++nRead]);
		iShotPattern = int.Parse(strArray[++nRead]);
		srSpecialAction = strArray[++nRead];
		iCircleRange = int.Parse(strArray[++nRead]);
		iShotObjtNumblr = int.Parse(strArray[++nRead]);
		iShotObjtInterval = int.Parse(strArray[++nRead]);
		iSkillType = int.Parse(strArray[++nRead]);
		fh_status_attack_physical = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fh_status_defense_physical = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fh_status_attack_magic = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fh_status_defense_magic = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fh_status_critical_rate = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fh_status_critical_damage = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fh_status_dodge = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fh_status_hp = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_status_attack_physical = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_status_defense_physical = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_status_attack_magic = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_status_defense_magic = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_status_critical_rate = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_status_critical_damage = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_status_dodge = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_status_hp = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		im_camera_type = int.Parse(strArray[++nRead]);
		fm_camera_frame = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_camera_EndFrame = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		im_camera_kind = int.Parse(strArray[++nRead]);
		fm_camera_Zoom = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_camera_ZoomOut = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_camera_ZoomIn = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_camera_ZoomDelay = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_transPoint_sub = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		srm_dotType = strArray[++nRead];
		fm_dotFrame = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_dotPersent = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_dotTotalPersent = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_dotTotalTime = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		fm_dotRepeatTime = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
		srm_PropertyType = strArray[++nRead];
		fm_PropertyPersent = float.Parse(strArray[++nRead], CultureInfo.InvariantCulture);
    }
}

/// -----------------------------------------------------------
/// <summary> skill Manager </summary>
/// -----------------------------------------------------------
public sealed class SkillTblMgr
{
    /// <summary>
    /// True once Init has finished; checked first in Init so repeated calls don't reread the asset,
    /// and reset by Clear.
    /// </summary>
    bool
        _bInit = false;
    /// <summary>
    /// SortedList keeps keys ascending, so enumerating LISTS gives records in i_id order whatever
    /// their order in the file.
    /// </summary>
    SortedList<int, SkillTbl>
        _Lists = new SortedList<int, SkillTbl>();
    /// <summary>
    /// Returns the live list, not a copy, so a caller that adds or removes entries changes what
    /// Find sees.
    /// </summary>
    public SortedList<int, SkillTbl> LISTS
    {
        get 
        {
            return _Lists;
        }
    }
    /// <summary>
    /// The private constructor leaves PTR as the only way to get an instance.
    /// </summary>
    private SkillTblMgr() { }
    private static SkillTblMgr _Mgr = null;
    /// <summary>
    /// Runs only once the instance is unreachable, for example after DelPtr and once callers drop
    /// their references, and then empties the list.
    /// </summary>
    ~SkillTblMgr()
    {
        Clear();
    }
    /// <summary>
    /// Creates the instance on first access and returns the same one afterwards; a new instance
    /// starts empty with _bInit false.
    /// </summary>
    public static SkillTblMgr PTR
    {
        get
        {
            if (_Mgr == null)
            {
                _Mgr = new SkillTblMgr();
            }
            return _Mgr;
        }
    }
    /// <summary>
    /// Forgets the shared instance so the next PTR access builds a new, uninitialized one;
    /// references callers already hold keep working with their data.
    /// </summary>
    public void DelPtr()
    {
        if (_Mgr != null)
        {
        	_Mgr = null;
        }
    }
    /// <summary>
    /// Loads the "TblBytes/Skill" asset: the first four bytes give the record count, then that many
    /// records are read back to back. With a count of 2 the loop calls Read twice and adds both
    /// records under their own i_id values.
    /// </summary>
    public void Init()
    {
        if (_bInit)
        {
            return;
        }
        TextAsset textAsset = KSPlugins.KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/Skill", false);
        MemoryStream ms = new MemoryStream(textAsset.bytes);
        BinaryReader br = new BinaryReader(ms);
        // The count is unsigned; a count of 0 adds nothing yet still marks the manager
        // initialized.
        uint count = br.ReadUInt32();
        for (uint i = 0; i < count; i++)
        {
            SkillTbl recode = new SkillTbl();
            recode.Read(ref br);
            // Add throws ArgumentException on a duplicate i_id; Init then stops with _bInit false
            // and the records read so far left in the list, so a later Init fails on the first of
            // them unless Clear runs first.
            _Lists.Add(recode.i_id, recode);
        }
        textAsset = null;
        ms = null;
        br = null;
        // Setting the flag last means an exception anywhere above leaves the manager marked as not
        // loaded.
        _bInit = true;
    }
    /// <summary>
    /// Empties the list and clears the flag so the next Init reads the asset again.
    /// </summary>
    public void Clear()
    {
        _Lists.Clear();
        _bInit = false;
    }
    /// <summary>
    /// Returns the record stored under key, or null when no record has that id, including before
    /// Init has run.
    /// </summary>
    public SkillTbl Find(int key)
    {
        SkillTbl recode = null;
        _Lists.TryGetValue(key, out recode);
        return recode;
    }
}
