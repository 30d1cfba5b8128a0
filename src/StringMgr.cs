/*
 * Loads localized text tables from binary assets under StrBytes/ into one dictionary per category,
 * each keyed by table id. Lookups then pick the Korean, English or Chinese field according to
 * Localize.currentLangIdx. The single instance comes from PTR. Init runs every table loader once
 * and then sets _bInit, so later Init calls do nothing until Clear empties the dictionaries and
 * resets the flag. Each loader reads a uint record count, then that many records, each filled by
 * its own Read and stored under its iTableId. Lookups give null or an empty string for an unknown
 * id or an unmatched language index, and CheckFilteringText rewrites input using a separately
 * loaded word list.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;
using System.IO;

/// <summary>
/// Derives from CEnumerator, whose _Begin, _Running and _Success every loader here calls: _Begin
/// before reading a table, _Running once per record, and _Success after the last record.
/// </summary>
public sealed class StringMgr : CEnumerator
{
    /// <summary>
    /// The constructor is private, so the only instance is the one PTR creates; outside code cannot
    /// construct a second manager with its own dictionaries.
    /// </summary>
    private StringMgr()
    {
    }

    //싱글톤
    public static StringMgr PTR
    {
        get
        {
            // The instance is created on the first PTR access and kept in the static _Mgr from
            // then on. Nothing in this class resets _Mgr, so Clear and a later Init act on the
            // same object and the same dictionaries.
            if (_Mgr == null)
            {
                _Mgr = new StringMgr();
            }

            return _Mgr;
        }
    }

    ~StringMgr()
    {
    }

    //초기화
    public void Init()
    {
        // Returns at once after a completed run. _bInit is set only after the last loader returns,
        // so if any loader throws, the flag stays false and tables loaded before the failure
        // remain in their dictionaries.
        if (_bInit)
        {
            return;
        }

        // Every loader stores records with Dictionary.Add, which throws ArgumentException on an id
        // already present. Running this sequence a second time without Clear in between would
        // therefore fail on the first table that was already filled.
        _LoadHeroStr();
        _LoadMercenaryStr();
        _LoadEnemyStr();
        _LoadChangeMonStr();
        _LoadItemStr();
        _LoadSystemMsgStr();
        _LoadStageStr();
        _LoadTeamAbilityStr();
        _LoadSkillStr();
        _LoadMissionStr();
        _LoadTutorialStr();
        _LoadMissionNewStr();
        _LoadPostStr();
        _LoadVipStr();
        _LoadLoadingStr();
        _LoadOperatorStr();
        _LoadFarmMapDataStr();
        _LoadFarmGradeStr();
        _LoadPvpGradeStr();
        _LoadPvpRewardStr();
        _LoadThemeEventStr();
        _LoadThemeStr();
        _LoadTutorialTextStr();
        _LoadTotalShopStr();
        // The filter list is loaded after all tables. Unlike the dictionaries, its array is
        // replaced on each load rather than added to, so it needs no clearing.
        LoadFilteringTextList();
        _bInit = true;
    }
    //초기화
    public void Clear()
    {
        // Empties all 24 table dictionaries, one for each loader call in Init, so a following Init
        // can Add every id again without duplicate-key failures.
        _dicHeroStrs.Clear();
        _dicMercenaryStrs.Clear();
        _dicTransformerStrs.Clear();
        _dicEnemyStrs.Clear();
        _dicItemStrs.Clear();
        _dicSystemMsgStrs.Clear();
        _dicStageStrs.Clear();
        _dicTeamAbilityStrs.Clear();
        _dicSkillStrs.Clear();
        _dicMissionStrs.Clear();
        _dicTutorialStrs.Clear();
        _dicMissionNewStrs.Clear();
        _dicPostStrs.Clear();
        _dicVipStrs.Clear();
        _dicLoadingStrs.Clear();
        _dicOperatorStr.Clear();
        _dicFarmMapDataStr.Clear();
        _dicFarmGradeStr.Clear();
        _dicPvpGradeStr.Clear();
        _dicPvpRewardStr.Clear();
        _dicThemeEventStr.Clear();
        _dicThemeStr.Clear();
        _dicTutorialTextStr.Clear();
        _dicTotalShopStr.Clear();

        // The filter list is reloaded rather than emptied, so CheckFilteringText keeps working
        // between Clear and the next Init; only the table lookups return nothing in that window.
        LoadFilteringTextList();
        // Resetting the flag is what lets the next Init run all loaders again into the now-empty
        // dictionaries.
        _bInit = false;
    }
    public void LoadFilteringTextList()
    {
        // Replaces the whole array. CheckFilteringText treats element 0 as the replacement text
        // and every later element as a word to replace, so the asset's first entry has a different
        // role from the rest.
        _arrFilteringTextList = ResLoadMgr.PTR.LoadText("StrBytes/", "FilteringStringList");
        
    }
    public bool CheckFilteringText(string inputStr, out string outputStr)
    {
        // Keeps the untouched input for the final comparison, because inputStr itself is
        // overwritten by each replacement pass below.
        string strSourceString = inputStr;
        outputStr = string.Empty;
        // With an empty list there is no replacement text at index 0. The method then reports
        // false and leaves outputStr empty instead of echoing the input.
        if (_arrFilteringTextList.Length <= 0)
        {
            return false;
        }
        string replaceString = _arrFilteringTextList[0];

        // Starts at 1 because index 0 is the replacement. Entries are applied in list order, so a
        // later entry is matched against text already changed by earlier ones.
        // String.Replace(string, string) is ordinal and case-sensitive, so an entry "bad" leaves
        // "Bad" untouched.
        for (int i = 1; i < _arrFilteringTextList.Length; i++) 
        {
            // String.Replace throws ArgumentException when the value to replace is empty, so blank
            // entries in the list are skipped rather than passed on.
            if (_arrFilteringTextList[i] == string.Empty)
                continue;
            inputStr = inputStr.Replace(_arrFilteringTextList[i], replaceString);
        }
        outputStr = inputStr;
        // Returns true when the filtered text still occurs inside the original, which is the case
        // when no entry matched. Example with list ["*", "bad"]: "a bad day" becomes "a * day",
        // which the original does not contain, so the result is false with outputStr "a * day";
        // "good day" stays unchanged, so the result is true.
        return strSourceString.Contains(outputStr);
    }
    /// <summary>
    /// TryGetValue leaves result null for an id that was never loaded, so every caller tests for
    /// null instead of handling KeyNotFoundException.
    /// </summary>
    public HeroStr FindHeroStr(int key)
    {
        HeroStr result = null;
        _dicHeroStrs.TryGetValue(key, out result);
        return result;
    }
    /// <summary>
    /// Both outputs start as null. They stay null when the id is unknown, or when the language
    /// index matches none of the three cases, because the switch has no default.
    /// </summary>
    public void GetHeroStr(int key, out string name, out string srClass)
    {
        name = null;
        srClass = null;

        HeroStr data = FindHeroStr(key);
        if (data == null)
        {
            return;
        }

        // The current language index is compared with the Localize.Lang members cast to int. Any
        // other index falls through with the outputs still null, and the same holds for every
        // switch of this form below.
        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srNameKr;
                srClass = data.srClassKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srNameEn;
                srClass = data.srClassEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srNameCh;
                srClass = data.srClassCh;
                break;
        }
    }
    /// <summary>
    /// A name-only form of the hero lookup, with the same null rules as the two-output form; the
    /// class text is not read.
    /// </summary>
    public void GetHeroStr(int key, out string name)
    {
        name = null;
        HeroStr data = FindHeroStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srNameKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srNameEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srNameCh;
                break;
        }
    }

    /// <summary>
    /// Reads _dicMercenaryStrs, which _LoadMercenaryStr fills from the MercenaryStr asset. Both
    /// GetMonsterStr and GetMercenaryStr go through this lookup, so they read the same records.
    /// </summary>
    public MercenaryStr FindMonsterStr(int key)
    {
        MercenaryStr result = null;
        _dicMercenaryStrs.TryGetValue(key, out result);
        return result;
    }

    public void GetMonsterStr(int key, int strength, out string name)
    {
        // An unknown id returns here with name null, before any strength suffix is added.
        name = null;

        MercenaryStr data = FindMonsterStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srNameKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srNameEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srNameCh;
                break;
        }

        // The suffix is added only for strength above 0, and "{0:0}" prints the integer as it is.
        // A record named "Golem" with strength 3 gives "Golem +3". If the language index matched
        // no case, name is still null and the concatenation yields just " +3".
        if (strength > 0)
            name += string.Format(" +{0:0}", strength);
    }

    /// <summary>
    /// 용병정보 ex ) 용병명, 용병설명
    /// </summary>
    /// <param name="key"></param>
    /// <param name="name"></param>
    /// <param name="desc"></param>
    public void GetMercenaryStr(int key, out string name, out string desc)
    {
        // Uses the same mercenary record as GetMonsterStr but also returns its description, and
        // never appends a strength suffix.
        name = null;
        desc = null;

        MercenaryStr data = FindMonsterStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srNameKr;
                desc = data.srDescKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srNameEn;
                desc = data.srDescEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srNameCh;
                desc = data.srDescCh;
                break;
        }
    }

    /// <summary>
    /// Reads _dicTransformerStrs, which _LoadChangeMonStr fills from the TransformerStr asset.
    /// </summary>
    public TransformerStr FindChangeMonStr(int key)
    {
        TransformerStr result = null;
        _dicTransformerStrs.TryGetValue(key, out result);
        return result;
    }
    /// <summary>
    /// Name-only form; a missing id or unmatched language leaves name null.
    /// </summary>
    public void GetChangeMonStr(int key, out string name)
    {
        name = null;

        TransformerStr data = FindChangeMonStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srNameKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srNameEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srNameCh;
                break;
        }
    }
    /// <summary>
    /// Returns name and description from one lookup, so both outputs always come from the same
    /// record or are both null.
    /// </summary>
    public void GetChangeMonStr(int key, out string name, out string desc)
    {
        name = null;
        desc = null;

        TransformerStr data = FindChangeMonStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srNameKr;
                desc = data.srDescKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srNameEn;
                desc = data.srDescEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srNameCh;
                desc = data.srDescCh;
                break;
        }
    }

    /// <summary>
    /// Reads _dicEnemyStrs, which _LoadEnemyStr fills from either the EnemyStr asset or a reader
    /// the caller passes in.
    /// </summary>
    public EnemyStr FindEnemyStr(int key)
    {
        EnemyStr result = null;
        _dicEnemyStrs.TryGetValue(key, out result);
        return result;
    }
    /// <summary>
    /// Name-only enemy lookup; both failure cases leave name null.
    /// </summary>
    public void GetEnemyStr(int key, out string name)
    {
        name = null;

        EnemyStr data = FindEnemyStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srNameKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srNameEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srNameCh;
                break;
        }
    }
    /// <summary>
    /// Name and description from the same record; a missing id leaves both null.
    /// </summary>
    public void GetEnemyStr(int key, out string name, out string desc)
    {
        name = null;
        desc = null;

        EnemyStr data = FindEnemyStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srNameKr;
                desc = data.srDescKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srNameEn;
                desc = data.srDescEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srNameCh;
                desc = data.srDescCh;
                break;
        }
    }
    /// <summary>
    /// Reads _dicItemStrs, which _LoadItemStr fills from either the ItemStr asset or a caller's
    /// reader.
    /// </summary>
    public ItemStr FindItemStr(int key)
    {
        ItemStr result = null;
        _dicItemStrs.TryGetValue(key, out result);
        return result;
    }
    /// <summary>
    /// Name-only item lookup with the same null rules as the other getters.
    /// </summary>
    public void GetItemStr(int key, out string name)
    {
        name = null;

        ItemStr data = FindItemStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srNameKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srNameEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srNameCh;
                break;
        }
    }
    /// <summary>
    /// Two-output item lookup; the outputs are either both set from one record or both null.
    /// </summary>
    public void GetItemStr(int key, out string name, out string desc)
    {
        name = null;
        desc = null;

        ItemStr data = FindItemStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srNameKr;
                desc = data.srDescKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srNameEn;
                desc = data.srDescEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srNameCh;
                desc = data.srDescCh;
                break;
        }
    }
    /// <summary>
    /// Raw record lookup for system messages; null for an id that was not loaded.
    /// </summary>
    public SystemMsgStr FindSystemMsgStr(int key)
    {
        SystemMsgStr result = null;
        _dicSystemMsgStrs.TryGetValue(key, out result);
        return result;
    }

    /// <summary>
    /// Unlike the out-parameter getters, this returns the text directly. Null comes back both for a
    /// missing id and for an unmatched language, so a null result does not show which case
    /// occurred.
    /// </summary>
    public string GetSystemMsgstr(int key)
    {
        SystemMsgStr _sytemMsgStr = FindSystemMsgStr(key);
        if (_sytemMsgStr == null)
            return null;
        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                return _sytemMsgStr.srMsgKr;
            case (int)Localize.Lang.En: // 영어
                return _sytemMsgStr.srMsgEn;
            case (int)Localize.Lang.Ch: // 중국어
                return _sytemMsgStr.srMsgCh;
        }
        return null;
    }

    public StageStr FindStageStr(int key)
    {
        StageStr result = null;
        _dicStageStrs.TryGetValue(key, out result);
        return result;
    }

    /// <summary>
    /// Theme & Stage 이름
    /// </summary>
    /// <param name="key"></param>
    /// <param name="name"></param>
    /// <param name="desc"></param>
    public void GetStageStr(int key, out string name, out string desc)
    {
        // Both outputs start null and are set together from one stage record in the chosen
        // language.
        name = null;
        desc = null;

        StageStr data = FindStageStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srNameKr;
                desc = data.srDescKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srNameEn;
                desc = data.srDescEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srNameCh;
                desc = data.srDescCh;
                break;
        }
    }

    public TeamAbilityStr FindTeamAbilityStr(int key)
    {
        TeamAbilityStr result = null;
        _dicTeamAbilityStrs.TryGetValue(key, out result);
        return result;
    }

    /// <summary>
    /// 팀효과 이름
    /// </summary>
    /// <param name="key"></param>
    /// <param name="name"></param>
    /// <param name="desc"></param>
    public void GetTeamAbilityStr(int key, out string name, out string desc)
    {
        // Same pattern for team ability records: null outputs on a missing id, otherwise the pair
        // in the current language.
        name = null;
        desc = null;

        TeamAbilityStr data = FindTeamAbilityStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srNameKr;
                desc = data.srDescKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srNameEn;
                desc = data.srDescEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srNameCh;
                desc = data.srDescCh;
                break;
        }
    }
    /// <summary>
    /// One record type serves four getters: name and description, buff text, and enchant text.
    /// </summary>
    public SkillStr FindSkillStr(int key)
    {
        SkillStr result = null;
        _dicSkillStrs.TryGetValue(key, out result);
        return result;
    }
    /// <summary>
    /// 스킬 이름, 스킬 설명
    /// </summary>
    /// <param name="key"></param>
    /// <param name="name"></param>
    /// <param name="desc"></param>
    public void GetSkillStr(int key, out string name, out string desc)
    {
        // Returns the skill name and main description; the buff and enchant texts of the same
        // record are read by the next two methods.
        name = null;
        desc = null;

        SkillStr data = FindSkillStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srNameKr;
                desc = data.srDescKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srNameEn;
                desc = data.srDescEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srNameCh;
                desc = data.srDescCh;
                break;
        }
    }
    /// <summary>
    /// 스킬 이름, 버프 설명
    /// </summary>
    /// <param name="key"></param>
    /// <param name="name"></param>
    public void GetBuffSkillStr(int key, out string name)
    {
        // Despite the parameter name, this fills name with the record's buff description fields,
        // not the skill name.
        name = null;

        SkillStr data = FindSkillStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srBuffdescKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srBuffdescEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srBuffdescCh;
                break;
        }
    }
    /// <summary>
    /// 스킬 이름, 강화 설명
    /// </summary>
    /// <param name="key"></param>
    /// <param name="name"></param>
    public void GetUpgradeSkillStr(int key, out string name)
    {
        // Fills name with the enchant text fields. The Chinese field here is srEnchantTxtCn,
        // unlike the Ch suffix used in most other records.
        name = null;

        SkillStr data = FindSkillStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srEnchantTxtKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srEnchantTxtEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srEnchantTxtCn;
                break;
        }
    }

    /// <summary>
    /// Wraps the asset's whole byte array in a MemoryStream, so the reader starts at position 0,
    /// where every loader expects its uint record count. The stream and reader go to the caller,
    /// and no method here closes them.
    /// </summary>
    public BinaryReader LoadBytes(string fileName)
    {
        TextAsset text = ResLoadMgr.PTR.LoadTextAsset("StrBytes/", fileName);
        MemoryStream stream = new MemoryStream(text.bytes);
        BinaryReader reader = new BinaryReader(stream);
        return reader;
    }

    /// <summary>
    /// 히어로 텍스트 데이터
    /// </summary>
    private void _LoadHeroStr()
    {
        // The same pattern runs in every loader: _Begin, one _Running per record, then _Success.
        // If Read or Add throws partway through, _Success is not reached and the records already
        // added stay in the dictionary.
        _Begin();
        BinaryReader br = LoadBytes("HeroStr");

        // File layout: a little-endian 4-byte unsigned count followed by that many records. Each
        // record's Read consumes exactly its own fields, so after one record the reader sits at
        // the start of the next.
        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            HeroStr data = new HeroStr();
            data.Read(ref br);

            // The key is the id read from the record itself. A repeated id in the file makes Add
            // throw ArgumentException and ends the load at that record.
            _dicHeroStrs.Add(data.iTableId, data);
            _Running();
        }
        // Only the local reference is dropped here; the reader and its stream are not disposed in
        // this method.
        br = null;
        _Success();
    }

    /// <summary>
    /// 몬스터 텍스트 데이터
    /// </summary>
    private void _LoadMercenaryStr()
    {
        _Begin();
        // The MercenaryStr asset fills the dictionary that FindMonsterStr reads.
        BinaryReader br = LoadBytes("MercenaryStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            MercenaryStr data = new MercenaryStr();
            data.Read(ref br);

            _dicMercenaryStrs.Add(data.iTableId, data);
            _Running();
        }
        br = null;
        _Success();
    }

    /// <summary>
    /// 변신 몬스터 텍스트 데이터
    /// </summary>
    private void _LoadChangeMonStr()
    {
        _Begin();
        // The asset is named TransformerStr although the loader and getters use ChangeMon, and its
        // records go into _dicTransformerStrs.
        BinaryReader br = LoadBytes("TransformerStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            TransformerStr data = new TransformerStr();
            data.Read(ref br);

            _dicTransformerStrs.Add(data.iTableId, data);
            _Running();
        }
        br = null;
        _Success();
    }
    /// <summary>
    /// 적군 몬스터 데이터
    /// </summary>
    public void _LoadEnemyStr(BinaryReader _br = null)
    {
        // This loader is public and takes an optional reader. With null it loads the EnemyStr
        // asset; otherwise it reads from the caller's reader at its current position and expects
        // the record count there. Records are added to the existing dictionary without clearing
        // it, so ids that are already loaded throw.
        _Begin();
        BinaryReader br;
        if (_br == null)
        {
            br = LoadBytes("EnemyStr");
        }
        else
        {
            br = _br;
        }
        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            EnemyStr data = new EnemyStr();
            data.Read(ref br);
            _dicEnemyStrs.Add(data.iTableId, data);
            _Running();
        }
        br = null;
        _Success();
    }
    /// <summary>
    /// 아이템 텍스트 데이터
    /// </summary>
    public void _LoadItemStr(BinaryReader _br = null)
    {
        // Same optional-reader form as _LoadEnemyStr. A passed reader must be positioned at an
        // ItemStr record count, and the records are added on top of any items already loaded.
        _Begin();
        BinaryReader br;
        if (_br == null)
        {
            br = LoadBytes("ItemStr");
        }
        else
        {
            br = _br;
        }

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            ItemStr data = new ItemStr();
            data.Read(ref br);
            _dicItemStrs.Add(data.iTableId, data);
            _Running();
        }
        br = null;
        _Success();
    }

    /// <summary>
    /// 시스템 메시지 텍스트 데이터
    /// </summary>
    private void _LoadSystemMsgStr()
    {
        // System message records loaded here back GetSystemMsgstr.
        _Begin();
        BinaryReader br = LoadBytes("SystemMsgStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            SystemMsgStr data = new SystemMsgStr();
            data.Read(ref br);

            _dicSystemMsgStrs.Add(data.iTableId, data);
            _Running();
        }
        br = null;
        _Success();
    }

    /// <summary>
    /// 스테이지 텍스트 데이터
    /// </summary>
    private void _LoadStageStr()
    {
        // Stage records loaded here back GetStageStr.
        _Begin();
        BinaryReader br = LoadBytes("StageStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            StageStr data = new StageStr();
            data.Read(ref br);

            _dicStageStrs.Add(data.iTableId, data);
            _Running();
        }
        br = null;
        _Success();
    }

    /// <summary>
    /// 팀효과 텍스트 데이터
    /// </summary>
    private void _LoadTeamAbilityStr()
    {
        // Team ability records loaded here back GetTeamAbilityStr.
        _Begin();
        BinaryReader br = LoadBytes("TeamAbilityStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            TeamAbilityStr data = new TeamAbilityStr();
            data.Read(ref br);

            _dicTeamAbilityStrs.Add(data.iTableId, data);
            _Running();
        }
        br = null;
        _Success();
    }

    /// <summary>
    /// 스킬 텍스트 데이터
    /// </summary>
    public void _LoadSkillStr(BinaryReader _br = null)
    {
        // Optional-reader loader for skills. Because one skill record feeds four getters, reading
        // past the end of a record would shift every later skill's texts.
        _Begin();
        BinaryReader br;
        if (_br == null)
        {
            br = LoadBytes("SkillStr");
        }
        else
        {
            br = _br;
        }
        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            SkillStr data = new SkillStr();
            data.Read(ref br);
            _dicSkillStrs.Add(data.iTableId, data);
            _Running();
        }
        br = null;
        _Success();
    }

    /// <summary>
    /// 임무 텍스트 데이터
    /// </summary>
    private void _LoadMissionStr()
    {
        // Mission records loaded here back FindMissionStr and GetMissionStr.
        _Begin();
        BinaryReader br = LoadBytes("MissionStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            MissionStr data = new MissionStr();
            data.Read(ref br);

            _dicMissionStrs.Add(data.iTableId, data);
            _Running();
        }
        br = null;
        _Success();
    }

    /// <summary>
    /// Lookup for the mission records that _LoadMissionStr fills.
    /// </summary>
    public MissionStr FindMissionStr(int key)
    {
        MissionStr result = null;
        _dicMissionStrs.TryGetValue(key, out result);
        return result;
    }

    /// <summary>
    /// Fills name with the mission detail text fields of the record, not a separate name field.
    /// </summary>
    public void GetMissionStr(int key, out string name)
    {
        name = null;

        MissionStr data = FindMissionStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srMissionDetailKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srMissionDetailEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srMissionDetailCh;
                break;
        }
    }


    /// <summary>
    /// 튜토리얼 텍스트 데이터
    /// </summary>
    private void _LoadTutorialStr()
    {
        // Tutorial records here are a different table from the TutorialTextStr records that
        // _LoadTutorialTextStr loads.
        _Begin();
        BinaryReader br = LoadBytes("TutorialStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            TutorialStr data = new TutorialStr();
            data.Read(ref br);

            _dicTutorialStrs.Add(data.iTableId, data);
            _Running();
        }
        br = null;
        _Success();
    }

    /// <summary>
    /// Lookup shared by GetTutorialStr and GetTutorialTitleStr.
    /// </summary>
    public TutorialStr FindTutorialStr(int key)
    {
        TutorialStr result = null;
        _dicTutorialStrs.TryGetValue(key, out result);
        return result;
    }

    /// <summary>
    /// Fills name with the record's description fields; the title comes from GetTutorialTitleStr.
    /// </summary>
    public void GetTutorialStr(int key, out string name)
    {
        name = null;

        TutorialStr data = FindTutorialStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = data.srDescKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = data.srDescEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = data.srDescCh;
                break;
        }
    }

    /// <summary>
    /// The title field for Chinese is srTitleCn. A missing id or unmatched language leaves title
    /// null.
    /// </summary>
    public void GetTutorialTitleStr(int key, out string title)
    {
        title = null;

        TutorialStr data = FindTutorialStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                title = data.srTitleKr;
                break;
            case (int)Localize.Lang.En: // 영어
                title = data.srTitleEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                title = data.srTitleCn;
                break;
        }
    }

    /// <summary>
    /// NEW 임무 텍스트 데이터
    /// </summary>
    private void _LoadMissionNewStr()
    {
        // New-format mission records, kept separately from the older mission table.
        _Begin();
        BinaryReader br = LoadBytes("MissionNewStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            MissionNewStr data = new MissionNewStr();
            data.Read(ref br);

            _dicMissionNewStrs.Add(data.iTableId, data);
            _Running();
        }

        br = null;
        _Success();
    }
    /// <summary>
    /// NEW 임무 텍스트 검색
    /// </summary>
    public MissionNewStr FindMissionNewStr(int key)
    {
        // A missing id leaves result null, which the two getters below check before reading
        // fields.
        MissionNewStr result = null;
        _dicMissionNewStrs.TryGetValue(key, out result);

        return result;
    }
    /// <summary>
    /// NEW 임무 맨 윗줄 task 이름
    /// </summary>
    public void GetMissionNewTitleStr(int key, out string title)
    {
        // Fills title with the clear-condition text fields of the record.
        title = null;
        MissionNewStr data = FindMissionNewStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                title = data.srClearConditionTextKr;
                break;
            case (int)Localize.Lang.En: // 영어
                title = data.srClearConditionTextEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                title = data.srClearConditionTextCh;
                break;
        }
    }
    /// <summary>
    /// NEW 임무 Description 스트링
    /// </summary>
    public void GetMissionNewDescStr(int key, out string desc)
    {
        // Fills desc with the quest story fields of the same record whose clear-condition text
        // GetMissionNewTitleStr returns.
        desc = null;
        MissionNewStr data = FindMissionNewStr(key);
        if (data == null)
        {
            return;
        }

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                desc = data.srQuestStoryKr;
                break;
            case (int)Localize.Lang.En: // 영어
                desc = data.srQuestStoryEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                desc = data.srQuestStoryCh;
                break;
        }
    }

    /// <summary>
    /// Post 텍스트
    /// </summary>
    private void _LoadPostStr()
    {
        // Post message records, read with the same count-then-records layout.
        _Begin();
        BinaryReader br = LoadBytes("PostStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            PostStr data = new PostStr();
            data.Read(ref br);

            _dicPostStrs.Add(data.iTableId, data);
            _Running();
        }

        br = null;
        _Success();
    }
    /// <summary>
    /// Post 텍스트
    /// </summary>
    public PostStr FindPostStrNew(int key)
    {
        // Lookup used by GetPostStrNewDescStr; null for an unknown id.
        PostStr result = null;
        _dicPostStrs.TryGetValue(key, out result);

        return result;
    }
    /// <summary>
    /// Post 텍스트
    /// </summary>
    public void GetPostStrNewDescStr(int key, out string msg)
    {
        // msg stays null for a missing id or an unmatched language.
        msg = null;
        PostStr data = FindPostStrNew(key);
        if (data == null)
        {
            return;
        }
        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                msg = data.srMessageKr;
                break;
            case (int)Localize.Lang.En: // 영어
                msg = data.srMessageEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                msg = data.srMessageCh;
                break;
        }
    }

    /// <summary>
    /// 멤버십 텍스트
    /// </summary>
    private void _LoadVipStr()
    {
        // Membership records loaded into _dicVipStrs.
        _Begin();
        BinaryReader br = LoadBytes("VipStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            VipStr data = new VipStr();
            data.Read(ref br);

            _dicVipStrs.Add(data.iTableId, data);
            _Running();
        }

        br = null;
        _Success();
    }
    /// <summary>
    /// 멤버십 텍스트
    /// </summary>
    public VipStr FindVipStrNewStr(int key)
    {
        // Lookup used by GetVipStrNewDescStr; null for an unknown id.
        VipStr result = null;
        _dicVipStrs.TryGetValue(key, out result);

        return result;
    }
    /// <summary>
    /// 멤버십 텍스트
    /// </summary>
    public void GetVipStrNewDescStr(int key, out string msg)
    {
        // Fills msg with the VIP text fields in the current language; it stays null otherwise.
        msg = null;
        VipStr data = FindVipStrNewStr(key);
        if (data == null)
        {
            return;
        }
        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                msg = data.srVIPTextKr;
                break;
            case (int)Localize.Lang.En: // 영어
                msg = data.srVIPTextEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                msg = data.srVIPTextCh;
                break;
        }
    }

    /// <summary>
    /// 로딩 텍스트 로드
    /// </summary>
    private void _LoadLoadingStr()
    {
        // Loading-screen text records loaded into _dicLoadingStrs.
        _Begin();
        BinaryReader br = LoadBytes("LoadingStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            LoadingStr data = new LoadingStr();
            data.Read(ref br);

            _dicLoadingStrs.Add(data.iTableId, data);
            _Running();
        }

        br = null;
        _Success();
    }

    /// <summary>
    /// 로딩 텍스트 검색
    /// </summary>
    public LoadingStr FindLoadingStrNewStr(int key)
    {
        // Lookup used by GetLoadingDescStr; null for an unknown id.
        LoadingStr result = null;
        _dicLoadingStrs.TryGetValue(key, out result);

        return result;
    }

    /// <summary>
    /// 로딩 텍스트
    /// </summary>
    public void GetLoadingDescStr(int key, out string msg)
    {
        // Fills msg with the loading text fields, or leaves it null on a missing id or unmatched
        // language.
        msg = null;
        LoadingStr data = FindLoadingStrNewStr(key);
        if (data == null)
        {
            return;
        }
        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                msg = data.srLoadingTextKr;
                break;
            case (int)Localize.Lang.En: // 영어
                msg = data.srLoadingTextEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                msg = data.srLoadingTextCh;
                break;
        }
    }


    /// <summary>
    /// Operator 텍스트 데이터
    /// </summary>
    private void _LoadOperatorStr()
    {
        // Operator records hold tooltip text and a tooltip type, used by getOperatorString and
        // getOperatorType.
        _Begin();
        BinaryReader br = LoadBytes("OperatorStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            OperatorStr data = new OperatorStr();
            data.Read(ref br);

            _dicOperatorStr.Add(data.iTableId, data);
            _Running();
        }

        br = null;
        _Success();
    }

    /// <summary>
    /// Unlike most getters here, this returns string.Empty rather than null for both a missing id
    /// and an unmatched language, so callers can use the result without a null check.
    /// </summary>
    public string getOperatorString(int id)
    {
        OperatorStr result = null;

        _dicOperatorStr.TryGetValue(id, out result);

        if (result == null) 
            return string.Empty;
        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                return result.srTooltipTextKr;
            case (int)Localize.Lang.En: // 영어
                return result.srTooltipTextEn;
            case (int)Localize.Lang.Ch: // 중국어
                return result.srTooltipTextCh;
            // The explicit default gives unmatched language indexes the same empty result as a
            // missing id.
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Collects the ids of every operator record whose tooltip type equals type. The list is new on
    /// each call, so callers may change it freely, and it is empty rather than null when nothing
    /// matches.
    /// </summary>
    public List<int> getOperatorType(int type)
    {
        List<int> result = new List<int>();
        result.Clear();

        // Every entry is checked, in ascending id order.
        foreach (int id in _dicOperatorStr.Keys.OrderBy(k => k))
        {
            OperatorStr data;
            // This lookup always succeeds, because id comes from the dictionary's own key set.
            if (_dicOperatorStr.TryGetValue(id, out data))
            {
                // Adds the record's iTableId, which equals its key as loaded. Example: keys 30, 10
                // and 20 with types 1, 1 and 2 give [10, 30] for type 1, sorted by the OrderBy
                // above.
                if (data.iTooltipType == type)
                    result.Add(data.iTableId);
            }
        }
        return result;
    }

    /// <summary>
    /// Farm Map Data 텍스트 데이터
    /// </summary>
    private void _LoadFarmMapDataStr()
    {
        // Farm map records loaded into _dicFarmMapDataStr.
        _Begin();
        BinaryReader br = LoadBytes("FarmMapDataStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            FarmMapDataStr data = new FarmMapDataStr();
            data.Read(ref br);

            _dicFarmMapDataStr.Add(data.iTableId, data);
            _Running();
        }

        br = null;
        _Success();
    }

    /// <summary>
    /// Returns string.Empty for a missing id or an unmatched language. The Chinese field here is
    /// srNameCn.
    /// </summary>
    public string getFarmMapDataString(int id)
    {
        FarmMapDataStr result = null;

        _dicFarmMapDataStr.TryGetValue(id, out result);

        if (result == null)
            return string.Empty;

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                return result.srNameKr;
            case (int)Localize.Lang.En: // 영어
                return result.srNameEn;
            case (int)Localize.Lang.Ch: // 중국어
                return result.srNameCn;
            default:
                return string.Empty;
        }
    }

    /// <summary>
    /// Farm Grade 텍스트 데이터
    /// </summary>
    private void _LoadFarmGradeStr()
    {
        // Farm grade records loaded into _dicFarmGradeStr.
        _Begin();
        BinaryReader br = LoadBytes("FarmGradeStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            FarmGradeStr data = new FarmGradeStr();
            data.Read(ref br);

            _dicFarmGradeStr.Add(data.iTableId, data);
            _Running();
        }

        br = null;
        _Success();
    }

    /// <summary>
    /// Returns the same value it writes to name, so either can be used. Both are string.Empty for a
    /// missing id and stay empty for an unmatched language.
    /// </summary>
    public string GetFarmGradeName(int id, out string name)
    {
        name = string.Empty;

        FarmGradeStr result = null;

        _dicFarmGradeStr.TryGetValue(id, out result);

        if (result == null)
            return name;

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = result.srNameKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = result.srNameEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = result.srNameCn;
                break;
        }

        return name;
    }

    /// <summary>
    /// Pvp Grade 텍스트 데이터
    /// </summary>
    private void _LoadPvpGradeStr()
    {
        // PvP grade records loaded into _dicPvpGradeStr.
        _Begin();
        BinaryReader br = LoadBytes("PvpGradeStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            PvpGradeStr data = new PvpGradeStr();
            data.Read(ref br);

            _dicPvpGradeStr.Add(data.iTableId, data);
            _Running();
        }

        br = null;
        _Success();
    }

    /// <summary>
    /// Same return-and-out pattern as GetFarmGradeName: string.Empty in both for a missing id.
    /// </summary>
    public string GetPvpGradeName(int id, out string name)
    {
        name = string.Empty;

        PvpGradeStr result = null;

        _dicPvpGradeStr.TryGetValue(id, out result);

        if (result == null)
            return name;

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = result.srNameKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = result.srNameEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = result.srNameCn;
                break;
        }

        return name;
    }

    /// <summary>
    /// Pvp Reward 텍스트 데이터
    /// </summary>
    private void _LoadPvpRewardStr()
    {
        // PvP reward records loaded into _dicPvpRewardStr.
        _Begin();
        BinaryReader br = LoadBytes("PvpRewardStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            PvpRewardStr data = new PvpRewardStr();
            data.Read(ref br);

            _dicPvpRewardStr.Add(data.iTableId, data);
            _Running();
        }

        br = null;
        _Success();
    }

    /// <summary>
    /// Returns the ranking text fields in the current language; both the result and name are
    /// string.Empty when the id is missing.
    /// </summary>
    public string GetPvpRewardName(int id, out string name)
    {
        name = string.Empty;

        PvpRewardStr result = null;

        _dicPvpRewardStr.TryGetValue(id, out result);

        if (result == null)
            return name;

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = result.srRankingTextKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = result.srRankingTextEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = result.srRankingTextCh;
                break;
        }

        return name;
    }

    /// <summary>
    /// 테마 이벤트 텍스트 데이터
    /// </summary>
    private void _LoadThemeEventStr()
    {
        // Theme event records, each carrying a cut-in text and a group id.
        _Begin();
        BinaryReader br = LoadBytes("ThemeEventStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            ThemeEventStr data = new ThemeEventStr();
            data.Read(ref br);

            _dicThemeEventStr.Add(data.iTableId, data);
            _Running();
        }

        br = null;
        _Success();
    }

    /// <summary>
    /// Returns the cut-in text and also writes it to name, with the record's group id in groupId.
    /// </summary>
    public string GetThemeEventName(int id, out string name , out int groupId)
    {
        name = string.Empty;
        groupId = 0;
        ThemeEventStr result = null;

        _dicThemeEventStr.TryGetValue(id, out result);

        // For a missing id the result is null while name is string.Empty and groupId is 0, so the
        // return value and the out parameter differ in this case.
        if (result == null)
            return null;

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = result.srCutInTextKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = result.srCutInTextEr;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = result.srCutInTextCh;
                break;
        }
        // groupId is set even when the language index matched no case, so a caller can get a valid
        // group with an empty name.
        groupId = result.iGroupId;

        return name;
    }

    /// <summary>
    /// Theme 텍스트 데이터
    /// </summary>
    private void _LoadThemeStr()
    {
        // Theme records loaded into _dicThemeStr.
        _Begin();
        BinaryReader br = LoadBytes("ThemeStr");

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            ThemeStr data = new ThemeStr();
            data.Read(ref br);

            _dicThemeStr.Add(data.iTableId, data);
            _Running();
        }

        br = null;
        _Success();
    }

    /// <summary>
    /// Returns null for a missing id while name stays string.Empty; for an unmatched language both
    /// are string.Empty.
    /// </summary>
    public string GetThemeName(int id, out string name)
    {
        name = string.Empty;
        ThemeStr result = null;

        _dicThemeStr.TryGetValue(id, out result);

        if (result == null)
            return null;

        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                name = result.srNameKr;
                break;
            case (int)Localize.Lang.En: // 영어
                name = result.srNameEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                name = result.srNameCh;
                break;
        }
        return name;
    }

    /// <summary>
    /// Same optional-reader form as the other public loaders. A passed reader is read from its
    /// current position, and its records are added to the existing _dicTutorialTextStr, so ids
    /// already present throw.
    /// </summary>
    public void _LoadTutorialTextStr(BinaryReader _br = null)
    {
        _Begin();
        BinaryReader br;
        if (_br == null)
        {
            br = LoadBytes("TutorialTextStr");
        }
        else
        {
            br = _br;
        }

        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            TutorialTextStr data = new TutorialTextStr();
            data.Read(ref br);
            
            _dicTutorialTextStr.Add(data.iTableId, data);
            _Running();
        }
        
        br = null;
        _Success();
    }

    /// <summary>
    /// Returns null for a missing id but string.Empty in str. Otherwise it returns the cut-in text
    /// and also writes it to str.
    /// </summary>
    public string GetTutorialText(int id ,out  string str)
    {
        str = string.Empty;
        TutorialTextStr result = null;

        _dicTutorialTextStr.TryGetValue(id, out result);
        
        if (result == null)
            return null;
        
        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                str = result.srCutInTextKr;
                break;
            case (int)Localize.Lang.En: // 영어
                str = result.srCutInTextEr;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                str = result.srCutInTextCh;
                break;
        }
        
        return str;
    }
    
    /// <summary>
    /// Returns every tutorial text record whose iGroupId equals groupId, as a new list that is
    /// empty rather than null when none match.
    /// </summary>
    public List<TutorialTextStr> GetTutorialGroupTextList( int groupId)
    {
        List<TutorialTextStr>  result = new List<TutorialTextStr>();
        

        // Copies all records into a list first so that List.FindAll can filter them; the order
        // follows the dictionary's enumeration.
        foreach (var data in _dicTutorialTextStr.Values)
        {
            result.Add(data);
        }
        
        List<TutorialTextStr>  tutorialleGroupTIdList = new  List<TutorialTextStr>();
        
        // FindAll returns a new list holding the matches in the order of the copy, so the empty
        // list created above is simply replaced.
        tutorialleGroupTIdList = result.FindAll((TutorialTextStr data) =>
        {
            if (data.iGroupId == groupId)
                return true;
            return false;
        } );
        
        return tutorialleGroupTIdList;
    }
    
    /// <summary>
    /// 통합상점 텍스트 데이터
    /// </summary>
    public void _LoadTotalShopStr(BinaryReader _br = null)
    {
        // Optional-reader loader for total shop records. With no reader it loads the TotalShopStr
        // asset; with one it reads a count and records from the reader's current position.
        _Begin();
        BinaryReader br;
        if (_br == null)
        {
            br = LoadBytes("TotalShopStr");
        }
        else
        {
            br = _br;
        }
        uint iCount = br.ReadUInt32();
        for (int i = 0; i < (int)iCount; i++)
        {
            TotalShopStr data = new TotalShopStr();
            data.Read(ref br);
            _dicTotalShopStr.Add(data.iTableId, data);
            _Running();
        }
        br = null;
        _Success();
    }


    /// <summary>
    /// Returns null for a missing id while str is string.Empty. Korean uses srItemName with no
    /// language suffix, while English and Chinese use the En and Cn fields.
    /// </summary>
    public string GetTotalShop(int id ,out  string str)
    {
        str = string.Empty;
        TotalShopStr result = null;

        _dicTotalShopStr.TryGetValue(id, out result);
        
        if (result == null)
            return null;
        
        switch (Localize.currentLangIdx)
        {
            case (int)Localize.Lang.Kr: // 한국어
                str = result.srItemName;
                break;
            case (int)Localize.Lang.En: // 영어
                str = result.srItemNameEn;
                break;
            case (int)Localize.Lang.Ch: // 중국어
                str = result.srItemNameCn;
                break;
        }
        
        return str;
    }

    // 필터링 문자열 목록
    private string[] _arrFilteringTextList;

    //싱글톤 인스턴스
    private static StringMgr _Mgr = null;

    //초기화
    private bool _bInit = false;

    //히어로 텍스트
    private Dictionary<int, HeroStr> _dicHeroStrs = new Dictionary<int, HeroStr>();

    //아이템 텍스트
    private Dictionary<int, ItemStr> _dicItemStrs = new Dictionary<int, ItemStr>();

    //몬스터 텍스트
    private Dictionary<int, MercenaryStr> _dicMercenaryStrs = new Dictionary<int, MercenaryStr>();
    //적몬스터 텍스트
    private Dictionary<int, EnemyStr> _dicEnemyStrs = new Dictionary<int, EnemyStr>();

    //스킬 텍스트
    private Dictionary<int, SkillStr> _dicSkillStrs = new Dictionary<int, SkillStr>();

    //스테이지 텍스트
    private Dictionary<int, StageStr> _dicStageStrs = new Dictionary<int, StageStr>();

    //시스템메시지 텍스트
    private Dictionary<int, SystemMsgStr> _dicSystemMsgStrs = new Dictionary<int, SystemMsgStr>();

    //팀효과 텍스트
    private Dictionary<int, TeamAbilityStr> _dicTeamAbilityStrs = new Dictionary<int, TeamAbilityStr>();

    //변신 텍스트
    private Dictionary<int, TransformerStr> _dicTransformerStrs = new Dictionary<int, TransformerStr>();

    //임무 텍스트
    private Dictionary<int, MissionStr> _dicMissionStrs = new Dictionary<int, MissionStr>();
    //튜토리얼 텍스트
    private Dictionary<int, TutorialStr> _dicTutorialStrs = new Dictionary<int, TutorialStr>();
    /// <summary>
    /// NEW 임무 텍스트
    /// </summary>
    private Dictionary<int, MissionNewStr> _dicMissionNewStrs = new Dictionary<int, MissionNewStr>();
    /// <summary>
    /// Post
    /// </summary>
    private Dictionary<int, PostStr> _dicPostStrs = new Dictionary<int, PostStr>();
    /// <summary>
    /// MemberShip
    /// </summary>
    private Dictionary<int, VipStr> _dicVipStrs = new Dictionary<int, VipStr>();

    /// <summary>
    /// Loading String
    /// </summary>
    private Dictionary<int, LoadingStr> _dicLoadingStrs = new Dictionary<int, LoadingStr>();

    //오퍼레이터 데이터
    private Dictionary<int, OperatorStr> _dicOperatorStr = new Dictionary<int, OperatorStr>();

    //농장 맵 데이터
    private Dictionary<int, FarmMapDataStr> _dicFarmMapDataStr = new Dictionary<int, FarmMapDataStr>();

    //농장 레벨 데이터
    private Dictionary<int, FarmGradeStr> _dicFarmGradeStr = new Dictionary<int, FarmGradeStr>();

    //pvp 레벨 텍스트
    private Dictionary<int, PvpGradeStr> _dicPvpGradeStr = new Dictionary<int, PvpGradeStr>();

    //pvp 보상 텍스트
    private Dictionary<int, PvpRewardStr> _dicPvpRewardStr = new Dictionary<int, PvpRewardStr>();

    //테마 이벤트
    private Dictionary<int, ThemeEventStr> _dicThemeEventStr = new Dictionary<int, ThemeEventStr>();
    
    //테마 텍스트
    private Dictionary<int, ThemeStr> _dicThemeStr = new Dictionary<int, ThemeStr>();
    //튜토리얼 텍스트
    private Dictionary<int, TutorialTextStr> _dicTutorialTextStr = new Dictionary<int, TutorialTextStr>();
    //통합상점 텍스트
    private Dictionary<int, TotalShopStr> _dicTotalShopStr = new Dictionary<int, TotalShopStr>();
}
