/// <summary>
/// Declares the game's shared vocabulary of integer codes: enums for actors, combat, items,
/// currencies, UI screens and states, two structs of string constants, and one parameterless void
/// delegate. Nothing here holds state or runs logic; each member's meaning travels as the integer
/// it carries, so callers that store, send or cast these values depend on the exact numbers.
/// Several enums give one concept matching numbers, such as 1 for an item and 2 for a mercenary, or
/// 66 for gold, while others reuse a name with a different number, so an int cast between two enums
/// is right only where their numbers line up. Members without an explicit value take the previous
/// value plus one, so inserting or reordering such a member renumbers everything after it.
/// </summary>
public enum ActionDetail
{
    DETAIL_HP_DOWN,
    DETAIL_HP_UP,
    DETAIL_DSKILL,
}

public enum ActionMoveRule
{
    MOVERULE_TARGET,
    MOVERULE_DISTARGET,
}

public enum ActionStep
{
    STEP_NONE,
    STEP_FIRST,
    STEP_SECOND,
    STEP_REPEAT,
}

public enum ActorType
{
    NONE,
    HERO,
    MERCENARY,
    TRANSFORMER,
    MON,
}

public enum AniSetExSound
{
    TYPE_ANI_START,
    TYPE_ANI_LOOP,
    TYPE_ANI_END,
}

public enum AtkSkillType
{
    PHYSICS,
    MAGIC,
}

public enum AttackAction
{
    ACTION_ATK,
    ACTION_ASKILL,
    ACTION_BSKILL,
    ACTION_DSKILL,
    ACTION_HSKILL,
    ACTION_MSKILL,
}

public enum AttackTarget
{
    ATTACK_NONE,
    ATTACK_NEAR,
    ATTACK_DISTANT,
    ATTACK_HPMIN,
    ATTACK_HPMAX,
    ATTACK_BOSS,
    ATTACK_ATKME,
    ATTACK_ATKPC,
    ATTACK_PCATK,
}

public enum AttackTargetDetail
{
    TARGET_NONE,
    TARGET_BOSS,
    TARGET_HERO_HP_DOWN,
    TARGET_ME_HP_DOWN,
}

public enum BandiFace
{
    NORMAL,
    JOKE,
    THINK,
    WINK,
}

public enum BandiTooltipType
{
    TYPE_MISSION,
    TYPE_POST,
    TYPE_FRIEND,
    TYPE_INVENTORY,
    TYPE_MERCENARY,
    TYPE_COUPON,
    TYPE_WHISPER_CHAT,
}

public enum BossStageCameraAni
{
    CAMERA_ANI_SHAKE_SS,
    CAMERA_ANI_SHAKE_S,
    CAMERA_ANI_SHAKE_M,
    CAMERA_ANI_SHAKE_L,
}

public enum CColType
{
    CCT_PATTERNCOLLIDERTRIGGER,
    CCT_DEATHTRIGGER,
}

public enum COLLIDERTYPE
{
    COLL_PLAYERBODY,
    COLL_MERCENARYBODY,
    COLL_ENEMYBODY,
    COLL_PLAYERPROJECTILE,
    COLL_PLAYER_MULTIHITROJECTILE,
    COLL_PETPROJECTILE,
    COLL_ENEMYPROJECTILE,
}

public enum CTriggerType
{
    ENTER,
    STAY,
    EXIT,
    /// <summary>
    /// CTT_ENTER is an alias, so it and ENTER are both 0; comparisons cannot tell them apart, and
    /// ToString on 0 may return either name.
    /// </summary>
    CTT_ENTER = ENTER,
}

public enum CameraAniType
{
    CAMERA_SHACK_SS,
    CAMERA_SHACK_S,
    CAMERA_SHACK_M,
    CAMERA_SHACK_L,
}

public enum CameraShakeType
{
}

public enum CheckAddItemType
{
    /// <summary>
    /// PVP is 3 here, 1 in TeamType and 2 in eTEAM_TYPE, so these PVP members do not carry over
    /// into each other by cast.
    /// </summary>
    PVP = 3,
}

public enum DbgCat
{
    OPERATOR,
}

public enum DbgWorker
{
    ALL,
}

public enum DotType
{
    DOT_TYPE_DAMAGE,
    DOT_TYPE_FIRE,
    DOT_TYPE_POISON,
    DOT_TYPE_HEAL,
}

public enum EPRINT_FLAG
{
    BRADARIA,
}

