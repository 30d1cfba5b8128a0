/*
 * Loads localized text from '^'-separated text files in Resources and returns it by key for the
 * language column chosen by currentLangIdx. Load must run first. LoadUIText reads the header line
 * of the UI file into mLanguages, which both the lookups and the skill file's column check depend
 * on, and then applies the language saved in PlayerPrefs. SelectLanguage stores the choice in
 * PlayerPrefs and broadcasts OnLocalize through UIRoot so UI that listens for it can refresh. A
 * missing UI key returns the key itself, while a missing skill id returns null.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;
using System.Text;

/// <summary>
/// Localization Script - Handles localization
/// </summary>
public static class Localize 
{
    public const string KEY_LANGUAGE = "Language";
    public const string DEF_LANGUAGE = "Korean";
    public const string BROADCAST_METHOD = "OnLocalize";
    public const string FILE_NAME = "localization";

    private const string ROOT_PATH = "Language/";
    private const string UI_TEXT = "localize";
    private const string FARM = "Farm";
    private const string SKILL_NAME = "SkillName";
    /// <summary>
    /// Column order of the languages in the localize file, as currentLangIdx counts them.
    /// </summary>
    public enum Lang
    {
        Kr = 0,
        En,
        Ch,
    }
    public static int currentLangIdx;
    /// <summary>
    /// Language names from the UI file's header, in column order. currentLangIdx indexes both this
    /// array and each value array.
    /// </summary>
    static string[] mLanguages;
    static Dictionary<string, string[]> mDictionary = new Dictionary<string, string[]>();

    /// <summary>
    /// Maps a skill id to one S2 per language, with s1 holding the name and s2 the description.
    /// </summary>
    static Dictionary<int, S2[]> mSkillLocalize = new Dictionary<int, S2[]>();

    public static string[] keys	{ get{ return mLanguages; } }
	static public Dictionary<string, string[]> dictionary { get { return mDictionary; } }
	static public int languageCnt{ get{ return mLanguages.Length; } }

    public static string Format(string key, params object[] parameters)
    {
        // A missing key is formatted as the key string itself.
        return string.Format(Get(key), parameters);
    }

    public static string Get(string key)
    {
        string[] values = null;
        mDictionary.TryGetValue(key, out values);
        if (values == null)
            return key;

        // UI rows are stored with whatever column count they have, so a row shorter than
        // currentLangIdx + 1 throws IndexOutOfRangeException here.
        return values[currentLangIdx];
    }

    public static string GetSkillName(int uniqueID)
    {
        S2[] values = null;
        mSkillLocalize.TryGetValue(uniqueID, out values);
        if (values == null)
            return null;

        // Returns null for an unknown skill id, unlike Get, which falls back to the key.
        return values[currentLangIdx].s1;
    }

    public static string GetSkillDesc(int uniqueID)
    {
        S2[] values = null;
        mSkillLocalize.TryGetValue(uniqueID, out values);
        if (values == null)
            return null;

        return values[currentLangIdx].s2;
    }

    public static void Load()
    {
        // Order matters: LoadUIText sets mLanguages, and Processor needs it through languageCnt
        // when the skill file is read.
        LoadUIText();
        LoadSkillNameText();
    }

    private static bool isExistLanguage(string language)
    {
        for (int i = 0; i < mLanguages.Length; i++)
        {
            if (mLanguages[i].Equals(language))
                return true;
        }
        return false;
    }

    private static int getLanguageIdx(string language)
    {
        for (int i = 0; i < mLanguages.Length; i++)
        {
            if (mLanguages[i].Equals(language))
                return i;
        }
        return -1;
    }

    private static void setSettingFromPrefs()
    {
        // Falls back to Korean when nothing is saved. A saved name missing from the header selects
        // column 0.
        string curLang = PlayerPrefs.GetString(KEY_LANGUAGE, DEF_LANGUAGE);
        if (isExistLanguage(curLang))
        {
            currentLangIdx = getLanguageIdx(curLang);
        }
        else
        {
            PlayerPrefs.SetString(KEY_LANGUAGE, curLang);
            currentLangIdx = 0;
        }

        UIRoot.Broadcast(BROADCAST_METHOD);
    }

    private static void registerLanguageType(string line)
    {
        // For a header "Key^A^B", the first field is skipped and mLanguages becomes {A, B}.
        string[] listLang = line.Split(new char[] { '^' });
        mLanguages = new string[listLang.Length - 1];
        for (int i = 1; i < listLang.Length; i++)
            mLanguages[i - 1] = listLang[i];
    }

    public static bool SelectLanguage(string language)
    {
        // An unknown name throws instead of returning false, so the method returns only true.
        if (!isExistLanguage(language))
            throw new System.Exception(language + " is not exist");

        currentLangIdx = getLanguageIdx(language);
        PlayerPrefs.SetString(KEY_LANGUAGE, language);
        UIRoot.Broadcast(BROADCAST_METHOD);
        return true;
    }

    public static bool ReadFromExternal(string path, out string txt)
    {
        txt = null;

        // Returns false when the file is absent or raises FileNotFoundException on opening.
        // Otherwise it returns the whole file read as UTF-8.
        bool bSuccess = File.Exists(path);
        if (bSuccess == false)
            return false;

        try
        {
            StreamReader sr = new StreamReader(path, Encoding.UTF8);
            if (sr == null)
                return false;

            txt = sr.ReadToEnd();
            sr.Close();
            return true;
        }
        catch (FileNotFoundException)
        {
            return false;
        }
    }
    
	static string[] LoadFile(string fileName)
	{
		string path = ROOT_PATH + fileName;
		
		TextAsset txtAsset = Resources.Load(path) as TextAsset;
		if (txtAsset)
		{
			// Splitting on '\n' and trimming '\r' makes files with CRLF line endings give the same
			// lines as LF files.
			string[] temp = txtAsset.text.Split(new char[] { '\n' });
			for (int i = 0; i < temp.Length; i++) {
				temp [i] = temp [i].Trim (new char[] { '\r' });
			}
            // Drops the last piece when it is the empty one after a trailing newline.
            if (temp[temp.Length - 1].Length == 0)
                System.Array.Resize<string>(ref temp, temp.Length - 1);
			return temp;
		}

		return null;
	}

    static void Processor(string fileName, System.Action<string, string[]> onMake)
    {
        string[] temp = LoadFile(fileName);
        string[] arrLine = null;
        string[] arrStr = null;

        // Starts at 1 to skip the header row. Blank lines and rows with an empty key are ignored.
        for (int i = 1; i < temp.Length; i++)
        {
            if (string.IsNullOrEmpty(temp[i]))
                continue;

            arrLine = temp[i].Split(new char[] { '^' });

            if (string.IsNullOrEmpty(arrLine[0]))
                continue;

            // Value columns must be a multiple of the language count. With 2 languages, a skill
            // row needs 2 names plus 2 descriptions, so 4 columns after the key.
            if ((arrLine.Length - 1) % Localize.languageCnt != 0)
                throw new System.Exception(string.Format(fileName + " column count error on {0:0} line", i));

            arrStr = new string[arrLine.Length - 1];
            for (int j = 0; j < arrStr.Length; j++)
                arrStr[j] = arrLine[j + 1];

            onMake(arrLine[0], arrStr);
        }
    }

    private static void LoadSkillNameText()
    {
        int key = 0;
        S2[] values = null;

        mSkillLocalize.Clear();
        Processor(SKILL_NAME, (string strKey, string[] arrValue) =>
            {
                // A non-numeric key makes int.Parse throw, which stops the skill load.
                key = int.Parse(strKey);
                values = new S2[Localize.languageCnt];
                for (int i = 0; i < values.Length; i++)
                {
                    values[i] = new S2();
                    values[i].s1 = arrValue[i];
                    // Descriptions follow all the names. With 2 languages, language i takes its
                    // name from column i and its description from column i + 2.
                    values[i].s2 = arrValue[i + Localize.languageCnt];
                }

                try
                {
                    mSkillLocalize.Add(key, values);
                }
                catch (System.ArgumentException e)
                {
                    // A duplicate id keeps the first row and is only logged.
                    Debug.Log(string.Format("{0:S} is already added in SkillName dictionary! errMsg : {1:S}", strKey, e.Message));
                }
            }
        );
    }

    private static void LoadUIText()
    {
        string[] temp = LoadFile(UI_TEXT);
        string[] arrLine = null;
        string key = null;
        string[] values = null;

        mDictionary.Clear();
        for (int i = 0; i < temp.Length; i++)
        {
            if (i == 0)
            {
                // The first line defines the languages used by every later lookup and by the skill
                // file's column check.
                registerLanguageType(temp[i]);
                continue;
            }

            if (string.IsNullOrEmpty(temp[i]))
                continue;
            arrLine = temp[i].Split(new char[] { '^' });
            key = arrLine[0];
            values = new string[arrLine.Length - 1];

            if (string.IsNullOrEmpty(key))
                continue;

            for (int j = 0; j < values.Length; j++)
                values[j] = arrLine[j + 1];

            try
            {
                // A duplicate key keeps the first entry. The log reports the zero-based line
                // index.
                mDictionary.Add(key, values);
            }
            catch (System.ArgumentException e)
            {
                Debug.Log(string.Format("{0:S} is already added in UIText dictionary!({2:0} Line!!) errMsg : {1:S}", key, e.Message, i));
            }
        }

        // The language is resolved only after mLanguages is filled, and the broadcast lets open UI
        // pick up the loaded text.
        setSettingFromPrefs();
    }
}
