/*
 * Holds the game's shared constants: item and table ids, level and enchant caps, stamina and
 * deck-type numbers, localization keys, sprite names and grade colors, plus enums for classes,
 * grades and special stages. A few static helpers turn a raw grade int into a color, a hex color
 * code, a localized grade name or a PvP rank sprite name. Each helper switches on that int and has
 * its own result for numbers it does not list. The helpers read only the private colors and fixed
 * strings, so they can be called from anywhere in any order.
 */
using UnityEngine;

public class Const
{
    public const int ITEM_CATEGORY_INDEX_MATERIAL = 98;
    public const int ITEM_CATEGORY_INDEX_PIECE = 99;
    public const int ITEM_CATEGORY_INDEX_CONSUMABLE = 100;

    public const string LISTITEM_PATH = "Prefab/UI/ListItem/";

    public const int POTION_ITEM_ID = 900000;
    

    public const int MERC_ENCHANT_MAX_LV   = 5;
    public const int MERC_MAX_GRADE        = 5;
    public const int ITEM_ENCHANT_MAX_LV   = 5;
    public const int TRANSFORMER_MAX_ENCHANT = 5;
    public const int TRANSFORMER_MAX_GRADE = 5;
    /// <summary>
    /// Being static readonly rather than const, this value is read at run time and cannot be used
    /// as a switch case label or an attribute argument.
    /// </summary>
    public static readonly int WORLDBOSS_DIGINI_TABLE_ID = 2000;
    public const int ID_EPICBALL = 14;

    public const int ITEM_TABLE_ID_GOLD = 66;
    public const int ITEM_TABLE_ID_RUBY = 67;
    public const int ITEM_TABLE_ID_SUPER_MAHON = 76;
    public const int ITEM_TABLE_ID_STAMINA = 99;

    public const int STAMINA_MAX = 5;
    public const int PVP_STAMINA_MAX = 5;

    public const int ITEM_TOKKEN = 70;
    public const int PVP_TOKKEN = 68;
    public const int WORLDBOSS_TOKEN = 69;
	public const int FAST_AUTO_TIKET = 75;
    public const int FAST_AUTO_CLEAR_COUNT_MAX = 5;
	public const int SOULGEM_TABLEID = 15;

	public const int ITEMPIECE_TABLEID = 71;

	/// <summary>
	/// Table ids of the star stones by grade, following Grade N = 60 + N, so Grade3 is 63; the
	/// struct only groups the constants and is never meant to be instanced.
	/// </summary>
	public struct StarStone
	{
		public const int Grade1 = 61;
		public const int Grade2 = 62;
		public const int Grade3 = 63;
		public const int Grade4 = 64;
		public const int Grade5 = 65;
	}
	

    public const int TUTORIAL_STAGE_ID = 2222;

    public const int TABLEID_50011 = 50011;	// a monster used only for motion
	
	public static readonly int FARM_ATK_CNT = 5;
	public static readonly int FARM_DEF_CNT = 5;

    /// <summary>
    /// The number in each constant's name runs opposite to the number in its key: constant N holds
    /// the key for grade 16 - N, so FARM_GRADE_15 gives "farm_grade1_name" and FARM_GRADE_1 gives
    /// "farm_grade15_name".
    /// </summary>
    public static readonly string FARM_GRADE_15 = "farm_grade1_name";
    public static readonly string FARM_GRADE_14 = "farm_grade2_name";
    public static readonly string FARM_GRADE_13 = "farm_grade3_name";
    public static readonly string FARM_GRADE_12 = "farm_grade4_name";
    public static readonly string FARM_GRADE_11 = "farm_grade5_name";
    public static readonly string FARM_GRADE_10 = "farm_grade6_name";

    public static readonly string FARM_GRADE_9 = "farm_grade7_name";
    public static readonly string FARM_GRADE_8 = "farm_grade8_name";
    public static readonly string FARM_GRADE_7 = "farm_grade9_name";
    public static readonly string FARM_GRADE_6 = "farm_grade10_name";
    public static readonly string FARM_GRADE_5 = "farm_grade11_name";
    public static readonly string FARM_GRADE_4 = "farm_grade12_name";

    public static readonly string FARM_GRADE_3 = "farm_grade13_name";
    public static readonly string FARM_GRADE_2 = "farm_grade14_name";
    public static readonly string FARM_GRADE_1 = "farm_grade15_name";

    public static readonly string GOLD_STRING = "골드";
    public static readonly string CASH_STRING = "루비";
    public static readonly string STAMINA_STRING = "스테미너";