public enum E_ItemKind
{
    /// <summary>
    /// Shares 1 and 2 with ItemWearable's HERO and MERCENARY, and 66 and 67 with eITEM's GOLD and
    /// RUBY.
    /// </summary>
    EQUIP_HERO = 1,
    EQUIP_MERC = 2,
    ITEM_GOLD = 66,
    ITEM_RUBY = 67,
    CHARACTER_MATERIAL = 98,
    ITEM_BOX = 99,
    BATTLE_SHOE = 100,
}

public enum E_TreasureType
{
    /// <summary>
    /// Numbered like TreasureBoxType, with gold or coin 1, ruby 2 and item 3, so an int cast
    /// between the two maps each kind to its counterpart.
    /// </summary>
    POINT_GOLD = 1,
    POINT_RUBY = 2,
    POINT_ITEM = 3,
}

public enum EnemySerch
{
    NONE,
    ENEMY_METER,
    ENEMY_STEP,
}

public enum EnemyTargeting
{
    ALWAYS,
    NONAGGRO,
    TARGETING_DAMEGE,
}

public enum EquipGrade
{
}

public enum GRADE
{
    /// <summary>
    /// Numbering starts at 1, so B_GRADE to SSS_GRADE are 1 to 5 and the default value 0 has no
    /// name.
    /// </summary>
    B_GRADE = 1,
    A_GRADE,
    S_GRADE,
    SS_GRADE,
    SSS_GRADE,
}

public enum GameMode
{
    NONE,
    OUT_GAME,
    STAGE,
    PVP,
    WORLDBOSS,
    INFINITY_D,
    FARM,
    BATTLE_TUTORIAL,
}

public enum GroundTarget
{
    UP,
    DOWN,
    LEFT,
    RIGHT,
}

// The item table's use class, as InvenView.ReleaseItem and InfoMgr's growth rows read it: Noo wears class 3, Coon class 1.
public enum HeroClass
{
    CLASS_NONE,
    /// <summary>
    /// Casting HeroType.Noo, which is 1, to HeroClass yields CLASS_COON, so this enum and HeroType
    /// do not convert into each other by cast.
    /// </summary>
    CLASS_NOO = 3,
    CLASS_COON = 1,
    CLASS_XIANA = 2,
}

public enum HeroType
{
    /// <summary>
    /// Same numbers as eHERO_TABLE_ID, with Noo 1 and Coon 2, unlike HeroClass.
    /// </summary>
    Noo = 1,
    Coon = 2,
    Xiana = 3,
}

public enum ITEM_ENCHANT
{
    /// <summary>
    /// Starts at 2, so THIRD_ENCHANT to SIXTH_ENCHANT are 3 to 6 and each value equals the ordinal
    /// its name spells.
    /// </summary>
    SECOND_ENCHANT = 2,
    THIRD_ENCHANT,
    FOURTH_ENCHANT,
    FIFTH_ENCHANT,
    SIXTH_ENCHANT,
}

public enum InvenType
{
    INVEN_TYPE_STADIUM = 1,
}

public enum ItemCategory
{
    NONE = 0,
    ARMOR = 1,
    HELM = 2,
    SWORD = 3,
    SHIELD = 4,
    /// <summary>
    /// WING, ACCESSORY, JEWEL1 and JEWEL2 take 5 to 8 implicitly, which meets BOW's explicit 9
    /// without a gap or clash; ARMOR to SHIELD match ItemParts' numbers.
    /// </summary>
    WING,
    ACCESSORY,
    JEWEL1,
    JEWEL2,
    BOW = 9,
    STICK = 10,
    BOOTS = 11,
    MATERIAL = 98,
    PIECE = 99,
    ETC = 100,
}

public enum ItemDivision
{
    eArmor = 1,
    eWeapon = 3,
    /// <summary>
    /// After eWeapon's 3 the mercenary divisions run 4 to 8, from eMercSub to eMercFruit; 2 has no
    /// name.
    /// </summary>
    eMercSub,
    eMercNote,
    eMercBook,
    eMercTablet,
    eMercFruit,
}

public enum ItemEvolveWeight
{
    None,
    /// <summary>
    /// Each member's value equals the count its name spells, from None 0 to Five 5.
    /// </summary>
    One,
    Two,
    Three,
    Four,
    Five,
}

public enum ItemParts
{
    NONE,
    ARMOR,
    HELMET,
    WEAPON,
    SHIELD,
}

public enum ItemQuality
{
    /// <summary>
    /// Starts at 1, so WHITE to ORANGE are 1 to 5 and default 0 has no name.
    /// </summary>
    WHITE = 1,
    GREEN,
    BLUE,
    PURPLE,
    ORANGE,
}

