// --------------------------------------------------------
//	서버 응답 코드 종류
//
//	code 관리시 dump 표기의 enum 화 작업을 AKUnit/stdafx.h 에서 처리해줘야함
//
//	Last update : 2013/07/07
// --------------------------------------------------------
public enum eSE_TYPE
{
	/// <summary>
	/// Every member has an explicit number, and these numbers are what server and client exchange.
	/// A code must never be renumbered or reused for another meaning. Declaration order has no
	/// effect: Enum.GetValues lists members by value, so the two codes above come last. Keep every
	/// value unique, because when two names share a number, ToString and Enum.GetName cannot tell
	/// which one is meant. The values 800000 and 900000 are larger than Int16 can hold, so the
	/// underlying type has to stay int.
	/// </summary>
	eSE_DuplicationLogon = 900000,
	eSE_ServerMaintenance = 800000,
	/// <summary>
	/// eSE_OK is 0, so default(eSE_TYPE), and any field of this type left unassigned, reads as
	/// success. A failure always has to be set explicitly.
	/// </summary>
	eSE_OK = 0,
	/// <summary>
	/// eSE_Unknown is only the value 1. A received number that no member holds does not become it
	/// when cast. The cast keeps the raw number, Enum.IsDefined returns false, and ToString prints
	/// the digits.
	/// </summary>
	eSE_Unknown = 1,
	eSE_AccessDeny = 2,
	eSE_NewUserHeroAddFailed = 3,
	eSE_NewUserHeroItemAddFailed = 4,
	eSE_NewUserFailed = 5,
	eSE_NewUserFailed_Exist = 6,
	eSE_NewuserCannotFindUser = 7,
	eSE_NewUserTransformerAddFaild = 8,
	eSE_LoginFailed_NotExistUser = 9,
	eSE_LoginFailed_PasswdNotMatch = 10,
	eSE_LoginFailed_GameDBError = 11,

    // 닉네임
	eSE_CreateNick_Error = 12,
	eSE_CreateNick_NickExist = 13,
	eSE_CreateNick_LengthError = 14,

    eSE_BaseInfoFailed_StaminaUpdateError = 15, // 사용하진 않는 코드
	eSE_TeamChangeFailed = 16,
	eSE_TeamChangeFailed_MercenaryNotFound = 17,
    eSE_TeamChangeFailed_TransformerNotFound = 18, // 세계수 변경에 실패
	eSE_TeamChangeFailed_HeroNotFound = 19, // 영웅아이디 없음
	eSE_TeamChangeFailed_InvailedTeamIdx = 20, // 파티인덱스값 문제임
	/// <summary>
	/// Nickname creation failures are 12 to 14 plus this code at 21, so a range test on 12 to 14
	/// misses the invalid character case.
	/// </summary>
	eSE_CreateNick_InvalidChar = 21, // 유니코드 문자를 사용할 수 없음
	eSE_TransferUserFailed = 22, // 이전 실패 (케쉬 수정은 완료 후 실패임)
	eSE_TransferUserFailed_ExistAccount = 23, // 계정이 존재함
	eSE_TransferUserFailed_AccountLengthError = 24, // 길이가 3보다 작음, 12보다 큼
	eSE_TransferUserFailed_InvalidAccountName = 25, // 1. 특수문자는 !, %, *, +, -, /, =, ?, _, ~, .만 지원 2. 글자 앞, 뒤에 .이 붙었을 경우 에러
	eSE_Item_Inventory_Max = 26, // 아이템 인벤토리 꽉참
	eSE_Mercenary_Inventory_Max = 27, // 용병 인벤토리 꽉참

	// 보조 스킬 장착 실패
	eSE_EquipMercenaryForTeamBuffFailed = 30,
	eSE_EquipMercenaryForTeamBuffFailed_UnknownSlot = 31,
	eSE_EquipMercenaryForTeamBuffFailed_MercenaryNotExist = 32,
	eSE_EquipMercenaryForTeamBuffFailed_NotOpen = 33, // 슬롯을 열어놓지 않음
	eSE_EquipMercenaryForTeamBuffFailed_CanNotReleasePVPMerc = 34, // PVP에 등록된 용병은 해제 불가

	// 보조 스킬 슬롯 오픈 실패
	eSE_TeamBuffSlotOpendFailed = 40, // 일반실패
	eSE_TeamBuffSlotOpendFailed_LimitCash = 41, // 캐시 부족
	eSE_TeamBuffSlotOpendFailed_LimitItem = 42, // 열쇠 부족
	eSE_TeamBuffSlotOpendFailed_SlotCountError = 43, // 슬롯 갯수 에러

    /// <summary>
    /// Team change failures sit in two places, 16 to 20 and 50 to 51. A test for every team change
    /// failure must cover both.
    /// </summary>
    eSE_TeamChangeFailed_InvailedMercIdx = 50, // 보조스킬인덱스 문제(행동대장보다 자리가 높거나 행동대장인데 용병이 없는 상황)
	eSE_TeamChangeFailed_ReleaseMercPVPDeck = 51, // PVP덱의 용병을 해제하려는 경우

    // 튜토리얼 보상 수령
    eSE_TutorialClearFailed = 60,                                // 튜토리얼 보상 실패
    eSE_TutorialClearFailed_AlreadyClear = 61,                   // 이미 보상 수령했음
    eSE_TutorialClearFailed_GoldRewardFailed = 62,               // 골드 보상 획득 실패
    eSE_TutorialClearFailed_RubyRewardFailed = 63,               // 루비 보상 획득 실패
    eSE_TutorialClearFailed_ItemRewardFailed = 64,               // 아이템 보상 획득 실패

