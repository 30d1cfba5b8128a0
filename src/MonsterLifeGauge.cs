/*
 * Draws an actor's health gauge that follows the actor on screen, together with a guard bar, up to
 * three buff icons and a buff or debuff caption. Init, or SmInit with packed data, binds the gauge
 * to a transform and picks sprite and draw depths by actor type. LateUpdate projects that
 * transform every frame into a screen-relative position. AddBuffIconInfo and RemoveBuffIconInfo
 * edit an ordered list of skill icons and then redraw every slot by clearing them all and
 * refilling them in list order. Add also plays the caption tween when the skill's text resolves.
 */
using System.Collections.Generic;

using UnityEngine;

public class MonsterLifeGauge : BaseBehaviour
{
    [SerializeField]
    ActorType _eActorType;

    [SerializeField]
    private PvpActorType _ePcpActorType;

    struct BuffIconInfo
    {
        public int iSkillId;
        public string srSpriteName;
    }

    UISprite mSlider;
    UISprite mSliderBg;         // 체력바 배경
    UISprite mSliderGuardBar;   // 가드 브레이크 게이지바

    Transform _tfPosition;

    List<BuffIconInfo> _lsBuffIconInfo = new List<BuffIconInfo>();
    UIGrid _gdBuffIcons;

    /// <summary>
    /// Three slots match the cap of three enforced in AddBuffIconInfo; SetBuffIcons indexes this
    /// array by list position, so the cap keeps indices in range.
    /// </summary>
    UISprite[] _arrBuffIcon = new UISprite[3];

    /// <summary>
    /// Static, so it is shared by all gauges and recomputed on every Init, e.g. 1920x1080 gives
    /// about 1.778.
    /// </summary>
    public static float m_ScreenRatio; // 화면의 비율

    UILabel _lbBuffFont;
    UILabel _lbDeBuffFont;

    public TweenScale _BuffFontIconTs;
    public TweenAlpha _BuffFontIconTa;
    public TweenPosition _BuffFontIconTp;
    /// <summary>
    /// Every child path must exist, since each lookup result is dereferenced directly.
    /// </summary>
    protected override void onCreate()
    {
        base.onCreate();

        mSlider = Utils.GetGameObject( obj, "spBar" ).GetComponent<UISprite>();
        mSliderBg = Utils.GetGameObject( obj, "spBg" ).GetComponent<UISprite>();
        mSliderGuardBar = Utils.GetGameObject(obj, "spGuardBar").GetComponent<UISprite>();

        _gdBuffIcons = Utils.GetGameObject(obj, "BuffGrid").GetComponent<UIGrid>();
        _arrBuffIcon[0] = Utils.GetGameObject(obj, "BuffGrid/BuffIcon1").GetComponent<UISprite>();
        _arrBuffIcon[1] = Utils.GetGameObject(obj, "BuffGrid/BuffIcon2").GetComponent<UISprite>();
        _arrBuffIcon[2] = Utils.GetGameObject(obj, "BuffGrid/BuffIcon3").GetComponent<UISprite>();

        _lbBuffFont     = Utils.GetGameObject(obj, "BuffFont/lbBuffTxt").GetComponent<UILabel>();
        _lbDeBuffFont   = Utils.GetGameObject(obj, "BuffFont/lbDeBuffTxt").GetComponent<UILabel>();
    }

    public void Init(ActorType type, PvpActorType pvptype, Transform pos)
    {
        _tfPosition = pos;
        _eActorType = type;
        _ePcpActorType = pvptype;

        // Resulting order, from top down: hero 9 to 11, mercenary 7 and 8, other mercenaries in
        // farm stages 5 and 6, monsters 2 and 3. The guard bar depth is set only for heroes.
        if(type == ActorType.MERCENARY)
        {
            mSlider.spriteName = "ui_hp_gage_01";
            mSlider.depth = 8;
            mSliderBg.depth = 7;

            // 농장 PVP, 용병용 UI로 세팅
            if(PlayMode.eGameMode == GameMode.STAGE && StageMgr.PTR.m_eStageType == StageMgr.eType.FARM)
            {
                if(pvptype == PvpActorType.OTHER_MERCENARY1 || pvptype == PvpActorType.OTHER_MERCENARY2)
                {
                    mSlider.spriteName = "ui_hp_gage_02";
                    mSlider.depth = 6;
                    mSliderBg.depth = 5;
                }
            }
        }
        else if(type == ActorType.MON)
        {
            mSlider.spriteName = "ui_hp_gage_02";
            mSlider.depth = 3;
            mSliderBg.depth = 2;
        }
        else if(type == ActorType.HERO)
        {
            mSlider.depth = 10;
            mSliderGuardBar.depth = 11;
            mSliderBg.depth = 9;
        }

        m_ScreenRatio = (float)Screen.width / Screen.height;
    }