public enum ItemRewardTblId
{
    PVP_EXCHANGE_COUPON_ID = 68,
}

public enum ItemWearable
{
    HERO = 1,
    MERCENARY = 2,
}

public enum LAYER
{
    MON,
    P_MON,
}

public enum Language
{
    Korean,
    English,
    Chinese,
}

public enum LayerType
{
    Default = 0,
    /// <summary>
    /// Actor is 8 and each member after it counts up by one, so Monster is 9 and BOSSCHANGE is 21.
    /// </summary>
    Actor = 8,
    Monster,
    BgEffect,
    SkillColor,
    SkillDirection,
    SkillFxFront,
    ATKCOLLIDER,
    H_ATKCOLLIDER,
    H_OTHER_ATKCOLLIDER,
    M_ATKCOLLIDER,
    M_OTHER_ATKCOLLIDER,
    TARGET_COLLIDER,
    OBSTACLE_EFFECT_COLLIDER,
    BOSSCHANGE,
}

public enum MercenaryIndex
{
    /// <summary>
    /// NONE is -1 and the two slots are 0 and 1, so default(MercenaryIndex) is FIRST, not NONE.
    /// </summary>
    NONE = -1,
    FIRST = 0,
    SECOND = 1,
}

public enum MercenaryItemCategory
{
    Armor = 1,
    Helm = 2,
    Weapon = 3,
    /// <summary>
    /// Boots jumps to 11, the same number as ItemCategory.BOOTS; Armor, Helm and Weapon match
    /// ItemCategory's 1 to 3.
    /// </summary>
    Boots = 11,
}

public enum MissionStateType
{
    Impossible,
    prograss,
    Complete,
    Cleared,
    GoToMission,
    /// <summary>
    /// Reward is an alias of Complete, so both are 2 and a switch cannot have a separate case for
    /// each.
    /// </summary>
    Reward = Complete,
}

public enum MissionType
{
    DIS,
    DAI,
    WEK,
    MON,
    REP,
    EVNT,
}

public enum MonType
{
    NONE,
    MON,
    BOSS,
    RANDOM_MON,
    SUMMONS_MON,
}

public enum MoneyType
{
    GOLD,
    CASH,
    MAHON,
}

public enum MsgLevel
{
    TRACE,
}

public enum NetVersions
{
    UNKNOWN,
    NET10_CS10_VS2002,
    NET11_CS11_VS2003,
    NET20_CS20_VS2005,
    NET35_CS30_VS2008,
    NET40_CS40_VS2010,
    NET45_CS50_VS2012,
}

public enum ParticleSpaceType
{
    WORLD,
    LOCAL,
    TARGET_WORLD,
    TARGET_LOCAL,
}

public enum PartsNew
{
    /// <summary>
    /// Matches ItemParts number for number, from Invalid 0 to Shield 4.
    /// </summary>
    Invalid = 0,
    Armor = 1,
    Helem = 2,
    Weapone = 3,
    Shield = 4,
}

public enum PathPosition
{
    NONE,
    POS_FRONT,
    POS_SAME,
    POS_BACK,
}

public enum Pathfinding
{
    NONE,
    PATH_NONE,
    PATH_HRCOPY,
    PATH_MONDIS,
    PATH_ESP,
    PATH_BREAKTH,
}

/// <summary>The potions' item ids, big to small as the callers read them (CheatViewForDev's grants,
/// HeroManageMyPotionListPopup's and ExpPotionPopup's counts).</summary>
public enum PotionType
{
    NONE = 0,
    /// <summary>
    /// Each Exp potion sits three above its plain counterpart: Max 1 and ExpMax 4, Medium 2 and
    /// ExpMedium 5, Small 3 and ExpSmall 6.
    /// </summary>
    Max = 1,
    Medium = 2,
    Small = 3,
    ExpMax = 4,
    ExpMedium = 5,
    ExpSmall = 6,
}

public enum PropertyType
{
    PROPERTY_NONE,
    PROPERTY_INT,
    PROPERTY_DEF,
    PROPERTY_CRI_DMG,
}

public enum PvPType
{
    BEST,
}

public enum PvpActorType
{
    NONE,
    /// <summary>
    /// MY_ members are 1 to 4 and each OTHER_ member is its MY_ counterpart plus 4, such as MY_HERO
    /// 1 and OTHER_HERO 5.
    /// </summary>
    MY_HERO,
    MY_MERCENARY1,
    MY_MERCENARY2,
    MY_TRANSFORMER,
    OTHER_HERO,
    OTHER_MERCENARY1,
    OTHER_MERCENARY2,
    OTHER_TRANSFORMER,
}