	// 닉네임 변경
	eSE_ChangeNick_Error = 90,
	eSE_ChangeNick_NickExist = 91,
	eSE_ChangeNick_LengthError = 92,
	eSE_ChangeNick_LimitCost = 93,
	eSE_ChangeNick_InvalidChar = 94, // 유니코드 문자를 사용할 수 없음

    // 신규 계정
	eSE_NewUserFailed_InvalidAccountName = 95,
    eSE_NewUserFailed_InvalidAccountLength = 96,
	eSE_NewUserFailed_InvalidPasswd = 97,
	eSE_NewUserFailed_InvalidPasswdLength = 98, //3 ~ 16

	// 로그인
	eSE_AlreadyLogon = 100,
	eSE_LogonByOtherHost = 101,
	eSE_UserLogonBlocked = 102,	// 블럭된 사용자
	eSE_UserLogonDropOut = 103,	// 탈퇴한 사용자

	// 우편물 받기
	eSE_ReceivePostFailed = 110,
	eSE_ReceivePostFailed_NotExistIdx = 111,
	eSE_ReceivePostFailed_AddItem = 112,
	eSE_ReceivePostFailed_AddMercenary = 113,
	eSE_ReceivePostFailed_AddRuby = 114,
	eSE_ReceivePostFailed_AddGold = 115,
	eSE_ReceivePostFailed_AddStamina = 116,
	eSE_ReceivePostFailed_Expired = 117, // 유효기간 만료된 메일
    
    // 시스템 버전 체크
	eSE_SystemVersionFailed_ServiceNotMatch = 120, // 서비스 종류 다름
	eSE_SystemVersionFailed_VersionNotMatch = 121, // 버전 다름
    eSE_SystemVersionFailed_ProtocolMissMatch = 122, // 프로토콜 버전이 맞지 않음

    // 친구찾기
	eSE_SearchUserByNick_UserLoadFailed = 130, // 존재하지 않는 유저입니다

	// 친구신청하기
    eSE_RequestFriendingFailed_UserLoadFailed = 140, // 존재하지 않는 유저입니다
    eSE_RequestFriendingFailed_AlreadyRequested = 141, // 이미 친구요청을 함
    eSE_RequestFriendingFailed_AlreadyFriend = 142, // 이미 친구 임

	// 친구신청 거절하기
	eSE_RequestFriendingRejectFailed = 150,

	// 친구삭제하기
	eSE_FriendRemoveFailed = 160, // 일반 실패
    eSE_FriendRemoveFailed_NotExistFriend = 161, // 친구가 아님
    eSE_FriendRemoveFailed_UserLoadFailed = 162, // 그런 유저의 정보를 읽는 것을 실패 (.. 친구에서 지워지지 않음 !!)
    eSE_FriendRemoveFailed_TargetUserNotHaveMe = 163, // 상대방 데이터에는 내가 친구로 등록되어 있지 않음 (.. 친구에서 지워지지 않음 !!)

	// 친구추천
	eSE_RecommendFriendFailed = 170,
    eSE_RecommendFriendFailed_CountZero = 171, // 실패 이유 : 유저의 수가 0

	// 인사하기
	eSE_GreetingsFailed = 200,
	eSE_GreetingsFailed_StringLength = 201, // 글자가 너무 길어요
	eSE_GreetingsFailed_StringDenied = 202, // 금지 글자가 들어있음

    // 스테이지 (일반 던전)
	eSE_Stage_LimitStamina = 300,
	eSE_Stage_PlayMarkingFailed = 301,
    eSE_Stage_TargetStageNotFound = 302,
    eSE_Stage_ClearFailed_StartMarkingError = 303,
    eSE_Stage_ClearFailed_StarCountError = 304, // 별개수가 0개
    eSE_Stage_ClearFailed_ClearInfoUpdateError = 305, // 클리어 정보 갱신중 에러
    eSE_Stage_ClearFailed = 306,
    eSE_Stage_ClearFailed_HeroLevelupError = 307,
    eSE_Stage_ClearFailed_MercenaryLevelupError = 308,
    eSE_Stage_ClearFailed_Item1AddError = 309,
    eSE_Stage_ClearFailed_Item2AddError = 310,
    eSE_Stage_ClearFailed_Item3AddError = 311,
    eSE_Stage_ClearFailed_Item4AddError = 312,
    eSE_Stage_ClearFailed_AccountLevelupError = 313,
    eSE_Stage_ClearFailed_AccountLevelupRewardError = 314,
    eSE_StageClear_NoReward = 315,
    /// <summary>
    /// Fast auto-play puts item N at 323 + N (324 to 327), and cheat clear puts it at 342 + N (343
    /// to 346). These do not line up with the clear offsets of the 300 block.
    /// </summary>
    eSE_Stage_FastAutoFailed_ClearInfoNotFound = 320,
	eSE_Stage_FastAutoFailed = 321,
    eSE_Stage_FastAutoFailed_HeroLevelupError = 322,
    eSE_Stage_FastAutoFailed_MercenaryLevelupError = 323,
    eSE_Stage_FastAutoFailed_Item1AddError = 324,
    eSE_Stage_FastAutoFailed_Item2AddError = 325,
    eSE_Stage_FastAutoFailed_Item3AddError = 326,
    eSE_Stage_FastAutoFailed_Item4AddError = 327,
    eSE_Stage_FastAutoFailed_LimitStar = 328,
	eSE_Stage_FastAutoFailed_LimitTicket = 329,
	eSE_Stage_FastAutoFailed_AccountLevelupError = 330,
	eSE_Stage_FastAutoFailed_AccountLevelupRewardError = 331,
    eSE_Stage_CheatFailed = 340,
    eSE_Stage_CheatFailed_HeroLevelupError = 341,
    eSE_Stage_CheatFailed_MercenaryLevelupError = 342,
    eSE_Stage_CheatFailed_Item1AddError = 343,
    eSE_Stage_CheatFailed_Item2AddError = 344,
    eSE_Stage_CheatFailed_Item3AddError = 345,
    eSE_Stage_CheatFailed_Item4AddError = 346,
    eSE_Stage_CheatFailed_TargetStageNotFound = 347,
    eSE_Stage_CheatFailed_AccountLevelupError = 348,
    eSE_Stage_CheatFailed_AccountLevelupRewardError = 349,
    eSE_StageGetSaveFailed = 360,						// 보물상자, 아이템 가방, 용병 정보 얻기가 실패했음
	eSE_StageGetSaveFailed_WorngTheme = 361,				// 보물상자, 아이템 가방, 용병 정보 얻기를 하려는 테마가 틀림
	eSE_StageUseTreasureFailed = 370,
    eSE_StageUseTreasureFailed_NotExistInfo = 371,
    eSE_StageUseTreasureFailed_RewardKind = 372,
    eSE_StageUseTreasureFailed_LimitState = 373,
    eSE_StageUseTreasureFailed_AlreadyReward = 374,
	