    /// <summary>
    /// Unpacks i1 as the actor type, i2 as the PvP type and g1 as the object to follow.
    /// </summary>
    public void SmInit(I2G2 data)
    {
        ActorType type = (ActorType)data.i1;
        PvpActorType pvpType = (PvpActorType)data.i2;

        Init(type, pvpType, data.g1.transform);
    }

    public void SmUpdateHpUi(float ratio)
    {
        // The ratio goes straight into the fill amount with no clamping here.
        mSlider.fillAmount = ratio;
    }
    

    void LateUpdate()
    {
        if ( _tfPosition == null ) return;

        if ( Camera.main == null ) return;

        // Example: viewport (0.75, 0.25) with ratio 1.778 gives x = (1.5 - 1) * 1.778 = 0.889 and
        // y = 0.5 - 1 = -0.5; z is taken from the target.
        Vector3 pos = Camera.main.WorldToViewportPoint(_tfPosition.position);

        // viewport의 x좌표는 실제 값과 다르기 때문에 변형해 준다.
        float x = (pos.x * 2.0f - 1.0f) * m_ScreenRatio;
        float y = pos.y * 2.0f - 1.0f;

        trf.position = new Vector3(x, y, _tfPosition.position.z);

        // HP바 때문에 UIPanel Depth 조절했는데
        // 첫 번째 몹이 위치한 월드 z값의 영향을 받는 문제 입니다.
        Vector3 pos2 = trf.localPosition;
        pos2.z = 0f;
        trf.localPosition = pos2;
    }

    /// <summary>
    /// Ignores repeats and skills missing from the table. When three are already listed the oldest
    /// is dropped, so [A,B,C] plus D becomes [B,C,D]. The caption plays only when something was
    /// actually added.
    /// </summary>
    public void AddBuffIconInfo( int skillId )
    {
        // 이미 같은 스킬의 정보가 포함되어 있으면 리턴
        int iBuffCnt = _lsBuffIconInfo.Count;
        for( int i = 0; i < iBuffCnt; i++ )
        {
            if( _lsBuffIconInfo[i].iSkillId == skillId ) return;
        }
        
        // 스킬 테이블에 해당 스킬이 없으면 리턴
        SkillTbl psktTbl = SkillTblMgr.PTR.Find( skillId );
        if( psktTbl == null ) return;

        // 최대 표시 갯수(3개) 체크
        if( _lsBuffIconInfo.Count >= 3 ) _lsBuffIconInfo.RemoveAt( 0 );

        // 리스트에 추가
        BuffIconInfo sBuffInfo = new BuffIconInfo();
        sBuffInfo.iSkillId      = skillId;
        sBuffInfo.srSpriteName  = psktTbl.srIcon;
        _lsBuffIconInfo.Add( sBuffInfo );

        // 아이콘 다시 출력
        ClearBuffIcons();
        SetBuffIcons();

        PlayBuffFont(skillId);
    }

    void PlayBuffFont(int skillId)
    {
        // Needs all three tweens assigned and a resolved caption string before it restarts them.
        if(_BuffFontIconTs == null || _BuffFontIconTa == null || _BuffFontIconTp == null)
            return;

        bool bufCheck = CheckBufDebuf(skillId);

        if(bufCheck == false)
            return;

        _BuffFontIconTs.ResetToBeginning();
        _BuffFontIconTa.ResetToBeginning();
        _BuffFontIconTp.ResetToBeginning();

        _BuffFontIconTs.Play(true);
        _BuffFontIconTa.Play(true);
        _BuffFontIconTp.Play(true);
    }