public enum PvpRankType
{
    RANK_7 = 7,
}

public enum PvpResult
{
    /// <summary>
    /// Declared out of numeric order: LOSE is 0, WIN 1, TIME_OVER 2 and NONE -1, so
    /// default(PvpResult) is LOSE, not NONE.
    /// </summary>
    NONE = -1,
    WIN = 1,
    LOSE = 0,
    TIME_OVER = 2,
}

public enum PvpSquadType
{
    NONE,
    ATTACK,
    DEFENSE,
    BALANCE,
}

public enum PvpTeam
{
    My_Team,
    Enemy_Team,
}

public enum RespawnType
{
    NONE,
    TIME,
    MONCOUNT,
    HEROMOVE,
    HEROHP,
    MERCENARYHP,
    TARGETMOVE,
    TARGETHP,
    TARGETREMOVE,
    TARGETAPPEAR,
    TARGETDIEAPPEAR,
    BOSSMONAPPEAR,
    TANSFORMERAPPEAR,
}

public enum SelectedMerc
{
    NONE,
}

public enum SkillButtonType
{
    Invalid,
    Attack,
    SkillMain,
    /// <summary>
    /// Skill1 to Skill5 are 3 to 7, so each SkillN holds N plus 2, and Transformer follows at 8.
    /// </summary>
    Skill1,
    Skill2,
    Skill3,
    Skill4,
    Skill5,
    Transformer,
}

public enum SkillCameraInOut
{
    SKILL_CAMERA_NONE,
    SKILL_CAMERA_IN,
    SKILL_CAMERA_OUT,
    SKILL_CAMERA_IN_OUT,
    SKILL_CAMERA_OUT_IN,
}

public enum SkillTarget
{
    USER,
    TARGET,
    ALL,
}

public enum SkillType
{
    /// <summary>
    /// MAX is 5, one past the five members from CHANGE to SELECT_ULTIMATE, NONE follows at 6, and
    /// the skill kinds continue from ARROWRAIN 7 to TRSHOT 36.
    /// </summary>
    CHANGE = 0,
    GENERED_SKILL,
    GENERED_ULTIMATE,
    SELECT_SKILL,
    SELECT_ULTIMATE,
    MAX,
    NONE,
    ARROWRAIN,
    ASHOT,
    BHIT,
    BUFF,
    CHAR_GING,
    CHAR_GING_SHOT,
    DASH,
    DEBUFF,
    DEEP_IMPACT,
    DOT,
    DRIVE,
    FINAL_DESTINATION,
    GRAVITY,
    GROUND_TARGET,
    GTSHOT,
    GUARD,
    HEAL,
    LHIT,
    LIFT_MOVE,
    MSHOT,
    PASHOT,
    RHIT,
    ROLL,
    SHIELD,
    SHOT,
    SPE,
    SUMMONS,
    TARGET_TRANSFORM,
    TELEPORT,
    TRSHOT,
}

public enum SoundType
{
    BGM,
    EFFECT,
}

public enum StageUseState
{
    Disable,
    Open,
    Used,
}

public enum TeamType
{
    NORMAL_DEFAULT_0 = 0,
    PVP = 1,
}

public enum eCASH_ACTION_TYPE
{
    /// <summary>
    /// Uses 1 for item and 2 for mercenary, the same pair as eCONTENTS_TYPE, eGACHA_TYPE,
    /// eItemType, eShopItemType and the first two members of eITEM_TYPE.
    /// </summary>
    ACTION_TYPE_ITEM = 1,
    ACTION_TYPE_MERCENARY = 2,
}

public enum eCONTENTS_TYPE
{
    ITEM = 1,
    MERCENARY = 2,
}

public enum eCashItemIndex
{
    /// <summary>
    /// 66 is also E_ItemKind.ITEM_GOLD and eITEM.GOLD.
    /// </summary>
    Gold = 66,
}

public enum eDRAW_TYPE
{
    DT_Merc_Once_Hammer_Cash = 1,
    DT_Merc_Ten_Hammer_Cash,
    DT_Merc_Once_VipHammer_Cash,
}

public enum eGACHA_TYPE
{
    GACHA_ITEM = 1,
    GACHA_MERCENARY = 2,
}

public enum eGradeType
{
    SP,
}

public enum eHERO_TABLE_ID
{
    NOO = 1,
    COON = 2,
}