    // PVP
    eSE_PVP_LimitStamina = 400,
	eSE_PVP_PlayMarkingFailed = 401,
    eSE_PVP_TargetEnemyNotFound = 402,
    eSE_PVP_TargetEnemyHeroReadError = 403,
    eSE_PVP_TargetEnemyTransReadError = 404,
    eSE_PVP_TargetEnemyMercenaryReadError = 405,
    eSE_PVP_TargetEnemyItemInfoReadError = 406,
    eSE_PVP_ClearFailed_MarkInfoNotMatch = 407,
    eSE_PVP_ClearFailed = 408,
    eSE_PVP_ClearFailed_RankSaveError = 409,
    eSE_PVP_LoadDataNot_Found = 410, // 아무것도 키값에 없을때 response를 보냄
    eSE_PVP_Limit_CoolTime = 411,
    eSE_PVP_LimitAccountLv = 412, // 계정 레벨이 PVP 레벨에 충족되지 않았음
    eSE_PVP_LekUserList = 413, // 리스트가 몇명 안됨 (10명 이하)
    eSE_PVP_MercenaryNotEquiped = 414, // 용병장착을 안하고 PVP 하러감
    eSE_PVP_TimeError = 415,

	// PVP 명예 보상
	eSE_PVP_RewardFailed_AlreadyGet = 416, // 명예 보상을 이미 함
	/// <summary>
	/// Honor reward codes continue the PVP block from 416 and do not start a new hundred. Within
	/// this enum, PVP has 424 to 499 still free.
	/// </summary>
	eSE_PVP_RewardFailed_MaxGold = 417, // 보상으로 받아야하는 골드가 5만개가 넘음
	eSE_PVP_RewardFailed_MaxRuby = 418, // 보상으로 받아야하는 루비가 1백개가 넘음
	eSE_PVP_RewardFailed_MaxItem = 419, // 보상을 아이템을 받을 수 있는 경우가 3개 이상임
	eSE_PVP_RewardFailed_TimeError = 420, // 시간에 문제가 발생함
	eSE_PVP_RewardFailed_PostSendFail = 421, // 보상우편 보내기가 실패함 (.. 명예보상 받은 기록 사라지면 안됨) ..
    eSE_PVP_RewardFailed_RewardIndexError = 422,
    eSE_PVP_RewardFailed_RewardNotFound = 423, // 아무 보상도 찾을 수 없는 경우 (일반적은 루비라도 줌)

	// 보스전
	eSE_Special_LimitStamina = 500,
    eSE_Special_PlayMarkingFailed = 501,
    eSE_Special_TargetStageNotFound = 502,
    eSE_Special_ClearFailed_StartMarkingError = 503,
    eSE_Special_ClearFailed_StarCountError = 504,
    eSE_Special_ClearFailed_ClearInfoUpdateError = 505,
    eSE_Special_ClearFailed = 506,
    eSE_Special_ClearFailed_HeroLevelupError = 507,
    eSE_Special_ClearFailed_MercenaryLevelupError = 508,
    eSE_Special_ClearFailed_Item1AddError = 509,
    eSE_Special_ClearFailed_Item2AddError = 510,
    eSE_Special_ClearFailed_Item3AddError = 511,
    eSE_Special_ClearFailed_Item4AddError = 512,
	eSE_Special_UseCount_LimitCount = 513,
    eSE_SpecialClear_NoReward = 520,
	/// <summary>
	/// The VIP entry blocks for boss (530, 550) and daily (630) put LimitVIP at base + 1.
	/// </summary>
	eSE_SpecialLowEnterClearFailed = 530,
    eSE_SpecialLowEnterClearFailed_LimitVIP = 531,
	eSE_SpecialHighEnterClearFailed = 550,
	eSE_SpecialHighEnterClearFailed_LimitVIP = 551,
	
	// 일일
	eSE_Daily_LimitStamina = 600,
    eSE_Daily_PlayMarkingFailed = 601,
    eSE_Daily_TargetStageNotFound = 602,
    eSE_Daily_ClearFailed_StartMarkingError = 603,
    eSE_Daily_ClearFailed_StarCountError = 604,
    eSE_Daily_ClearFailed_ClearInfoUpdateError = 605,
    eSE_Daily_ClearFailed = 606,
    eSE_Daily_ClearFailed_HeroLevelupError = 607,
    eSE_Daily_ClearFailed_MercenaryLevelupError = 608,
    eSE_Daily_ClearFailed_Item1AddError = 609,
    eSE_Daily_ClearFailed_Item2AddError = 610,
    eSE_Daily_ClearFailed_Item3AddError = 611,
    eSE_Daily_ClearFailed_Item4AddError = 612,
    eSE_Daily_UseCount_Error = 613,				// DB 에러
	eSE_Daily_UseCount_DungeonKindError = 614,		// 일일 던전 종류 에러
	eSE_Daily_UseCount_GoldTypeLimitCount = 615,	// 돈 사용 횟수 오바
	eSE_Daily_UseCount_ExpTypeLimitCount = 616,		// 경험치 사용 횟수 오바
    eSE_Daily_GetCount_Error = 617, // 사용하지 않는 에러 코드
    eSE_Daily_ClearFailed_AccountLevelupError = 618,
    eSE_Daily_ClearFailed_AccountLevelupRewardError = 619,
	eSE_DailyClear_NoReward = 620,
	eSE_DailyEnterClearFailed = 630, // VIP로 인한 진입 실패
	eSE_DailyEnterClearFailed_LimitVIP = 631,