    public static readonly string GOLD_SPRITE_NAME = "PbMainUI-i_coin";
    public static readonly string RUBY_SPRITE_NAME = "PbNCommonUI-icon_cash";
    public static readonly string EXP_SPRITE_NAME = "PbStageUI-i_exp";
    public static readonly string STAMINA_SPRITE_NAME = "PbMerc-InGameIcon";

    public static readonly string SPRITE_COON = "PbHeroIcon-i_hero_coon";
    public static readonly string SPRITE_NOO = "PbHeroIcon-i_hero_noo";

    /// <summary>
    /// Grade colors returned by GetGradeColor; each has a hex twin in GetGradeColorCode, e.g. green
    /// 27, 201, 30 is 1B C9 1E, so keep both places in step when changing one.
    /// </summary>
    private static readonly Color32 white = new Color32(234, 228, 228, 255);
    private static readonly Color32 green = new Color32(27, 201, 30, 255);
    private static readonly Color32 blue = new Color32(0, 119, 251, 255);
    private static readonly Color32 purple = new Color32(172, 36, 255, 255);
    private static readonly Color32 orange = new Color32(227, 134, 25, 255);

    /// <summary>
    /// Written as hex bytes with full alpha, unlike the decimal grade colors above.
    /// </summary>
    public static readonly Color32 COLOR_ENOUGH = new Color32(0x73, 0xe3, 0xa7, 255);
    public static readonly Color32 COLOR_NOT_ENOUGH = new Color32(0xdd, 0x6b, 0x6b, 255);

    /// <summary>
    /// The two directions differ only in the sign of z, -1 for left and 1 for right.
    /// </summary>
    public static Vector3 STAGE_LEFT = new Vector3(0f, 0f, -1f);
    public static Vector3 STAGE_RIGHT = new Vector3(0f, 0f, 1f);

	public static long InvalidID = 0;

    public const int RELEASE_PVP_LIMIT_LEVEL = 10;
    public const int RELEASE_FARM_LIMIT_LEVEL = 14;

    public const int MAX_PLAY_POINT = 1000;

    public const int InvalidSkillID = -1;
    public const int SuppoterSlotLockedServerId = -99999;

	public const int DRAW_MERCENARY_CONTENTS_TYPE_ITEM = 1;
	public const int DRAW_MERCENARY_CONTENTS_TYPE_MERCENARY = 2;

	public const int SUMMON_SHOP_BUY_TYPE_ITEM = 0;
	public const int SUMMON_SHOP_BUY_TYPE_MERCENARY = 1;
	
	
	/// <summary>
	/// NONE is 0, so a default-initialized value reads as no class; the real classes follow as 1, 2
	/// and 3.
	/// </summary>
	public enum eMERCENARY_CLASS_INDEX
    {
        NONE = 0,
        OFFENSE,
        DEFENSE,
        SUPPORT,
    }

    /// <summary>
    /// The names Tooltip.GetMonsterCategory writes; each value is the table class (iclass_main: 1-2
    /// offense, 3-4 defense, 5-6 support, physical then magical) whose text it shows under that
    /// name: DEFENSE shows the physical offense text and SUPPORT the physical defense text.
    /// </summary>
    public enum eSUB_INDEX
    {
        DEFENSE = 1,
        MAGIC_OFFENSE,
        SUPPORT,
        MAGIC_DEFENSE,
        PHYSICAL_SUPPORT,
        MAGIC_SUPPORT,
    }

    /// <summary>
    /// Values 1 to 5 line up with the grade ints the helpers below switch on, so (int)RARE = 3
    /// yields blue and the "txt_grade_rare" text.
    /// </summary>
    public enum eGRADE_NAME
    {
        NORMAL = 1,
        MAGIC,
        RARE,
        UNIQUE,
        LEGEND,
    }

	/// <summary>
	/// Deck kinds as plain ints 1 to 5, one per game mode named.
	/// </summary>
	public const int TEAM_DECK_STAGE = 1;
	public const int TEAM_DECK_PVP = 2;
	public const int TEAM_DECK_WORLD_USER_BOSS = 3;
	public const int TEAM_DECK_FARM = 4;
    public const int TEAM_DECK_INFINITY = 5;

    /// <summary>
    /// Any grade outside 1 to 5, including 0 and negatives, falls back to white.
    /// </summary>
    public static Color32 GetGradeColor(int grade)
    {
        switch (grade)
        {
            case 1: return white;
            case 2: return green;
            case 3: return blue;
            case 4: return purple;
            case 5: return orange;
            default: return white;
        }
    }

