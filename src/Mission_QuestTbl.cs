/*
 * Holds the mission and quest definitions: clear conditions, level and count targets, rewards,
 * timing fields and display text. Mission_QuestTbl decodes one row from a binary stream or from
 * one comma-separated line, using the same field order for both. Mission_QuestTblMgr is a lazily
 * created single instance that decodes every row of the Mission_Quest asset into a SortedList
 * keyed by i_id. Rows mix 4-byte ints, 1-byte fields and length-prefixed strings, so a row's
 * binary size depends on its text. Init must run before Find or LISTS hold any rows.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using UnityEngine;
using KSPlugins;

[StructLayout(LayoutKind.Sequential, Pack=1)]
public class Mission_QuestTbl
{
    public int i_id;
	public string srQuestName;
	public byte byIsStarterMission;
	public string srQuestType;
	public string srQuestTypeDetail;
	public int iQuestUIFlow;
	public int iStageUIFlow;
	public int iPreOrderQuestID;
	public byte byQuestRepeat;
	public int iStageClearID;
	public byte byStageClearCount;
	public byte byMercenaryEnchantCount;
	public byte byTransformerEnchantCount;
	public byte byItemEnchantCount;
	public byte byAccountLv;
	public byte byHeroLv;
	public byte byHeroLvUpCount;
	public byte byTransformerLv;
	public byte byTransformerLvUpCount;
	public byte byMercenaryLv;
	public byte byMercenaryLvUpCount;
	public int iKillMonsterID;
	public int iKillMonsterCount;
	public int iPvpCount;
	public int iPvpWinCount;
	public int iTransformerCallCount;
	public int iGetItem;
	public int iGetItemCount;
	public int iActingCount;
	public int iRewardItem;
	public int iRewardItemCount;
	public int iRewardHeroExp;
	public int iRewardSoldierExp;
	public int iRewardAccountExp;
	public int iRewardGold;
	public int iRewardMercenray;
	public int iRewardRuby;
	public string srProvide;
	public string srMissionStartWeekDay;
	public byte byMissionStartTime;
	public byte byMissionContinusDay;
	public byte byMissionEndTime;
	public string srQuestStory;
	public string srClearConditionText;

    public Mission_QuestTbl()
    {
    }

    /// <summary>
    /// Reads 44 fields: 21 ints at 4 bytes, 16 byte fields at 1 byte and 7 strings each with a
    /// 4-byte count. A row with every string empty is therefore 84 + 16 + 28 = 128 bytes.
    /// </summary>
    public void Read(ref BinaryReader br)
    {
        if (br == null)
            return;
        i_id = br.ReadInt32();
        uint srQuestNameLength = br.ReadUInt32();
        byte[] srQuestNameBytes = new byte[srQuestNameLength];
        for (uint loop = 0; loop < srQuestNameLength; loop++)
        {
            srQuestNameBytes[loop] = br.ReadByte();
        }
        srQuestName = System.Text.Encoding.Unicode.GetString(srQuestNameBytes);
        srQuestNameBytes = null;
        // Byte fields take a single byte from the stream, unlike the 4-byte ints around them.
        byIsStarterMission = br.ReadByte();
        uint srQuestTypeLength = br.ReadUInt32();
        byte[] srQuestTypeBytes = new byte[srQuestTypeLength];
        for (uint loop = 0; loop < srQuestTypeLength; loop++)
        {
            srQuestTypeBytes[loop] = br.ReadByte();
        }
        srQuestType = System.Text.Encoding.Unicode.GetString(srQuestTypeBytes);
        srQuestTypeBytes = null;
        uint srQuestTypeDetailLength = br.ReadUInt32();
        byte[] srQuestTypeDetailBytes = new byte[srQuestTypeDetailLength];
        for (uint loop = 0; loop < srQuestTypeDetailLength; loop++)
        {
            srQuestTypeDetailBytes[loop] = br.ReadByte();
        }
        srQuestTypeDetail = System.Text.Encoding.Unicode.GetString(srQuestTypeDetailBytes);
        srQuestTypeDetailBytes = null;
        iQuestUIFlow = br.ReadInt32();
        iStageUIFlow = br.ReadInt32();
        iPreOrderQuestID = br.ReadInt32();
        byQuestRepeat = br.ReadByte();
        iStageClearID = br.ReadInt32();
        // These 11 byte fields, from byStageClearCount to byMercenaryLvUpCount, occupy 11
        // consecutive bytes; changing one to an int would move every later read by 3 bytes.
        byStageClearCount = br.ReadByte();
        byMercenaryEnchantCount = br.ReadByte();
        byTransformerEnchantCount = br.ReadByte();
        byItemEnchantCount = br.ReadByte();
        byAccountLv = br.ReadByte();
        byHeroLv = br.ReadByte();
        byHeroLvUpCount = br.ReadByte();
        byTransformerLv = br.ReadByte();
        byTransformerLvUpCount = br.ReadByte();
        byMercenaryLv = br.ReadByte();
        byMercenaryLvUpCount = br.ReadByte();
        iKillMonsterID = br.ReadInt32();
        iKillMonsterCount = br.ReadInt32();
        iPvpCount = br.ReadInt32();
        iPvpWinCount = br.ReadInt32();
        iTransformerCallCount = br.ReadInt32();
        iGetItem = br.ReadInt32();
        iGetItemCount = br.ReadInt32();
        iActingCount = br.ReadInt32();
        iRewardItem = br.ReadInt32();
        iRewardItemCount = br.ReadInt32();
        iRewardHeroExp = br.ReadInt32();
        iRewardSoldierExp = br.ReadInt32();
        iRewardAccountExp = br.ReadInt32();
        iRewardGold = br.ReadInt32();
        iRewardMercenray = br.ReadInt32();
        iRewardRuby = br.ReadInt32();
        // srProvide and srMissionStartWeekDay are consecutive strings, each with its count read
        // right before its own bytes.
        uint srProvideLength = br.ReadUInt32();
        byte[] srProvideBytes = new byte[srProvideLength];
        for (uint loop = 0; loop < srProvideLength; loop++)
        {
            srProvideBytes[loop] = br.ReadByte();
        }
        srProvide = System.Text.Encoding.Unicode.GetString(srProvideBytes);
        srProvideBytes = null;
        uint srMissionStartWeekDayLength = br.ReadUInt32();
        byte[] srMissionStartWeekDayBytes = new byte[srMissionStartWeekDayLength];
        for (uint loop = 0; loop < srMissionStartWeekDayLength; loop++)
        {
            srMissionStartWeekDayBytes[loop] = br.ReadByte();
        }
        srMissionStartWeekDay = System.Text.Encoding.Unicode.GetString(srMissionStartWeekDayBytes);
        srMissionStartWeekDayBytes = null;
        // Three single bytes sit between the weekday string and the story string.
        byMissionStartTime = br.ReadByte();
        byMissionContinusDay = br.ReadByte();
        byMissionEndTime = br.ReadByte();
        uint srQuestStoryLength = br.ReadUInt32();
        byte[] srQuestStoryBytes = new byte[srQuestStoryLength];
        for (uint loop = 0; loop < srQuestStoryLength; loop++)
        {
            srQuestStoryBytes[loop] = br.ReadByte();
        }
        srQuestStory = System.Text.Encoding.Unicode.GetString(srQuestStoryBytes);
        srQuestStoryBytes = null;
        // After this last string the reader is at the start of the next row, which Init relies on
        // when it calls Read again on the same reader.
        uint srClearConditionTextLength = br.ReadUInt32();
        byte[] srClearConditionTextBytes = new byte[srClearConditionTextLength];
        for (uint loop = 0; loop < srClearConditionTextLength; loop++)
        {
            srClearConditionTextBytes[loop] = br.ReadByte();
        }
        srClearConditionText = System.Text.Encoding.Unicode.GetString(srClearConditionTextBytes);
        srClearConditionTextBytes = null;
    }
    public void Read(string str)
    {
        if (string.IsNullOrEmpty(str))
            return;
        // The line needs at least 44 columns, indices 0 to 43; fewer throws
        // IndexOutOfRangeException.
        string[] buff = str.Split(',');
        int intbuff = -1;
        i_id = int.Parse(buff[++intbuff]);
        srQuestName = buff[++intbuff];
        // byte.Parse throws OverflowException for values outside 0 to 255, so a column such as 256
        // or -1 fails here, while the binary path can only produce values in that range.
        byIsStarterMission = byte.Parse(buff[++intbuff]);
        srQuestType = buff[++intbuff];
        srQuestTypeDetail = buff[++intbuff];
        iQuestUIFlow = int.Parse(buff[++intbuff]);
        iStageUIFlow = int.Parse(buff[++intbuff]);
        iPreOrderQuestID = int.Parse(buff[++intbuff]);
        byQuestRepeat = byte.Parse(buff[++intbuff]);
        iStageClearID = int.Parse(buff[++intbuff]);
        byStageClearCount = byte.Parse(buff[++intbuff]);
        byMercenaryEnchantCount = byte.Parse(buff[++intbuff]);
        byTransformerEnchantCount = byte.Parse(buff[++intbuff]);
        byItemEnchantCount = byte.Parse(buff[++intbuff]);
        byAccountLv = byte.Parse(buff[++intbuff]);
        byHeroLv = byte.Parse(buff[++intbuff]);
        byHeroLvUpCount = byte.Parse(buff[++intbuff]);
        byTransformerLv = byte.Parse(buff[++intbuff]);
        byTransformerLvUpCount = byte.Parse(buff[++intbuff]);
        byMercenaryLv = byte.Parse(buff[++intbuff]);
        byMercenaryLvUpCount = byte.Parse(buff[++intbuff]);
        iKillMonsterID = int.Parse(buff[++intbuff]);
        iKillMonsterCount = int.Parse(buff[++intbuff]);
        iPvpCount = int.Parse(buff[++intbuff]);
        iPvpWinCount = int.Parse(buff[++intbuff]);
        iTransformerCallCount = int.Parse(buff[++intbuff]);
        iGetItem = int.Parse(buff[++intbuff]);
        iGetItemCount = int.Parse(buff[++intbuff]);
        iActingCount = int.Parse(buff[++intbuff]);
        iRewardItem = int.Parse(buff[++intbuff]);
        iRewardItemCount = int.Parse(buff[++intbuff]);
        iRewardHeroExp = int.Parse(buff[++intbuff]);
        iRewardSoldierExp = int.Parse(buff[++intbuff]);
        iRewardAccountExp = int.Parse(buff[++intbuff]);
        iRewardGold = int.Parse(buff[++intbuff]);
        iRewardMercenray = int.Parse(buff[++intbuff]);
        iRewardRuby = int.Parse(buff[++intbuff]);
        srProvide = buff[++intbuff];
        srMissionStartWeekDay = buff[++intbuff];
        byMissionStartTime = byte.Parse(buff[++intbuff]);
        byMissionContinusDay = byte.Parse(buff[++intbuff]);
        byMissionEndTime = byte.Parse(buff[++intbuff]);
        // A comma inside the story splits it, pushing its tail into srClearConditionText and
        // dropping the rest without an error, so these text columns must be comma-free.
        srQuestStory = buff[++intbuff];
        srClearConditionText = buff[++intbuff];
    }
}

public sealed class Mission_QuestTblMgr
{
    private bool _bInit = false;
    private SortedList<int, Mission_QuestTbl> _Lists = new SortedList<int, Mission_QuestTbl>();
    private Mission_QuestTblMgr()
    {
    }
    private static Mission_QuestTblMgr _Mgr = null;

    /// <summary>
    /// Exposes the live list, not a copy; iterating it visits quests in ascending i_id order.
    /// </summary>
    public SortedList<int, Mission_QuestTbl> LISTS
    {
        get { return _Lists; }
    }

    /// <summary>
    /// Runs when the collector finalizes this manager and empties its list.
    /// </summary>
    ~Mission_QuestTblMgr()
    {
        Clear();
    }

    static public Mission_QuestTblMgr PTR
    {
        get
        {
            // First access creates the manager; later accesses return it until DelPtr nulls the
            // field.
            if (_Mgr == null)
            {
                _Mgr = new Mission_QuestTblMgr();
            }
            return _Mgr;
        }
    }
    public void DelPtr()
    {
        // Only the static reference is dropped; a later PTR builds a new manager with an empty
        // list that needs its own Init.
        if (_Mgr != null)
        {
            _Mgr = null;
        }
    }

    public void Init()
    {
        // Once loaded, further calls return at once; Clear must run first to reload.
        if (_bInit == true)
            return;

        TextAsset textAssetbuff = KSResource.AssetBundleInstantiate<TextAsset>("TblBytes/" + "Mission_Quest", false);
        MemoryStream memString = new MemoryStream(textAssetbuff.bytes);
        BinaryReader memBin = new BinaryReader(memString);
        // The first 4 bytes give the row count; a count larger than the rows present ends with
        // EndOfStreamException partway through.
        uint TotalSize = memBin.ReadUInt32();
        for (uint i = 0; i < TotalSize; i++)
        {
            Mission_QuestTbl ptbl = new Mission_QuestTbl();
            ptbl.Read(ref memBin);
            // A repeated i_id makes Add throw ArgumentException; _bInit stays false, and the rows
            // added so far remain.
            _Lists.Add(ptbl.i_id, ptbl);
        }
        textAssetbuff = null;
        memString = null;
        memBin = null;
        _bInit = true;
    }
    public void Clear()
    {
        // Clearing both the rows and the flag lets the next Init decode the asset from scratch.
        _Lists.Clear();
        _bInit = false;
    }
    public Mission_QuestTbl Find(int key)
    {
        Mission_QuestTbl ptbl = null;
        // A missing key leaves ptbl null, which is returned as-is.
        _Lists.TryGetValue(key, out ptbl);
        return ptbl;
    }
}