public enum eITEM
{
    /// <summary>
    /// Values are explicit, so WORLDBOSS at 69 following EXP at 73 changes neither number.
    /// </summary>
    GOLD = 66,
    RUBY = 67,
    EXP = 73,
    WORLDBOSS = 69,
}

public enum eITEMINFO_GRADE
{
    ItemInfo_Grade_D = 1,
    ItemInfo_Grade_C,
    ItemInfo_Grade_B,
    ItemInfo_Grade_A,
    ItemInfo_Grade_S,
}

/// <summary>
/// Item categories (iinfo_category) that ItemCombinePopup keeps out of the combine materials: the
/// stones are materials (98) and the consumables are 100, as ItemCategory numbers them.
/// </summary>
public enum eITEM_INFO_TYPE
{
    ItemInfo_Manual_Enchant = 98,
    ItemInfo_CantTouch = 100,
    /// <summary>
    /// Three names here equal 98, so a comparison with any of them matches all three, and ToString
    /// on 98 may return any of the names.
    /// </summary>
    ItemInfo_JangShin_Altar_Stone = 98,
    ItemInfo_Refine = 98,
}

public enum eITEM_TYPE
{
    ITEM_TYPE_Item = 1,
    ITEM_TYPE_Mercenary = 2,
    /// <summary>
    /// Epic_Equipment_Token's 70 and MAHON_GOLD_DOT_10's 72 are also the numbers of
    /// eSpecialItemKind's SK_SiegeItem and SK_SoulStone.
    /// </summary>
    Epic_Equipment_Token = 70,
    MAHON_GOLD_DOT_10 = 72,
}

public enum eItemType
{
    ITEM = 1,
    MERCENARY = 2,
}

public enum eMERCENARY_RESULT
{
    MERCENARY_OPEN,
    MERCENARY_STOCKING,
}

public enum eMercClass
{
    ATTACK = 1,
    MAGIC,
    DFENCE,
    SUPPORT,
    DEBUFF,
    HEAL,
}

public enum eMercGetWay
{
    PURCHASE,
}

public enum ePLAYER_TUTORIAL_KIND
{
    PLAYER_KIND_MERCENARY,
}

public enum eRESULT
{
    R_OK,
}

public enum eResult
{
    DRAW_RESULT_ITEM,
    DRAW_RESULT_MERCENARY,
    DRAW_RESULT_ITEM_ON,
    DRAW_RESULT_ITEM_OFF,
}

public enum eSLOT_FLAG
{
    NOT_EQUIP,
    /// <summary>
    /// Only 0 and 3 are named; 1 and 2 have no member.
    /// </summary>
    BATTLE = 3,
}

public enum eSP_STAGE
{
    Worldboss = 9001,
}

public enum eServerReceiveType
{
    INFORMATION_REQUEST_MERCENARY_GACHA_SINGLE,
    INFORMATION_REQUEST_MERCENARY_GACHA_TEN,
    INFORMATION_REQUEST_MERCENARY_GACHA_VIP,
    INFORMATION_REQUEST_MERCENARY_REGEN_TUTORIAL,
}

public enum eShopItemType
{
    Item = 1,
    Mercenary = 2,
}

public enum eSpecialDungeonType
{
    XP,
    HARDXP,
}

public enum eSpecialItemKind
{
    SK_SiegeItem = 70,
    SK_EquipmentPiece = 71,
    /// <summary>
    /// SK_SoulStone has no explicit value and follows 71, so it is 72.
    /// </summary>
    SK_SoulStone,
}

public enum eTEAM_TYPE
{
    PVP = 2,
}

public enum eValueFlag
{
    EXIST = 1,
}

public enum StateType
{
    NONE = 0,

    /// <summary>
    /// Every member is explicit and the values run 1 to 29 without gaps, so each fits an array of
    /// MAX_ entries.
    /// </summary>
    IDLE = 1,

    WALK = 2,

    RUN = 3,

    ATTACK = 4,

    DAMAGE = 5,

    DEATH = 6,

    KnockBack = 7,

    DOWN = 8,

    BlowUp = 9,

    BlowDrop = 10,

    BlowDown = 11,

    STANDUP = 12,

    STUN = 13,

    Revive = 14,

    VICTORY = 15,

    DEFEAT = 16,

    EVADE = 17,

    ATTACK_RUN = 18, // 달리기 중 공격

    STAND = 19,

    STANDIDLE = 20,

    RUN_01 = 21,

    STANDIDLE_02 = 22,

    APPEAR = 23,