	// 무한의 탑
	eSE_Infinity_LimitStamina = 700,
    eSE_Infinity_PlayMarkingFailed = 701,
    eSE_Infinity_TargetStageNotFound = 702,
    eSE_Infinity_ClearFailed_StartMarkingError = 703,
    eSE_Infinity_ClearFailed_StarCountError = 704,
    eSE_Infinity_ClearFailed_ClearInfoUpdateError = 705,
    eSE_Infinity_ClearFailed = 706,
    eSE_Infinity_ClearFailed_HeroLevelupError = 707,
    eSE_Infinity_ClearFailed_MercenaryLevelupError = 708,
    eSE_Infinity_ClearFailed_Item1AddError = 709,
    eSE_Infinity_ClearFailed_Item2AddError = 710,
    eSE_Infinity_ClearFailed_Item3AddError = 711,
    eSE_Infinity_ClearFailed_Item4AddError = 712,
    eSE_Infinity_NoReward = 713, //첫번째 테스트 플레이
    eSE_Infinity_ClearFailed_AccountLevelupError = 714,
    eSE_Infinity_ClearFailed_AccountLevelupRewardError = 715,
    /// <summary>
    /// Hero and mercenary deaths are consecutive, so mercenary slot N is 716 + N; for example,
    /// Mercenary2Death is 716 + 2 = 718.
    /// </summary>
    eSE_Infinity_TodayPlayerDeath = 716,           // 플레이어 영웅 전사로 인하여 스테이지를 클리어 하지 못했습니다.
    eSE_Infinity_TodayMercenary1Death = 717,       // 플레이어 용병1 전사로 인하여 스테이지를 클리어 하지 못했습니다.
    eSE_Infinity_TodayMercenary2Death = 718,       // 플레이어 용병2 전사로 인하여 스테이지를 클리어 하지 못했습니다.
	eSE_Infinity_AlreadyGetReward = 719,				// 랭킹 보상을 받은 이력이 있다.
	eSE_Infinity_NotExistUserData = 720,			// 유저 데이터를 못찾았다.
	eSE_Infinity_InvalidRankReward = 721,			// 랭킹 보상을 받을 등수가 아니다.
	eSE_Infinity_NotExistRankList = 722,			// 랭킹이 존재하지 않는다.

    // 토벌전 - 월드보스
    eSE_WorldBoss_LimitStamina = 800,
    eSE_WorldBossClearFailed = 801,
    eSE_WorldBossClear_LogingFailed = 802,
    eSE_WorldBossClear_TokenAddFailed = 803,
    eSE_WorldUserClear_NotOpen = 804,

    eSE_WorldUserBossGetBaseInfoFailed = 810,
    eSE_WorldUserBossGetBaseInfoFailed_BossCreateFailed = 811, // 오류 .. 이런 일은 없어야 하지만 만약 월드 보스가 없을 경우
    eSE_WorldUserBossStartFailed = 812,
    eSE_WorldUserBossStartFailed_LimitVIPWithEnterCount = 813, // 입장 횟수 초과
    eSE_WorldUserBossStartFailed_NotOpen = 814, // 준비실을 사용 하지 않았습니다.

	// 오픈된 전장의 일일 제한 초과
	eSE_LimitDailyCount = 830,

	// 시련의 부활석 사용
	eSE_HeroReviveFailed = 840,
	eSE_HeroReviveFailed_LimitCost = 841,
	eSE_HeroReviveFailed_DungeonType_MissMatch = 842,

	// 랜덤적 잡기
	eSE_RandomEnemyRewardFailed = 850,
	eSE_RandomEnemyRewardFailed_MaxGold = 851,
	eSE_RandomEnemyRewardFailed_MaxRuby = 852,
	eSE_RandomEnemyRewardFailed_MaxItem = 853,

    // 영웅 추가, 퀵영입 재료 획득 처리에 대한 구체적인 처리
    eSE_NewHeroAddFailed = 2000,
    eSE_NewHeroItemAddFailed = 2001,
    eSE_NewHero_SaveTimeError = 2002,
    eSE_NewHero_SaveTeamError = 2003,
    eSE_NewHero_SavePVPError = 2004,
    eSE_NewHero_SaveDailyCountError = 2005,
    eSE_NewHero_SaveExchangeShopError = 2006,

    // 영웅 아이템 장착
    eSE_HeroEquipItem_Failed = 2007,
    eSE_HeroEquipItem_NotExistItem = 2008,
    eSE_HeroEquipItem_ClassNotMatch = 2009,
    eSE_HeroEquipItem_PartsNotMatch = 2010,
    eSE_HeroEquipItem_CharacterNotMatch = 2011,

    // 스킬 추가 실패
    eSE_NewHeroSkillAddFailed = 2012,

	// 입수 자체 불가능
	eSE_NewHeroFailed_LimitCash = 2013,
	eSE_NewHeroFailed_LimitAccountLv = 2014,