    /// <summary>
    /// Returns six hex digits with no leading '#'; string.Format with no arguments just returns the
    /// literal. For grades outside 1 to 5 the result is null, not white as in GetGradeColor.
    /// </summary>
    public static string GetGradeColorCode(int grade)
    {
        string ColorCode = null;

        switch (grade)
        {
            case 1: ColorCode = string.Format("EAE4E4"); break;
            case 2: ColorCode = string.Format("1BC91E"); break;
            case 3: ColorCode = string.Format("0077FB"); break;
            case 4: ColorCode = string.Format("AC24FF"); break;
            case 5: ColorCode = string.Format("E38619"); break;
        }

        return ColorCode;
    }

    /// <summary>
    /// The mapping runs backwards: grade 7 gives "i_pvp_rank_01" and grade 1 gives "i_pvp_rank_07",
    /// so grade 6 gives "_02"; any other grade gives an empty string.
    /// </summary>
    public static string GetPvpGradeSpriteName(int grade)
    {
        string SpriteName = string.Empty;

        switch (grade)
        {
            case 7: SpriteName = "i_pvp_rank_01"; break;
            case 6: SpriteName = "i_pvp_rank_02"; break;
            case 5: SpriteName = "i_pvp_rank_03"; break;
            case 4: SpriteName = "i_pvp_rank_04"; break;
            case 3: SpriteName = "i_pvp_rank_05"; break;
            case 2: SpriteName = "i_pvp_rank_06"; break;
            case 1: SpriteName = "i_pvp_rank_07"; break;
        }

        return SpriteName;
    }
    public enum eENEMY_CLASS_INDEX
    {
        NONE = 0,
        WARRIOR,
        WIZARD,
        ARCHER,
    }

    public enum eHERO_CLASS_INDEX
    {
        NONE = 0,
        COON,
        XIANA,
        NOO,
    }

    public enum eUSE_CHARACTER
    {
        HERO = 1,
        MERCENARY,
    }

    /// <summary>
    /// Numeric order does not follow tier: for EXP and GOLD the middle id is above the high one,
    /// while the other dungeons count down from low to high, so a tier cannot be read from which id
    /// is larger.
    /// </summary>
    public enum eSPECIAL_STAGE_ID
    {
        EXP_DUNGEON_LOW = 1011,
        EXP_DUNGEON_MIDDLE = 1013,
        EXP_DUNGEON_HIGH = 1012,

        GOLD_DUNGEON_LOW = 1001,
        GOLD_DUNGEON_MIDDLE = 1003,
        GOLD_DUNGEON_HIGH = 1002,

        ENCHANT_DUNGEON_LOW = 1023,
        ENCHANT_DUNGEON_MIDDLE = 1022,
        ENCHANT_DUNGEON_HIGH = 1021,

        STARSTONE_DUNGEON_LOW = 1033,
        STARSTONE_DUNGEON_MIDDLE = 1032,
        STARSTONE_DUNGEON_HIGH = 1031,

        SIBELON_DUNGEON_LOW = 1043,
        SIBELON_DUNGEON_MIDDLE = 1042,
        SIBELON_DUNGEON_HIGH = 1041,

        WORLD_BOSS_ID = 1000,
    }
    /// <summary>
    /// Only grades 1 to 5 reach Localize; any other grade returns an empty string without a lookup.
    /// </summary>
    public static string GetGradeName(int grade)
    {
        string GradeName = string.Empty;
        switch (grade)
        {
            case 1:
                GradeName = Localize.Get("txt_grade_normal");
                break;
            case 2:
                GradeName = Localize.Get("txt_grade_magic");
                break;
            case 3:
                GradeName = Localize.Get("txt_grade_rare");
                break;
            case 4:
                GradeName = Localize.Get("txt_grade_unique");
                break;
            case 5:
                GradeName = Localize.Get("txt_grade_legend");
                break;
        }

        return GradeName;
    }
    /// <summary>
    /// Each grade's enchant cap is 4 + grade, from 5 at grade 1 to 9 at grade 5; the grade 1 value
    /// equals ITEM_ENCHANT_MAX_LV.
    /// </summary>
    public const int GRADE_1_ITEM_ENCHANT_MAX = 5;
    public const int GRADE_2_ITEM_ENCHANT_MAX = 6;
    public const int GRADE_3_ITEM_ENCHANT_MAX = 7;
    public const int GRADE_4_ITEM_ENCHANT_MAX = 8;
    public const int GRADE_5_ITEM_ENCHANT_MAX = 9;
    public const int WORLDBOSS_ENTRANCE_TIME_OPEN = 9;
    public const int WORLDBOSS_ENTRANCE_TIME_CLOSE = 23;

    public const int RIVIAL_NEED_RUBY_AMOUNT = 10;
    public const int CHANGE_NICKNAME_NEED_RUBY_AMOUNT = 300;
    public const int TRANSFORM_DURATION_TIME = 10;
}