    REVIVAL = 24,

    DEFEAT_LOOP = 25,

    DISAPPEAR = 26,

    TALK = 27,

    JUMP_L = 28,

    JUMP_R = 29,

    
	/// <summary>
	/// Equals JUMP_R plus 1, so an array of MAX_ entries has a slot for every state from NONE 0 to
	/// JUMP_R 29.
	/// </summary>
	MAX_ = 30,	//카운트용
}

public enum StateTypeEditor
{
    /// <summary>
    /// Shares StateType's numbers where the names match, but ROLL is 8, which is StateType.DOWN, so
    /// casting ROLL to StateType gives DOWN; 7, 9 to 11, 14 and 18 have no member here.
    /// </summary>
    NONE = 0,

    IDLE = 1,

    WALK = 2,

    RUN = 3,

    ATTACK = 4,

    DAMAGE = 5,

    DEATH = 6,

	/// <summary>
	/// Values are explicit, so STUN at 13 declared before ROLL at 8 keeps both numbers.
	/// </summary>
	STUN = 13,

    ROLL = 8,

    STANDUP = 12,

    VICTORY = 15,

    DEFEAT = 16,

    EVADE = 17,

    STAND = 19,

    /// <summary>
    /// STAND_IDLE and STAND_IDLE_02 match StateType's STANDIDLE and STANDIDLE_02 by number but not
    /// by name, so parsing a name from one enum into the other fails for them.
    /// </summary>
    STAND_IDLE = 20,

    RUN_01 = 21,

    STAND_IDLE_02 = 22,

    APPEAR = 23,

    REVIVAL = 24,

    DEFEAT_LOOP = 25,

    DISAPPEAR = 26,

    TALK = 27,

    JUMP_L = 28,

    JUMP_R = 29,

}

//스텝 클리어 타입
public enum StepClearType
{
	/// <summary>
	/// After NONE the clear conditions count up from 1, so MONALLKILL is 1 and REMOVETIME is 8.
	/// </summary>
	NONE = 0,				// 클리어 조건이 없음
	MONALLKILL,				// 몬스터를 여러 종류 모두 잡았을 시 
	OTHER_MERCENARY_ALLKILL,// 다른 용병을 같이 써서 모두 잡았을 시 
	HEROMOVE,       		// 주인공이 특정 장소에 도달했을 시
	TARGETMOVE,     		// 보호 대상이 특정 장소에 도달했을 시
	PROTECT,        		// 보호 대상을 특정 시간 보호했을 시
    REMOVE,         		// 특정 몬스터를 주인공이 제거했을 시
	LIVETIME,       		// 주인공이 생존(정지상태)했을 시
	REMOVETIME,     		// 특정 몬스터를 정해진 시간내에 제거했을 시
}

public enum StunType
{
    TYPE_TARGET = 0,
    TYPE_CONE = 1,
}

public struct Tags
{
    /// <summary>
    /// These are compile-time constants, so each string is copied into every calling assembly when
    /// it is compiled, and changing one needs those callers rebuilt.
    /// </summary>
    public const string MAIN_CAMERA = "MainCamera";
    public const string WEAPONL_COLLIDER = "WEAPONL_COLL";
    public const string WEAPONR_COLLIDER = "WEAPONR_COLL";
    public const string STAGE_MGR = "StageMgr";
    public const string UI_CONTROLLER = "UIController";
    public const string ENEMY = "Enemy";
    public const string SKILL_EFFECT = "SkillEffect";
    public const string STATE_EFFECT = "StateEffect";
}

public enum TeamMemberIdx
{
    /// <summary>
    /// LENGTH is 3, the count of HERO 0, TRANSFORMER 1 and MERCENARY 2 before it.
    /// </summary>
    HERO = 0,
    TRANSFORMER,
    MERCENARY, //  enum member count from 0 upto here    
    LENGTH
}

public enum TeleportType
{
    TELEPORT_POS = 0,
    TELEPORT_TARGET,
    TELEPORT_RANDOM_POS
}

public enum TradeShopType
{
    NONE = 0,
    NORMAL_SHOP = 1,
    ITEM_TRADE_SHOP = 2,
    MAHON_TRADE_SHOP = 3,
    PVP_TRADE_SHOP = 4,
    WORLD_BOSS_TRADE_SHOP = 5
};