	// 세계수
	eSE_AddTransformerFailed = 2200,
	eSE_AddTransformerFailed_AlreadyExist = 2201,
	eSE_TransformerGradeUpFailed = 2202,
	eSE_TransformerGradeUpFailed_LimitGrade = 2203,
	eSE_TransformerGradeUpFailed_NotExistID = 2204,
	eSE_TransformerGradeUpFailed_LimitItem = 2205,
	eSE_TransformerEnchantUpFailed = 2206,
	eSE_TransformerEnchantUpFailed_LimitEnchant = 2207,
	eSE_TransformerEnchantUpFailed_NotExistID = 2208,
	eSE_TransformerEnchantUpFailed_LimitItem = 2209,
	eSE_TransformerInfoFailed = 2210,
    eSE_AddTransformerFailed_LimitItem = 2220,
    eSE_AddTransformerFailed_LimitGrade = 2221,
    eSE_AddTransformerFailed_LimitLv = 2222,
    eSE_AddTransformerFailed_LimitCash = 2223,

	/// <summary>
	/// Each transformer operation has failures in two places. Add is 2200, 2201 and 2220 to 2223.
	/// Grade-up is 2202 to 2205 and 2240 to 2241. Enchant is 2206 to 2209 and 2230. A test for one
	/// operation has to include both parts.
	/// </summary>
	eSE_TransformerEnchantUpFailed_LimitGold = 2230,
	eSE_TransformerGradeUpFailed_LimitGold = 2240,
	eSE_TransformerGradeUpFailed_LimitEnchant = 2241,

	// 신규 용병 획득
	eSE_MercenaryInfomationError = 2400,
	eSE_MercenaryGradeUPFailed = 2410,
	eSE_MercenaryGradeUPFailed_ItemSubError = 2411,
	eSE_MercenaryGradeUPFailed_LimitGrade = 2412,
	eSE_MercenaryGradeUPFailed_LimitItem = 2413,
	eSE_MercenaryGradeUPFailed_LimitGold = 2414,
	eSE_MercenaryEquipFailed = 2420,
	eSE_MercenaryEquipFailed_MercenaryNotFound = 2421,
	eSE_MercenaryEquipFailed_ItemNotFound = 2422,
	eSE_MercenaryEquipFailed_Condition = 2423,

	eSE_MercenaryNew_Failed = 2430,
    eSE_MercenaryNew_TargetMercenaryNotFound = 2431,
	eSE_MercenaryNew_LimitMahon = 2432,
	eSE_MercenaryNew_AlreadyExist = 2433,
	eSE_MercenaryNew_LimitGrade = 2434,
    eSE_MercenaryNew_LimitMercenaryCnt = 2435,

	eSE_MercenaryEnchantFailed = 2440,
	eSE_MercenaryEnchantFailed_Idx = 2441,
	eSE_MercenaryEnchantFailed_LimitLevel = 2442,
    eSE_MercenaryEnchantFailed_LimitItem = 2443,
    eSE_MercenaryEnchantFailed_LimitGold = 2444,

	// 아이템 사용
	eSE_ItemUseExpPotion_Failed = 2600,
	eSE_ItemUseExpPotion_NotExistItem = 2601,
	eSE_ItemUseExpPotion_ItemTypeNotMatch = 2602,
	eSE_ItemUseExpPotion_NotExistMercenary = 2603,
	eSE_ItemUseExpPotion_ItemLimit = 2604,
	eSE_ItemUseExpPotion_LevelLimit = 2605,

	// 아이템 상점
	eSE_ItemInfoFailed_NotExist = 2700,

	// 아이템 구매
	eSE_ItemBuyFailed = 2750,
	eSE_ItemBuyFailed_LimitGold = 2751,

	// 아이템 합성
	eSE_ItemCompoundFailed = 2800,
	eSE_ItemCompoundFailed_LimitQuality = 2801,
	eSE_ItemCompoundFailed_QualityNotMatch = 2802,
	eSE_ItemCompoundFailed_ItemNotFound = 2803,
	eSE_ItemCompoundFailed_ItemAddFailed = 2804,
	eSE_ItemCompoundFailed_LimitEnchant = 2805,

	// 아이템 분해
	eSE_ItemDeCompositionFailed = 2850,
	eSE_ItemDeCompositionFailed_NotExistItem = 2851,

	// 아이템 판매
	eSE_ItemSellFailed_NotExist = 2900,
	eSE_ItemSellFailed = 2901,

	// 아이템 강화
	eSE_ItemLevelFailed_NotExist = 2902,
	eSE_ItemLevelFailed = 2903,
	eSE_ItemLevelFailed_LimitHeroLevel = 2904,
	eSE_ItemLevelFailed_LevelError = 2905,
	eSE_ItemLevelFailed_LimitGold = 2906,

	// 아이템 인챈트 업
	eSE_ItemEnchantUpFailed = 2920,
	eSE_ItemEnchantUpFailed_ItemNotFound = 2921,
	eSE_ItemEnchantUpFailed_LimitEnchant = 2922,
	eSE_ItemEnchantUpFailed_LimitItem = 2923,
	eSE_ItemEnchantUpFailed_LimitGold = 2924,

	// 아이템 패키지 슬롯
	eSE_ItemUsePackage_Failed = 2930,
	eSE_ItemUsePackage_NotExistItem = 2931,
	eSE_ItemUsePackage_NotExistReward = 2932,

	// 용병 - 마법의 뽑기
	eSE_MercenaryDrawFailed = 3000,
	eSE_MercenaryDrawFailed_LimitVIP = 3001,
	eSE_MercenaryDrawFailed_LimitTime = 3002,
	eSE_MercenaryDrawFailed_MercenaryAdd = 3003,
	eSE_MercenaryDrawFailed_MahonAdd = 3004,
	eSE_MercenaryDrawFailed_LimitCash = 3005,
	eSE_MercenaryDrawFailed_BonusAdd = 3006,
	eSE_MercenaryDrawFailed_LimitDailyCnt = 3007,
    eSE_MercenaryDrawFailed_LimitMercenary = 3008,

