public enum StateType
{
    NONE = 0,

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
	/// MAX_ is one past the last state (JUMP_R = 29), so it works as the state count; any new state
	/// goes before it and MAX_ must grow with it.
	/// </summary>
	MAX_ = 30,	//카운트용
}

/// <summary>
/// Shared names carry the same numbers as in StateType, so a numeric cast lines them up. ROLL = 8
/// lands on StateType.DOWN under such a cast.
/// </summary>
public enum StateTypeEditor
{
    NONE = 0,

    IDLE = 1,

    WALK = 2,

    RUN = 3,

    ATTACK = 4,

    DAMAGE = 5,

    DEATH = 6,

	STUN = 13,

    /// <summary>
    /// The members are not in numeric order; STUN = 13 is declared before this.
    /// </summary>
    ROLL = 8,

    STANDUP = 12,

    VICTORY = 15,

    DEFEAT = 16,

    EVADE = 17,

    STAND = 19,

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
	/// Later values are implicit (MONALLKILL = 1 through REMOVETIME = 8), so reordering or
	/// inserting changes them.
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

/// <summary>
/// These strings must match tags defined in the Unity project; MainCamera is a Unity built-in tag.
/// </summary>
public struct Tags
{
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
    HERO = 0,
    TRANSFORMER,
    MERCENARY, //  enum member count from 0 upto here    
    /// <summary>
    /// LENGTH is 3, the number of team slots, and can size per-member arrays.
    /// </summary>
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
    TREASUREBOX_NONE = 0, // 없음
    TREASUREBOX_COIN = 1, // 코인(골드)
    TREASUREBOX_RUBY = 2, // 루비
    TREASUREBOX_ITEM = 3, // 아이템 
}

public enum TutorialOrder
{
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
	/// <summary>
	/// None is not zero here: values are implicit from Home = 0, so None is 35, and inserting a key
	/// shifts every later value.
	/// </summary>
	None ,
	TOTAL_SHOP ,
	TRADE_SHOP_EQUIPMENT ,
	TRADE_SHOP_MAHON ,
	TRADE_SHOP_PVP ,
	TRADE_SHOP_WORLDBOSS ,
	TRADE_SHOP_NORMAL ,
}

/// <summary>
/// Values start at 1, so default(UI_KEY) is 0, which names no screen.
/// </summary>
public enum UI_KEY
{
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

public delegate void VoidDelegate();

// 8방향 - 좌우 중 하나 방향
public enum Way2
{
    EAST = 0,

    WEST,

    LENGTH
}

// 8방향 
public enum Way8
{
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
    /// LENGTH aliases WESTNORTH (9), so it is the last index, not the count of the ten directions.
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
    /// Error = 0 is also the default for an unset cost type.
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
    HERO_ITEM_VIP = 4, // 용병 무기, 방어구 소환 VIP (혜성의 제단)
    MERC_ITEM_VIP = 5,// 용병 장신구 소환 VIP (별빛의 제단)
    MERC_VIP = 6,// 용병 소환 VIP (조우의 제단)
};

public enum eMERCENARY_CLASS_TYPE
{
    MAGIC_ATACKER = 1,
    PHYSIC_ATACKER = 2,
    MAGIC_DEFENDER = 3,
    PHYSIC_DEFENDER = 4,
    MAGIC_SUPPORTER = 5,
    PHYSIC_SUPPORTER = 6,
};

/// <summary>
/// Level n is stored as n - 1, for example level 3 is 2.
/// </summary>
public enum eMercenarySkillLevel
{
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