public struct TransTiming
{
    /// <summary>
    /// Each string equals its own field's name; GEFULL and GEFULLNT share a note but their strings
    /// differ.
    /// </summary>
    public const string GEFULL = "GEFULL"; // HP 60프로 미만일때
    public const string GEFULLNT = "GEFULLNT"; // HP 60프로 미만일때
    public const string HPDOWN = "HPDOWN"; // 데미지 입었을 때 
    public const string BOSSMONR = "BOSSMONR"; // 2021-01-18 그란디에르는 기간틱게이지가 20% 이하일때는 다 변신
    public const string MERDIE = "MERDIE";  //용병 죽었을 때
    public const string THPDOWN = "THPDOWN"; // 주변에 누군가 죽었을때
}

public enum TransformerType
{
    NONE = 0,
    ELIZABETH = 1,
    SONOKONG = 2,
    TAN = 3,
    RIHUL = 4
}

public enum TreasureBoxType
{
    /// <summary>
    /// Same numbers as E_TreasureType, from NONE 0 to ITEM 3.
    /// </summary>
    TREASUREBOX_NONE = 0, // 없음
    TREASUREBOX_COIN = 1, // 코인(골드)
    TREASUREBOX_RUBY = 2, // 루비
    TREASUREBOX_ITEM = 3, // 아이템 
}

public enum TutorialOrder
{
    /// <summary>
    /// None is 0 and the tutorial steps run from Battle 1 to WORLDBOSS 12, with End at 13.
    /// </summary>
    None = 0,
    Battle,
    Gacha,
    Team,
    Hero,
    Merc,
    Inven,
    SoulStone,
    Trans,
    PVP,
    FARM,
    INFINITE,
    WORLDBOSS,
    End
}

public enum UIEffectSound
{
    NONE = 0,
    /// <summary>
    /// UI_SOUND_01 to UI_SOUND_11 are 1 to 11, so the number in each name is its value.
    /// </summary>
    UI_SOUND_01,
    UI_SOUND_02,
    UI_SOUND_03,
    UI_SOUND_04,
    UI_SOUND_05,
    UI_SOUND_06,
    UI_SOUND_07,
    UI_SOUND_08,
    UI_SOUND_09,
    UI_SOUND_10,
    UI_SOUND_11,
}

public enum UIKey
{
	/// <summary>
	/// Every value is implicit, so Home is 0 and the default, None sits at 35, and inserting a
	/// member shifts every one after it.
	/// </summary>
	Home ,
	Book ,
	Worldmap ,
	Shop ,
	Team ,
	Stadium ,
	Post ,
	pvpNew ,
	LobbyDailyDungeon ,
	Merc ,
	Inven ,
	Mission ,
	SkillManageNew ,
	Worldboss ,
	Calendar ,
	Friends ,
	FarmLobby ,
	FarmUserInfo ,
	FarmEnemyInfo ,
	FarmWorldmap ,
	Rebirth ,
	BundlingMerc ,
	TRANSFORMERMANAGE ,
	TRANSFORMERDETAIL ,
	HEROMANAGE ,
	HEROSELECT ,
	SKILLMANAGE ,
	PVPSHOP ,
	PVPRANK ,
	PVPMATCH ,
	PVNSHOP ,
	TEAMMANAGE ,
	INFINITY_DUNGEON ,
	Dev ,
	DevNew ,
	None ,
	TOTAL_SHOP ,
	TRADE_SHOP_EQUIPMENT ,
	TRADE_SHOP_MAHON ,
	TRADE_SHOP_PVP ,
	TRADE_SHOP_WORLDBOSS ,
	TRADE_SHOP_NORMAL ,
}

public enum UI_KEY
{
    /// <summary>
    /// Runs 1 to 15 without gaps; 0 has no name.
    /// </summary>
    TeamManage = 1,
    HeroManage = 2,
    TransManage = 3,
    MercManage = 4,
    Inventory = 5,
    RandomShop = 6,
    SummonShop = 7,
    Stadium = 8,
    Adventure = 9,
    Pvp = 10,
    Chat = 11,
    Friends = 12,
    Option = 13,
    Mission = 14,
    Post = 15
}

public enum UnbeatableActionType
{
    NONE_TYPE = 0,
    MY_HP_DOWN_TYPE,
    TEAM_HP_DOWN_TYPE
}

/// <summary>
/// Takes no arguments and returns nothing, the same shape as System.Action, but delegate types of
/// the same shape do not convert into each other implicitly.
/// </summary>
public delegate void VoidDelegate();

// 8방향 - 좌우 중 하나 방향
public enum Way2
{
    EAST = 0,

    WEST,

    /// <summary>
    /// LENGTH is 2, the number of directions before it.
    /// </summary>
    LENGTH
}