	// 영웅 뽑기
	eSE_HeroItemDrawFailed = 3010,
	eSE_HeroItemDrawFailed_LimitTime = 3011,
	eSE_HeroItemDrawFailed_AddItem = 3012,
	eSE_HeroItemDrawFailed_BonusItem = 3013,
	eSE_HeroItemDrawFailed_LimitVIP = 3014,
	eSE_HeroItemDrawFailed_LimitCost = 3015,
	eSE_HeroItemDrawFailed_LimitDailyCnt = 3016,
	eSE_HeroItemDrawFailed_LimitItemCnt = 3017,

	// 용병 뽑기
	eSE_MercenaryItemDrawFailed = 3020,
	eSE_MercenaryItemDrawFailed_LimitTime = 3021,
	eSE_MercenaryItemDrawFailed_AddItem = 3022,
	eSE_MercenaryItemDrawFailed_BonusItem = 3023,
	eSE_MercenaryItemDrawFailed_LimitVIP = 3024,
	eSE_MercenaryItemDrawFailed_LimitCost = 3025,
	eSE_MercenaryItemDrawFailed_LimitDailyCnt = 3026,
	eSE_MercenaryItemDrawFailed_LimitItemCnt = 3027,

	// 상점 - 마법의 물건 교환
	eSE_ShopMahonChangeFailed = 3100,
	eSE_ShopMahonChangeFailed_LimitCost = 3101,
	eSE_ShopMahonChangeFailed_ItemAddFailed = 3102,
	eSE_ShopMahonChangeFailed_ListIdxError = 3103,
	eSE_ShopMahonChangeFailed_AlreadyBought = 3104,
	// 마법의 물건 리스트 갱신
	eSE_ShopMahonGetListFailed = 3110,
	// 마법의 물건 수동 갱신
	eSE_ShopMahonRefresh_CASHFailed = 3120,
	eSE_ShopMahonRefresh_CASHFailed_LimitCost = 3121,
	eSE_ShopMahonRefresh_CASHFailed_LimitCount = 3122,

	// 상점 - 마몬의 물건 교환
	eSE_MahonChangeFailed = 3130,
	eSE_MahonChangeFailed_LimitCost = 3131,
	eSE_MahonChangeFailed_ItemAddFailed = 3132,
    eSE_MahonChangeFailed_MecenaryID_Missmatch = 3133,

	// 상점 - 아이템 교환
	eSE_ShopItemChangeFailed = 3200,
	eSE_ShopItemChangeFailed_LimitCost = 3202,
	eSE_ShopItemChangeFailed_ListIdxError = 3203,
	eSE_ShopItemChangeFailed_AlreadyBought = 3204,

	// 교환 상점 - 아이템 교환 리스트
	eSE_ExShopItemGetListFailed = 3600,
	// 교환 상점 - 아이템 교환 리스트 갱신
	eSE_ExShopItemRefreshList_CASHFailed = 3610,
	eSE_ExShopItemRefreshList_CASHFailed_LimitCost = 3611,
	eSE_ExShopItemRefreshList_CASHFailed_LimitCount = 3612,

	// 토벌전 보상 교환 상점 - 리스트
	eSE_ExShopWorldUserBossGetListFailed = 3700,
	// 토벌전 보상 교환 리스트 갱신
	eSE_ExShopWorldUserBossRefreshList_CASHFailed = 3710,
	eSE_ExShopWorldUserBossRefreshList_CASHFailed_LimitCost = 3711,
	eSE_ExShopWorldUserBossRefreshList_CASHFailed_LimitCount = 3712,
	// 토벌전 보상 교환 - 구매
	eSE_ExShopWorldbossChangeFailed = 3750,
	eSE_ExShopWorldbossChangeFailed_ListIdxError = 3751,
	eSE_ExShopWorldbossChangeFailed_AlreadyBought = 3752,
	eSE_ExShopWorldbossChangeFailed_LimitCost = 3753,
	eSE_ExShopWorldbossChangeFailed_ItemAddFailed = 3754,

	// 결투장 보상 교환 상점 - 리스트
	eSE_ExShopPVPGetListFailed = 3800,
	// 결투장 보상 교환 리스트 갱신
	eSE_ExShopStadiumRefreshList_CASH = 3801,
	eSE_ExShopStadiumRefreshList_CASH_LimitCost = 3802,
	eSE_ExShopStadiumRefreshList_CASH_LimitCount = 3803,
	// 결투장 보상 교환 - 구매
	eSE_ExShopPVPChangeFailed = 3810,
	eSE_ExShopPVPChangeFailed_ListIdxError = 3811,
	eSE_ExShopPVPChangeFailed_LimitCost = 3812,
	eSE_ExShopPVPChangeFailed_AlreadyBought = 3813,
	eSE_ExShopPVPChangeFailed_ShopListGetFailed = 3814,

	// 상점 일반 구매 - 아이템 구매 리스트
	eSE_NormalShopGetListFailed = 3900,
	// 일반 상점 구매 - 구매 요청
	eSE_NormalShopBuyItemFailed = 3910,
	eSE_NormalShopBuyItemFailed_NotExistShopData = 3911,
	eSE_NormalShopBuyItemFailed_ListIdx = 3912,
	eSE_NormalShopBuyItemFailed_AlreadyBought = 3913,
	eSE_NormalShopBuyItemFailed_LimitCost = 3914,
	// 상점 일반 구매 - 캐시 구매 갱신
	eSE_ShopNormalRefreshList_CASHFailed = 3930,
	eSE_ShopNormalRefreshList_CASHFailed_LimitCost = 3931,
	eSE_ShopNormalRefreshList_CASHFailed_LimitCount = 3932,

