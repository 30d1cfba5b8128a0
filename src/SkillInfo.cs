using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Inspector data for one skill. Unity saves public fields by name, so renaming a field drops its
/// stored value in existing prefabs and scenes.
/// </summary>
[System.Serializable]
public class SkillInfo
{
    public float AnimationSpeed = 1.0f;
    /// <summary>
    /// Table id used to look up the cooldown in SkillTblMgr and as the key in SkillInfoTarget's
    /// dictionaries. It must not repeat within one character's list.
    /// </summary>
    public int iTblId;
    public AnimationClip AnimClip;
    public float MoveFrame;
    public GameObject gHitEffect;//EffectFile
    public AudioClip acHitSound;
    public float fSoundVolume;

    public AnimationClip AnimClipSecond;
    public AnimationClip AnimClipThird;

    public bool bLeftAttack;
    /// <summary>
    /// Lists start empty rather than null in instances made with new, so they can be iterated
    /// without checks.
    /// </summary>
    public List<I2> lsRightHitFrame = new List<I2>();
    public List<I2> lsLeftHitFrame = new List<I2>();

    public int iLatkBeginFrame;
    public int iLatkEndFrame;

    public bool bRightAttack;
    public int iRatkBeginFrame;
    public int iRatkEndFrame;

    // 원거리 공격 체크
    public bool bProjectile;

    public List<I1F1G2> lsProjectiles = new List<I1F1G2>();

    public int nAttackMinCount;
    public int nAttackMaxCount;
    public float fAttackLoopTime;
    public int nArrowrainFrame;
    public float fArrowrainRadius;
    public GameObject gArrowrainColl;
    public GameObject gArrowrainPos;



    public List<I1F1G2> lsAttackScope = new List<I1F1G2>();

    public bool bAttackScope;

    // 연속 공격 체크
    public bool bMultiHitScope;
    public bool bMultiHit;
    public int iMultiHitCount;
    public float fMultiHitTimeRepeat;
    public multiInfo pMultiHitInfo = new multiInfo();
    public List<multiColl> lsMultiHitColl = new List<multiColl>();

    //연타 여부 체크
    public bool bCombo;
    public int iComboBeginFrame;
    public int iComboEndFrame;
    /// <summary>
    /// When bCombo is set, only COMBO_FIRST puts the skill in the starting combo list. Other orders are
    /// keyed by id at first and enter the combo list only when ComboOrderChange picks them.
    /// </summary>
    public eCOMBO_ORDER eComboOrder;
    public bool bComboOrderChange;
    public eCOMBO_ORDER eComboType;

    //넉백 여부 체크
    public bool bKnockback;
    public float fKnockbackDistance;
    public float fKnockbackSpeed;
    //스턴 체크
    public bool bStun;
    public GameObject gStunFx;
    public StunType eStunType;
    public float fStunFrame;
    public float fStunRange;

    //구르기 체크
    public bool bRoll;
    public float fRollDistance;
    public float fRollSpeed;

    //앞으로 이동
    public bool bForward;
    public int iSforwardFrame;
    public int iMforwardFrame;
    public int iEforwardFrame;

    public float fForwardDistance;
    public float fForwardSpeed;

    //돌진 공격 check
    public bool bDashAtk;
    public float fDashDistance;
    public float fDashSpeed;
    public int iDashBeginFrame;
    public int iDashEndFrame;
    public int iDashSKillId;

    //근거리 이동
    public bool bApproachAttackRange;
    public float fApproachDistance;

    //전진조작
    public bool bForwardControl;
    public int nFowardControl;
    public List<I2F3> lsFowardControl = new List<I2F3>();

    //카메라
    public bool bCameraFx;
    public int iCameraFxFrame;
    public CameraProcedure.ShakeTimingType CameraShakeTiming;
    public CameraShakeType CameraShake;
    public CameraAniType CameraAni;

    public bool bEffectSound;

    // 애니메이션에 Add Effect Sound할지 체크/
    // 첫타 에펙트 사운드
    // 연타 에펙트 사운드
    public List<F2G2A1> lsEffectSounds = new List<F2G2A1>();
    public bool bAniSettingEffectSound;

    //추가로 재생되는 효과음(애니메이션에 넣을수 없는 효과음)
    public List<F2E1G2A1> lsPlusEffectSounds = new List<F2E1G2A1>();

    //파일에서 읽는 에펙트 사운드
    public List<FxSoundSet> lsFirstEffectSounds = new List<FxSoundSet>();
    public List<FxSoundSet> lsSecondEffectSounds = new List<FxSoundSet>();
    public List<FxSoundSet> lsThirdEffectSounds = new List<FxSoundSet>();

    //메테오
    public bool bMeteor;
    public List<I2F1G4A2> lsMeteor = new List<I2F1G4A2>();

    //이동중 스킬(몬스터스킬)
    public bool bMoveSpeed;
    public int iStartFrame;
    public float fMoveSpeed;
    public float fMoveSpeedTime;
    public float fMoveSpeedDistance;

    //Script Write
    public string ScriptName;

    public bool bPull;
    public int istartPullFrame;
    public int iPullFrame;
    public float fPullDistance;
    public float fPullSpeed;
    public GameObject gPullPos;

    public bool bSkillDirection;
    public Color cBackGoundColor;

// 스킬 시전중 카메라 움직임
    public int iSkillDirectionFrame;
    public float fSkillDirectionTime;
    public float fSkillDirectionPercent;
    public bool bSkillDirectionPercent;
    //시작점만 있으면 되니까 굳이 리스트로 할 필요 X
    public GameObject gSkillDirectionPos;
    public GameObject gStopEffect;
    public float fStopTime;
    public GameObject gStopEffectPos;
    public int iEndSkillFrame;