// 8방향 
public enum Way8
{
    /// <summary>
    /// Values run from NORTH 0 to WESTNORTH 9, with EAST1 and EAST2 at 2 and 3 and WEST1 and WEST2
    /// at 7 and 8.
    /// </summary>
    NORTH = 0,
	NORTHEAST,
	EAST1,					// 상, 하, 좌, 우는 원래 EAST 하나지만 겹침 처리를 위해 하나 늘림
	EAST2,
	EASTSOUTH,
	SOUTH,
	SOUTHWEST,
	WEST1,					// 상, 하, 좌, 우는 원래 WEST 하나지만 겹침 처리를 위해 하나 늘림
	WEST2,
	WESTNORTH,
    /// <summary>
    /// LENGTH is an alias of WESTNORTH, so both are 9 and ToString on 9 may return either name.
    /// </summary>
    LENGTH = WESTNORTH
}

public enum eCOMBO_ORDER
{
    COMBO_FIRST = 0,
    COMBO_SECOND,
    COMBO_THIRD
}

public enum eCOST_TYPE
{
    /// <summary>
    /// Error is 0, the default value, so an unset eCOST_TYPE reads as Error; the cost kinds are 1
    /// to 8.
    /// </summary>
    Error = 0,
    Gold = 1,
    Mahon = 2,
    Ruby = 3,
    WorldBossToken = 4,
    PVPToken = 5,
    PVPPoint = 6,
    ItemScrap = 7,             // 정비견적서
    ItemToken = 8              // 토큰
};

public enum eGachaType
{
    NONE = 0, // 놀이터, 테스트용..
    HERO_ITEM = 1,// 용병 무기, 방어구 소환 (혜성의 제단)
    MERC_ITEM = 2,// 용병 장신구 소환 (별빛의 제단)
    MERC = 3,// 용병 소환 (조우의 제단)
    /// <summary>
    /// Each VIP kind is its base kind plus 3: HERO_ITEM 1 and HERO_ITEM_VIP 4, MERC_ITEM 2 and 5,
    /// MERC 3 and 6.
    /// </summary>
    HERO_ITEM_VIP = 4, // 용병 무기, 방어구 소환 VIP (혜성의 제단)
    MERC_ITEM_VIP = 5,// 용병 장신구 소환 VIP (별빛의 제단)
    MERC_VIP = 6,// 용병 소환 VIP (조우의 제단)
};

public enum eMERCENARY_CLASS_TYPE
{
    /// <summary>
    /// Odd values are the magic classes and even values the physical ones, paired by role: 1 and 2
    /// attackers, 3 and 4 defenders, 5 and 6 supporters.
    /// </summary>
    MAGIC_ATACKER = 1,
    PHYSIC_ATACKER = 2,
    MAGIC_DEFENDER = 3,
    PHYSIC_DEFENDER = 4,
    MAGIC_SUPPORTER = 5,
    PHYSIC_SUPPORTER = 6,
};

public enum eMercenarySkillLevel
{
    /// <summary>
    /// Zero-based, so skill level n is stored as n minus 1; E_SKILL_LEVEL_3, for example, has the
    /// value 2.
    /// </summary>
    E_SKILL_LEVEL_1 = 0,
    E_SKILL_LEVEL_2,
    E_SKILL_LEVEL_3,
    E_SKILL_LEVEL_4,
    E_SKILL_LEVEL_5,
   
};

public enum eObatacleEffectType
{
    EOBATACLEEFFECT_FIRE = 0,     // 불.
    EOBATACLEEFFECT_ICE = 1,      // 얼음.
    EOBATACLEEFFECT_ELECTRIC = 2, // 번개.
    EOBATACLEEFFECT_POISION = 3,  // 독.
    EOBATACLEEFFECT_STON = 4,     // 돌.
};

public enum eObatacleKind
{
    KIND_PILLAR_ACTIVATE = 0,  // 기둥 점선 활성 비활성
    KIND_PILLAR_LOOP,          // 기둥 상시 활성
    KIND_BARRIER,              // 장애물   
    KIND_PILLAR_POS,           // 기둥 y축 변경.
};

public enum eObatacleTarget
{
    OBATACLE_NONE = 0,   // 타겟없음.
    OBATACLE_FRIENDLY,   // 아군만.
    OBATACLE_ENEMY,      // 적군만.
    OBATACLE_ALL,        // 모두.
};

public enum ePatternType
{
    E_PATTERN_PONKI = 0,
    E_PATTERN_WARCHUNZE
};