	// vip 선물
	eSE_ExVIPGiftBoxFailed = 4000,
	eSE_ExVIPGiftBoxFailed_LimitVIP = 4001,
	eSE_ExVIPGiftBoxFailed_AlreadyBought = 4002,
	eSE_ExVIPGiftBoxFailed_LimitCash = 4003,
    eSE_ExVIPGiftBoxFailed_PostSendFailed = 4004,

	// 교환 캐시 구매
	eSE_ExShopBuyCashFailed = 4950,
	eSE_ExShopBuyCashFailed_KindError = 4951,
	eSE_ExShopBuyCashFailed_CashAddFailed = 4952,
	eSE_ExShopBuyCashFailed_ProductIDMissMatch = 4953, // PID가 맞지 않음

	// 교환 캐시로 골드 구매
	eSE_ExShopBuyGoldByCashFailed = 4960,
	eSE_ExShopBuyGoldByCashFailed_KindError = 4961,
	eSE_ExShopBuyGoldByCashFailed_GoldAddFailed = 4962,
	eSE_ExShopBuyGoldByCashFailed_LimitCash = 4963,
	eSE_ExShopBuyGoldByCashFailed_LimitVIP = 4964,

	// 교환 캐시로 스테미너 구매
	eSE_ExShopBuyStaminaByCashFailed = 4980,
	eSE_ExShopBuyStaminaByCashFailed_KindError = 4981,
	eSE_ExShopBuyStaminaByCashFailed_StaminaAddFailed = 4982,
	eSE_ExShopBuyStaminaByCashFailed_LimitCash = 4983,
	eSE_ExShopBuyStaminaByCashFailed_LimitVIP = 4984,
    eSE_ExShopBuyStaminaByCashFailed_LimitPlayPoint = 4985, // 기력을 보충할 때 사용하는 플레이포인트의 수치가 안맞음

	// 패키지 구매
	eSE_ExShopBuyPackageFailed = 4990,
    eSE_ExShopBuyPackageFailed_AddPurchaseList = 4991,
    eSE_ExShopBuyPackageFailed_LimitPurchaseCount = 4992,
    eSE_ExShopBuyPackageFailed_PackageError = 4993,
    eSE_ExShopBuyPackageFailed_PurchaseCount = 4994,
	eSE_ExShopBuyPackageFailed_CashAddFailed = 4995,
	eSE_ExShopBuyPackageFailed_ProductIDMissMatch = 4996, // PID가 맞지 않음

	// 미션
	eSE_MissionClearFailed = 5200,
	eSE_MissionClearFailed_MissionIDError = 5201,
	eSE_MissionClearFailed_AlreadyCleared = 5202,
	eSE_MissionClearFailed_RewardGold = 5203,
    eSE_MissionClearFailed_RewardExp = 5204,
    eSE_MissionClearFailed_RewardItem = 5205,
    eSE_MissionClearFailed_RewardMercenary = 5206,
    eSE_MissionClearFailed_RewardRuby = 5207,
    eSE_MissionExpireUpdateFailed = 5220,
    eSE_MissionExpireUpdateFailed_NotExpired = 5221,

	// 시간 벌기 출석체크
	eSE_AttendanceFailed = 5300,
	eSE_AttendanceFailed_CreateFailed = 5301,
	eSE_AttendanceFailed_UpdateFailed = 5302,
	eSE_AttendancePostSendFailed = 5303,
	
	// Wisper
	eSE_WisperTimeOut = 5400,	// typeEffectClient 는 유저가 친구가 아니면, alert를 하지 않음
	eSE_WisperFailed = 5401,

	// Chatting logon
	eSE_ChattingLogonFailed = 5410,
	eSE_ChattingLogonFailed_UserFull = 5411,
	eSE_ChattingLogonFailed_NotExistChannel = 5412,

	// 영웅 스킬 레벨업
	eSE_SkillLevelupFailed = 6000,
	eSE_SkillLevelupFailed_SkillIdx = 6001,
	eSE_SkillLevelupFailed_HeroIDError = 6002,
	eSE_SkillLevelupFailed_SkillTableIDError = 6003,
	eSE_SkillLevelupFailed_LimitSkillLevel = 6004,
	eSE_SkillLevelupFailed_LimitGold = 6005,

	// 스킬 장착
	eSE_SkillEquipFailed = 6010,
	eSE_SkillEquipFailed_SlotNumError = 6011,
	eSE_SkillEquipFailed_SkillIdxError = 6012,
	eSE_SkillEquipFailed_CharOrClassTyNotMatch = 6013,
	eSE_SkillEquipFailed_DuplicateEquip = 6014,
	
	// 타운 기록 조회
	eSE_FarmRecordFailed = 6050,
	eSE_FarmRecordFailed_FarmServerError = 6051,

	// 농장 습격 리스트 조회
	eSE_FarmPlunderListFailed = 6070,
	eSE_FarmPlunderListFailed_FarmServerError = 6071, // 농장 서버가 닫혀있는 상태 (간혹 보일 수 있음)
	eSE_FarmPlunderListFailed_NotStarted = 6072, // 농장을 시작하지 않은 유저 (튜토리얼 끝낸 유저만 볼 수 있음)
	eSE_FarmPlunderListFailed_TimeLimit = 6073, // 10분 유지 조건이 충족되지 않음
	eSE_FarmPlunderListFailed_ZeroReceived = 6074, // 보내줄 유저가 없음 (없을 수 없긴한데 있다고 함)