    //이동 모션 추출.
    public bool bAniMoveClip;
    public AnimationClip AniMoveClip;

    //무적 추가
    public bool bPersonalUnbeatable;
    public float fKeepUnbeatableTime;

    public bool bCrashPass;
    public float fKeepCrashPassTime;
    public bool bUnbeatable;
    public UnbeatableActionType eUnbeatableAction;
    public int nUnbeatablePercent;
    public int nUnbeatableFrame;
    public GameObject gUnbeatableEffect;
    public Transform tEffectPos;
    public AudioClip acUnbeatableSound;

    //지면공격 추가.
    public bool bGroundTarget;
    public List<cGroundTarget> lsGTarget = new List<cGroundTarget>();

    //이동 범위 공격
    public bool bMoveRangeAttack;
    public int iMoveRangeStartFrame;
    public float fMoveRangeRadius;
    public float fMoveRangeSpeed;
    public GameObject gMoveRangeStartPos;
    public GameObject gMoveRangeEndPos;
    public GameObject gMoveRangeEffect;

    //스킬 효과에 따른 자신의 애니메이션 속도 변경
    public bool bSpeInfo;
    public int nFrame;

    public bool bMyMoveAniSpeed;
    public int nMyFrame;
    public float fMyMoveAniTime;
    public float fMyMoveSpeed;
    public float fMyAniSpeed;
    public float fMySpeedPer;

    //스킬 효과에 따른 타겟(적)애니메이션 속도 변경
    public bool bTargetMoveAniSpeed;
    public float fMoveAniTime;
    public float fTargetMoveSpeed;
    public float fTargetAniSpeed;
    public float fTargetSpeedPer;

    public GameObject gSpeedUpEffect;
    public GameObject gSpeedUpEffectPos;

    // 결과.
    public bool bPropertySetting;
    public PropertyType ePropertyType;
    public float fPropertyPersendt;
    public float fPropertyTime;

    public bool bMoveStop;
    public float fMoveStop;
    public float fMoveStopTime;

    //땅에 일정 범위 만큼 장판효과 부과.
    public bool bGroundBomb;
    public float fGroundFrame;
    public float fGroundRadius;
    public float fGroundSpeed;
    public GameObject gGroundStartPos;

    public GameObject gMoveEffect;
    public GameObject gGroundEffect;
    public GameObject gBobEffect;

    //Dot 버프, Buff, Debuff 관계 정의.
    public bool bBuffDebuff; //Buff, Debuff 정의.
    public bool bDotBuff;
    public GameObject gDotBuffEffect;
    
    //Blood Effect -> Self HP Heal.
    public bool bBlood;
    public GameObject gBloodEffect;
    public GameObject gBloodEndEffect;
    public float fBloodQuantity;
    public float fBloodPersent;

    //전체적인 형태.
    public SkillType eType;

    //충전샷.
    public bool bChargingStart;
    public float fChargingStartFrame;

    //순간이동(텔포)
    public bool bTeleport;
    public int nTeleportFrame;
    public TeleportType eTeleportType;

    public bool bTeleportSet;
    public int nTeleportSetFrame;
    public float nTeleportSetLength;
    public TeleportType eTeleportSetType;
    public GameObject gTeleportSetEffect;
    public GameObject gTeleportSetPos;
    public AnimationClip TeleportSetAnim;
    public AudioClip TeleportSetSound;
 
    //에니매이션 정지
    public bool bAniStop;
    public int nAniStopFrame;
    public GameObject gAniStopEnEffect;
    public List<GameObject> gAniStopEffect = new List<GameObject>();

    //순간변신 스킬.
    public bool bTargetTransform;
    public int nTransformFrame;
    public GameObject gTransformStartEffect;
    public GameObject gTransformEndEffect;
    public List<cTransformTarget> lsTransform = new List<cTransformTarget>();

    //타겟 선택스킬(?)
    public bool bTargetSelect;
    public int nTargetSelectFrame;
    public GameObject gTargetSelectEffect;
    public GameObject gTargetSelectRangeEffect;

    //몬스터 소환.
    public bool bSummons;
    public float fSummonsFrame;
    public int nSummonsCount;
    public List<cSummonsMon> lsSummons = new List<cSummonsMon>();

    //체인 공격(보스)
    public bool bChainAttack;
    /// <summary>
    /// New instances get two slots here and five in fSkillLevelPoint. Serialized data replaces
    /// these arrays with their saved lengths.
    /// </summary>
    public int[] nChainDamage = new int[2];
    public GameObject gChainEffect;
    public GameObject gChainHitEffect;
    public int nTargetCount;
    public float fTargetListRange;
    public float fChainMoveSpeed;

    //용병 스킬 레벨에 의한 스킬 변경.
    public bool bSkillLevelRange;
    public eMercenarySkillLevel eLevelType;
    public float[] fSkillLevelPoint = new float[5];

    //서포터 쉴드.
    public bool bSupportShield;
    public float fSupportShieldFrame;
    public int nRandomMinTime;
    public int nRandomMaxTime;
    public GameObject gSupportShieldPos;

    // 이펙트(힐링 이펙트), 피기준 높이,사운드,게임오브젝트 생성.....
    public bool bHeightEffect;
    public GameObject gStartShieldEffect;
    public GameObject gLoopShieldEffect;
    public GameObject gEndShieldEffect;

    public AudioClip aStartShieldSound;
    public AudioClip aLoopShieldSound;
    public AudioClip aEndShieldSound;
}
