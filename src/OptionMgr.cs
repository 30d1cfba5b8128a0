/*
 * Keeps user settings in a singleton component on an object that survives scene loads, created on
 * first PTR access. Awake loads them from Option.json under persistentDataPath, and Save writes
 * them back as SimpleJSON string values. Both loading and defaults apply iTextureQuality as the
 * quality level.
 */
using UnityEngine;
using System;


public class OptionMgr : MonoBehaviour {

	public static OptionMgr mInst;
	public static OptionMgr PTR { get { if(mInst == null) Init(); return mInst; } }

	public Language eLanguage;

	public int iTextureQuality;

	// 기타옵션
    public bool _bActiveSound;
    public bool _bActivePushAlarm;
    public bool _bActiveVibration;
	public bool _bActiveSkillDirection;
    public float fBgmVolume;
    public float fEffVolume;

	public bool _bAutoBattle; 
	public int _iDailyDungeonGrade;

    public bool _isRejectAllAlarm;
    public bool _isStaminaAlarm;
    public bool _isSiegeCompleteAlarm;
    public bool _isRejectAlarmTime;
    public int _iRejectAlarmTime_Start;
    public int _iRejectAlarmTime_End;


    int _iVersion = 1;

    /// <summary>
    /// A saved file whose version differs from this is set aside in favour of defaults.
    /// </summary>
    private const int CURRENT_VERSION = 1;

    struct Key
    {
        public const string VER = "version";
        public const string LANGUAGE = "language";
        public const string BGM_VOLUME = "bgm_volume";
        public const string EFF_VOLUME = "eff_volume";
        public const string TEXTURE_QUALITY = "texture_quality";
        public const string SOUND = "sound";
        public const string PUSH_ALARM = "push_alarm";
        public const string VIBRATION = "vibration";
		public const string SKILL_DIRECTION = "skill_direction";
		public const string AUTO_BATTLE = "auto_battle";
		public const string DAILY_DUNGEON_GRADE = "daily_dungeon_grade";
    }

    /// <summary>
    /// AddComponent runs Awake at once, so the options are already loaded when mInst is assigned.
    /// </summary>
    public static void Init()
    {
        if (mInst != null)
            return;

        GameObject go = ObjectUtils.CreateEmptyObject ("OptionMgr");
		GameObject.DontDestroyOnLoad(go);

		mInst = go.AddComponent<OptionMgr>();
	}
	
	void Awake()
    {
		_LoadOptions();
	}

	void Destroy()
    {
	}
	
	/// <summary>
	/// Unsaved changes are lost. The next PTR access creates a new object that reads the file
	/// again.
	/// </summary>
	public void Clear()
    {
		mInst = null;
		GameObject.Destroy(gameObject);
	}

	/// <summary>
	/// Every value is stored as its ToString text. The file name must match the one _LoadOptions
	/// reads.
	/// </summary>
	public void Save()
    {
        SimpleJSON.JSONClass saveData = new SimpleJSON.JSONClass ();
		{
			saveData[Key.LANGUAGE] = eLanguage.ToString() ;

			saveData[Key.EFF_VOLUME] = fEffVolume.ToString() ;
			saveData[Key.BGM_VOLUME] = fBgmVolume.ToString() ;

			saveData[Key.VER] = _iVersion.ToString() ;
            saveData[Key.TEXTURE_QUALITY] = iTextureQuality.ToString();

			saveData[Key.SOUND] = _bActiveSound.ToString() ;
			saveData[Key.PUSH_ALARM] = _bActivePushAlarm.ToString() ;
			saveData[Key.VIBRATION] = _bActiveVibration.ToString() ;
			saveData[Key.SKILL_DIRECTION] =_bActiveSkillDirection.ToString();

			saveData[Key.AUTO_BATTLE] = _bAutoBattle.ToString();
			saveData[Key.DAILY_DUNGEON_GRADE] = _iDailyDungeonGrade.ToString();
		}

		string path = Application.persistentDataPath + "/Option.json";
        EpicEditorTools.DevTool.Write (path, saveData.ToString(), true);
	}

	void _LoadOptions()
    {
		string path = Application.persistentDataPath + "/Option.json";
		string data;
        bool bRead = EpicEditorTools.DevTool.Read (path, out data);
		if(bRead == false)
        {
			_SetDefault();
			return;
		}
        // The literal keys below must stay equal to the Key constants that Save writes.
        SimpleJSON.JSONNode jsonData = SimpleJSON.JSONNode.Parse (data);

        _iVersion = jsonData["version"].AsInt;
        // Defaults are applied in memory only; the file keeps its old contents until Save runs.
        if (_iVersion != CURRENT_VERSION)
        {
			_SetDefault();
			return;
		}

		string Key_Temp = (string)jsonData [Key.LANGUAGE];

        if (string.IsNullOrEmpty(Key_Temp))
        {
			_SetDefault();
			return;
		}

        // A name that isn't a Language member makes Enum.Parse throw ArgumentException, leaving
        // the fields after it unread.
        eLanguage = (Language)Enum.Parse(typeof(Language), Key_Temp);

        fBgmVolume = jsonData["bgm_volume"].AsFloat;
        fEffVolume = jsonData["eff_volume"].AsFloat;
        iTextureQuality = jsonData["texture_quality"].AsInt;

        _bActiveSound = jsonData["sound"].AsBool;
        _bActivePushAlarm = jsonData["push_alarm"].AsBool;
        _bActiveVibration = jsonData["vibration"].AsBool;
        _bActiveSkillDirection = jsonData["skill_direction"].AsBool;

		_bAutoBattle = jsonData["auto_battle"].AsBool;
		_iDailyDungeonGrade= jsonData["daily_dungeon_grade"].AsInt;

		QualitySettings.SetQualityLevel (iTextureQuality);
    }

    /// <summary>
    /// Used when the file is missing, from another version or without a language. It also applies
    /// quality level 3.
    /// </summary>
    void _SetDefault()
    {
        _iVersion = CURRENT_VERSION;
        eLanguage = Language.Chinese;
        fEffVolume = 1.0f;
        fBgmVolume = 1.0f;
        iTextureQuality = 3;
        _bActiveSound = true;
        _bActivePushAlarm = true;
        _bActiveVibration = true;
        _bActiveSkillDirection = true;

		_bAutoBattle = false;
		_iDailyDungeonGrade = 1;

        _isRejectAllAlarm = false;
        _isStaminaAlarm = false;
        _isSiegeCompleteAlarm = false;
        _isRejectAlarmTime = false;

		QualitySettings.SetQualityLevel ( iTextureQuality );
    }
}