	// 농장 약탈 시작
	eSE_FarmPlunderStartFailed = 6080,
	eSE_FarmPlunderStartFailed_FarmServerError = 6081,
	eSE_FarmPlunderStartFailed_LimitAttackCnt = 6082, // 타겟에게 공격한 횟수가 1회를 초과함
	eSE_FarmPlunderStartFailed_TotalAttackCnt = 6083, // 총 공격한 횟수가 최대 공격제한 횟수보다 많음
	eSE_FarmPlunderStartFailed_FarmCompletFirst = 6084,
    eSE_FarmPlunderStartFailed_CheckDeckSetting = 6085,

	// 농장 약탈 결과
	eSE_FarmPlunderResultFailed = 6090,
	eSE_FarmPlunderResultFailed_FarmServerError = 6091,

	// 농장 시작
	eSE_FarmStartFailed = 6100,
	eSE_FarmStartFailed_FarmServerError = 6101,
	eSE_FarmStartFailed_AlredayStart = 6102, // 이미 농장을 시작하였습니다
	eSE_FarmStartFailed_LimitDeck = 6103, // 출전용병 3명을 등록해야 시작할 수 있다.
	eSE_FarmStartFailed_MapIDError = 6104,

	// 농장 마무리
	eSE_FarmCompleteFailed = 6110,
	eSE_FarmCompleteFailed_FarmServerError = 6111,
	eSE_FarmCompleteFailed_NotStarted = 6112, // 레벨업을 시도한 용병이 출전중이지 않은 경우에만 발생
	eSE_FarmCompleteFailed_MercenaryIdxError = 6113, // 1,2,3
	eSE_FarmCompleteFailed_MercenaryLevelUp = 6114,

	// 플런더장 구입
	eSE_FarmBuyPlunderAttackCntFailed = 6120,
	eSE_FarmBuyPlunderAttackCntFailed_FarmServerError = 6121,
	eSE_FarmBuyPlunderAttackCntFailed_LimitCash = 6122,
	eSE_FarmBuyPlunderAttackCntFailed_FarmCompleteFirst = 6123,
	eSE_FarmBuyPlunderAttackCntFailed_NotRunning = 6124, // 출전용병을 내세우지 않는 유저는 잘못된 요청를 보냈음
	eSE_FarmBuyPlunderAttackCntFailed_LimitTotalCnt = 6125, // 4번 이상 약탈을 시도했음 (총 4번 시도할 수 있다. 초과하는 루비를 구입 못함)
	eSE_FarmBuyPlunderAttackCntFailed_UseDefaultAtkFirst = 6126, // 일일 4회 약탈 시도의 1회 기본공격을 먼저 소비해줘야 루비 구입할 수 있다.

	// 약탈 기록
	eSE_FarmPlunderLogFailed = 6130,
	eSE_FarmPlunderLogFailed_FarmServerError = 6131,

	// 보복전
	eSE_FarmRevengeStartFailed = 6140,
	eSE_FarmRevengeStartFailed_FarmServerError = 6141,
	eSE_FarmRevengeStartFailed_NotExistLog = 6142,
	eSE_FarmRevengeStartFailed_WorngResult = 6143,
	eSE_FarmRevengeStartFailed_LimitByOnce = 6144,
	eSE_FarmRevengeStartFailed_FarmCompleteFirst = 6145,
	eSE_FarmRevengeStartFailed_NotRunning = 6146, // 보복전을 시도함, 내가 출동 중이지 않은데 시작함
	eSE_FarmRevengeResultFailed = 6150,
	eSE_FarmRevengeResultFailed_FarmServerError = 6151,
	eSE_FarmRevengeResultFailed_NotExistLog = 6152,
	eSE_FarmRevengeResultFailed_LimitByOnce = 6153,

	// 계정 삭제
	eSE_DeleteAccountFailed = 6200,
	eSE_DeleteAccountFailed_AccountNotExist = 6201, // 해당 계정은 이미 삭제 되었습니다.

	// 쿠폰 시스템
	eSE_CouponRewardFailed = 6250,                                  // 쿠폰 교환 실패
	eSE_CouponRewardFailed_NotExistCoupon = 6251,                   // 쿠폰이 존재 하지 않음
	eSE_CouponRewardFailed_DateExpired = 6252,                      // 쿠폰 사용 시간 초과
	eSE_CouponRewardFailed_DuplicatedGroup = 6253,                  // 이미 교환한 쿠폰
	eSE_CouponRewardFailed_DuplicatedUseNotAllow = 6254,            // 중복 교환 불가 쿠폰
	eSE_CouponRewardFailed_MaxUseCountOver = 6255,                  // 쿠폰 수량 다 소진
	eSE_CouponEventInfoFailed = 6260,

	// 인벤 편집 함수
    eSE_ItemInvenExpandFailed = 6300,
    /// <summary>
    /// Item inventory and mercenary inventory expansion use the same suffixes 10 apart: LimitRuby
    /// is 6301 and 6311, and AlreadyMax is 6302 and 6312.
    /// </summary>
    eSE_ItemInvenExpandFailed_LimitRuby = 6301, // 아이템 인벤 확장 실패, 루비가 부족
    eSE_ItemInvenExpandFailed_AlreadyMax = 6302, // 아이템 인벤 확장 실패, 이미 최대 한계 만큼 확장을 했음
    eSE_MerInvenExpandFailed = 6310,
    eSE_MerInvenExpandFailed_LimitRuby = 6311, // 용병 인벤 확장 실패, 루비가 부족
    eSE_MerInvenExpandFailed_AlreadyMax = 6312, // 용병 인벤 확장 실패, 이미 최대 한계 만큼 확장을 했음

	// 덱설정
	eSE_Team_InvalidDeck = 7000,
	// 플레이포인트
	eSE_PlayPoint_NotEnough = 7100,
	eSE_PlayPoint_InvalidVip = 7101,

}