    /// <summary>
    /// Returns true whenever the table entry and its string exist. "BSKILL" is tested first, so a
    /// type containing both markers uses the buff label; a type with neither marker leaves both
    /// labels as they were but still returns true.
    /// </summary>
    bool CheckBufDebuf(int skillId)
    {
        SkillTbl t = SkillTblMgr.PTR.Find(skillId);

        if(t == null)
            return false;

        // 버프 폰트 출력.
        string strBuffIconString;

        StringMgr.PTR.GetBuffSkillStr(t.iString, out strBuffIconString);

        if(strBuffIconString == null)
            return false;

        if(t.srSkillFtype.Contains("BSKILL"))
        {
            ObjectUtils.SetActive(_lbBuffFont, true);
            ObjectUtils.SetActive(_lbDeBuffFont, false);

            _lbBuffFont.text = strBuffIconString;
        }
        else if(t.srSkillFtype.Contains("DSKILL") || t.srSkillFtype.Contains("ASKILL"))
        {
            ObjectUtils.SetActive(_lbBuffFont, false);
            ObjectUtils.SetActive(_lbDeBuffFont, true);

            _lbDeBuffFont.text = strBuffIconString;
        }

        return true;
    }


    /// <summary>
    /// Removes the matching entry and redraws; the remaining icons keep their order and shift
    /// toward the first slot.
    /// </summary>
    public void RemoveBuffIconInfo( int skillId )
    {
        if( _lsBuffIconInfo.Count <= 0 ) return;

        for( int i = 0; i < _lsBuffIconInfo.Count; i++ )
        {
            if( _lsBuffIconInfo[i].iSkillId != skillId ) continue;
            _lsBuffIconInfo.RemoveAt( i );
        }

        // 아이콘 다시 출력
        ClearBuffIcons();
        SetBuffIcons();
    }

    /// <summary>
    /// Hides all three slots so that slots no longer backed by the list do not keep showing an old
    /// icon.
    /// </summary>
    void ClearBuffIcons()
    {
        int iMaxIconCnt = _arrBuffIcon.Length;
        for( int i = 0; i < iMaxIconCnt; i++ )
        {
            if( _arrBuffIcon[i] != null )
            {
                ObjectUtils.SetActive( _arrBuffIcon[i], false );
            }
        }
    }

    void SetBuffIcons()
    {
        int iBuffCnt = _lsBuffIconInfo.Count;
        for( int i = 0; i < iBuffCnt; i++ )
        {
            if( _arrBuffIcon[i] != null )
            {
                ExtensionMethod.SetSpriteSet( _arrBuffIcon[i], _lsBuffIconInfo[i].srSpriteName );
                ObjectUtils.SetActive( _arrBuffIcon[i], true );
            }
        }
    }

    /// <summary>
    /// Shows the guard bar if hidden, fills it to ratio and reports a break when ratio is zero or
    /// below: 0 returns true, 0.3 returns false.
    /// </summary>
    bool SetGuardDamage(float ratio)
    {
        if(mSliderGuardBar.gameObject.activeSelf == false)
        {
            ObjectUtils.SetActive(mSliderGuardBar, true);
        }

        bool bGuardBreak = false;

        mSliderGuardBar.fillAmount = ratio;

        if(ratio <= 0.0f)
        {
            bGuardBreak = true;
        }
        else
        {
            bGuardBreak = false;
        }

        return bGuardBreak;
    }

    void SetShieldTypeHpBar(bool isShieldType)
    {
        // 쉴드형 몬스터인 경우, HP바에 쉴드 게이지 표시
        if(mSliderGuardBar == null)
            return;

        // A non-shield actor gets a full bar before it is hidden, so showing it later starts from
        // full.
        if(isShieldType == false)
        {
            mSliderGuardBar.fillAmount = 1.0f;
        }

        ObjectUtils.SetActive(mSliderGuardBar, isShieldType);
    }
}
