/*
 * Drives one party member's portrait button in the in-game HUD: an HP bar with a trailing sub bar,
 * a circular skill gauge with a pulsing ready effect, a death mask and a guard bar. onCreate looks
 * up the child sprites by path and keeps this component disabled, so the display changes only
 * through calls to the public setters. SetDead and SetRevival combine those bar setters with
 * collider, mask and effect toggles. Buff icon requests are not drawn here; they are forwarded, by
 * game mode and by the team stored in Init, to the matching HP gauge of the stage or world boss
 * UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StageFaceButton : BaseBehaviour {
    public UISprite CooltimeSprite;
    public UISprite _spDeathMask;
    public UISprite _spActiveSkillEffect;

    /// <summary>
    /// Lives on the same object as _spActiveSkillEffect and is enabled together with it so the
    /// ready effect pulses while the skill gauge is full.
    /// </summary>
    private TweenAlpha _spActiveSkillEffectAlpha;

    public FadeOutSprite HitMaskFader;
    public TransformQuaker Quaker;
    public float QuakeDurationInS;
    public float HitMaskDurationInS;

    private UISprite _sprIcon;
    private UISprite _sprBarGauge;
    private UISprite _spSkillGuage;
    private UISprite _spGuardHpBar;

    private UISprite _spSubBarGage;
    /// <summary>
    /// Divisor for the sub bar step: each frame it drops by 1/800 = 0.00125 of a full bar.
    /// </summary>
    private float _fSubBarGageSmoothSpeed = 800f;

    private System.Action<GameObject> _cbOnClick;

    /// <summary>
    /// Set by Init; chooses which HP gauge AddBuffIcon and RemoveBuffIcon forward to.
    /// </summary>
    private eTeam _eActorType;

    private static Dictionary<string, int> DEFAULT_RATE_POWER_SKILL;

    /// <summary>
    /// Skill id to icon object; _RepositonIcons lays icons out in the dictionary's enumeration
    /// order, and SetDead empties it.
    /// </summary>
    private Dictionary<int, GameObject> _dicBuffIcons = new Dictionary<int, GameObject>();

    private Transform _tfBuffIconRoot;

    public bool IsDead { get; set; }

    protected override void onCreate()
    {
        base.onCreate();
        enabled = false;
        _sprIcon = ObjectUtils.GetChild<UISprite>(this, "sprIcon");
        _sprBarGauge = ObjectUtils.GetChild<UISprite>(this, "LifeGauge/ForegroundSprite");
        _spSkillGuage = ObjectUtils.GetChild<UISprite>(this, "SkillGauge/sprSkillGauge");
        _spGuardHpBar = Utils.GetGameObject(gameObject, "spGuardBar").GetComponent<UISprite>();
        _tfBuffIconRoot = ObjectUtils.GetChild(this, "IconGrid");
        _spSubBarGage = Utils.GetGameObject(gameObject, "LifeGauge/spSubLifeGage").GetComponent<UISprite>();
        _spDeathMask = Utils.GetGameObject(gameObject, "spDeathMask").GetComponent<UISprite>();

        var obj = Utils.GetGameObject(gameObject, "spActiveSkillEffect");
        _spActiveSkillEffect = obj.GetComponent<UISprite>();
        _spActiveSkillEffectAlpha = obj.GetComponent<TweenAlpha>();

        // If the skill gauge already starts full, the ready effect is shown from the start.
        if (_spSkillGuage.fillAmount >= 1f)
        {
            _spActiveSkillEffect.enabled = true;
            _spActiveSkillEffectAlpha.enabled = true;
        }

        IsDead = false;
    }

    public void Init(string icon, eTeam type)
    {
        // The icon and cooldown sprite are hidden first, so with a null or empty icon the button
        // stays blank and inactive while the team is still recorded.
        _InactiveAll();

        _eActorType = type;

        if (string.IsNullOrEmpty(icon))
            return;

        SetIcon(icon);

        // Init only ever activates the object; it never deactivates it.
        if (gameObject.activeSelf == false)
        {
            gameObject.SetActive(true);

        }
    }

    public void SetIcon(string srIcon)
    {
        _sprIcon.gameObject.SetActive(true);
        _sprIcon.SetSpriteSet(srIcon);
    }


    public void SetCallback(System.Action<GameObject> cb)
    {
        _cbOnClick = cb;
    }

    /// <summary>
    /// value is a fill fraction; at 0 or below the death mask is shown and the ready effect stops
    /// pulsing.
    /// </summary>
    public void SetBarValue(float value)
    {
        // The whole update is skipped while inactive, since StartCoroutine below cannot start on
        // an inactive object.
        if (!gameObject.activeSelf) { return; }

        if (_sprBarGauge == null)
            return;

        _sprBarGauge.fillAmount = value;
        if (_sprBarGauge.fillAmount <= 0)
        {
            _spDeathMask.enabled = true;
            _spActiveSkillEffectAlpha.enabled = false;
        }
        else
        {
            _spDeathMask.enabled = false;
        }

        // Each call starts its own coroutine; earlier ones keep running until their loop ends.
        StartCoroutine(ActionHpGage());
    }

    /// <summary>
    /// Starts the sub bar at the new main fill and lowers it by 1/_fSubBarGageSmoothSpeed per frame
    /// while it is not below the main fill, giving up if the object is deactivated; with main fill
    /// 0.5, the sub bar goes 0.5 then 0.49875 and the loop ends.
    /// </summary>
    IEnumerator ActionHpGage()
    {
        _spSubBarGage.fillAmount = _sprBarGauge.fillAmount;

        while (_sprBarGauge.fillAmount <= _spSubBarGage.fillAmount)
        {
            if (!gameObject.activeSelf) { yield break; }

            _spSubBarGage.fillAmount -= (1f / _fSubBarGageSmoothSpeed);

            yield return null;
        }
    }

    

    public void SetSkillGuageValue(float value, bool IsHero)
    {
        if (_spSkillGuage == null)
            return;

        _spSkillGuage.fillAmount = value;

        
        // Because of the enabled checks, only crossing the value 1 in either direction turns the
        // effect and its alpha tween on or off.
        if (value >= 1f)
        {
            if (!_spActiveSkillEffect.enabled)
            {
                _spActiveSkillEffect.enabled = true;
                _spActiveSkillEffectAlpha.enabled = true;
            }
        }
        if (value < 1f && _spActiveSkillEffect.enabled)
        {
            _spActiveSkillEffect.enabled = false;
            _spActiveSkillEffectAlpha.enabled = false;
        }

        

    }

    public void SwitchCircularGaugeState(bool state)
    {
        _spSkillGuage.SetActive(state);
    }

    public void SetDead()
    {
        collider.enabled = false;

        // A skill value of 0 hides the ready effect and a bar value of 0 shows the death mask, but
        // SetBarValue returns early on an inactive object, so the mask is also set directly below.
        SetSkillGuageValue(0, false);
        SetBarValue(0);

        _spDeathMask.enabled = true;

        IsDead = true;
        _spActiveSkillEffect.enabled = false;

        // The buff icon record and the icon grid's children are both emptied so no icons survive
        // into a revival.
        _dicBuffIcons.Clear();
        _tfBuffIconRoot.ClearChilds();
    }

    public void SetRevival()
    {
        collider.enabled = true;

        // Refills both gauges; the ready effect is switched on again below even when
        // SetSkillGuageValue already enabled it.
        SetSkillGuageValue(1, true);
        SetBarValue(1);

        _spDeathMask.enabled = false;

        _spActiveSkillEffect.enabled = true;

        IsDead = false;
    }



    private void _InactiveAll()
    {
        _sprIcon.gameObject.SetActive(false);

        if (CooltimeSprite != null)
            CooltimeSprite.gameObject.SetActive(false);
    }

    /// <summary>
    /// Dead buttons and skill ids missing from the table are ignored, as are teams other than the
    /// three listed and game modes other than STAGE and WORLDBOSS; RemoveBuffIcon has no dead
    /// check, so removals are still forwarded after death.
    /// </summary>
    public void AddBuffIcon(int skillId)
    {
        if (IsDead)
            return;

        var skillTbl = SkillTblMgr.PTR.Find(skillId);

        if (skillTbl == null)
        {
            return;
        }

        if (PlayMode.eGameMode == GameMode.STAGE)
        {
            switch (_eActorType)
            {
                case eTeam.HERO:
                    StageIngameUI.Inst._pHeroHpGuage.AddBuffIconInfo(skillId);
                    break;
                case eTeam.MERCENARY1:
                    StageIngameUI.Inst._pMerc1HpGuage.AddBuffIconInfo(skillId);
                    break;
                case eTeam.MERCENARY2:
                    StageIngameUI.Inst._pMerc2HpGuage.AddBuffIconInfo(skillId);
                    break;
            }
        }
        else if (PlayMode.eGameMode == GameMode.WORLDBOSS)
        {
            switch (_eActorType)
            {
                case eTeam.HERO:
                    WorldBossInGameUI.Inst._pHeroHpGuage.AddBuffIconInfo(skillId);
                    break;
                case eTeam.MERCENARY1:
                    WorldBossInGameUI.Inst._pMerc1HpGuage.AddBuffIconInfo(skillId);
                    break;
                case eTeam.MERCENARY2:
                    WorldBossInGameUI.Inst._pMerc2HpGuage.AddBuffIconInfo(skillId);
                    break;
            }
        }

    }

    public void RemoveBuffIcon(int skillId)
    {

        if (PlayMode.eGameMode == GameMode.STAGE)
        {
            switch (_eActorType)
            {
                case eTeam.HERO:
                    StageIngameUI.Inst._pHeroHpGuage.RemoveBuffIconInfo(skillId);
                    break;
                case eTeam.MERCENARY1:
                    StageIngameUI.Inst._pMerc1HpGuage.RemoveBuffIconInfo(skillId);
                    break;
                case eTeam.MERCENARY2:
                    StageIngameUI.Inst._pMerc2HpGuage.RemoveBuffIconInfo(skillId);
                    break;
            }
        }
        else if (PlayMode.eGameMode == GameMode.WORLDBOSS)
        {
            switch (_eActorType)
            {
                case eTeam.HERO:
                    WorldBossInGameUI.Inst._pHeroHpGuage.RemoveBuffIconInfo(skillId);
                    break;
                case eTeam.MERCENARY1:
                    WorldBossInGameUI.Inst._pMerc1HpGuage.RemoveBuffIconInfo(skillId);
                    break;
                case eTeam.MERCENARY2:
                    WorldBossInGameUI.Inst._pMerc2HpGuage.RemoveBuffIconInfo(skillId);
                    break;
            }
        }
    }

    /// <summary>
    /// Places icons left to right 34 units apart along x, so the third icon sits at x = 68.
    /// </summary>
    private void _RepositonIcons()
    {
        int cur = 0;

        foreach (var pair in _dicBuffIcons)
        {
            Vector3 v3Position = Vector3.zero;
            v3Position.x = 34 * cur;
            pair.Value.transform.localPosition = v3Position;
            ++cur;
        }
    }

    /// <summary>
    /// Maps a skill to a sprite name: GRAVITY skills always get the movement speed debuff icon,
    /// others are chosen by formula and by BUFF or DEBUFF; null means no icon. Enum.Parse throws if
    /// srType is not a SkillType name.
    /// </summary>
    private static string _ConvertToIconName(int skillId)
    {
        var skillTbl = SkillTblMgr.PTR.Find(skillId);

        if (skillTbl == null)
            return null;
        SkillType eSkillType = (SkillType)System.Enum.Parse(typeof(SkillType), skillTbl.srType);

        if (eSkillType == SkillType.GRAVITY)
        {
            return "debuff_icon_mov_spd";
        }

        // HP, HP recovery, attack speed and dodge formulas, any unlisted formula, and any type
        // other than BUFF or DEBUFF all end with null.
        switch (skillTbl.srFormula)
        {
            case "MonHp":
            case "MonHpRecov":
                return null;
            case "MonAtk":
                {
                    if (eSkillType == SkillType.BUFF)
                    {
                        return "buff_icon_p_atk";
                    }
                    else if (eSkillType == SkillType.DEBUFF)
                    {
                        return "debuff_icon_p_atk";
                    }

                    break;
                }
            case "MonDef":
                {
                    if (eSkillType == SkillType.BUFF)
                    {
                        return "buff_icon_p_def";
                    }
                    else if (eSkillType == SkillType.DEBUFF)
                    {
                        return "debuff_icon_p_def";
                    }

                    break;
                }
            case "MonMagAtk":
                {
                    if (eSkillType == SkillType.BUFF)
                    {
                        return "buff_icon_m_atk";
                    }
                    else if (eSkillType == SkillType.DEBUFF)
                    {
                        return "debuff_icon_m_atk";
                    }

                    break;
                }
            case "MonMagDef":
                {
                    if (eSkillType == SkillType.BUFF)
                    {
                        return "buff_icon_m_def";
                    }
                    else if (eSkillType == SkillType.DEBUFF)
                    {
                        return "debuff_icon_m_def";
                    }

                    break;
                }
            case "MonAtkSpd":
            case "MonDge":
                return null;
            case "MonCritcRat":
                {
                    if (eSkillType == SkillType.BUFF)
                    {
                        return "buff_icon_cri_ratio";
                    }
                    else if (eSkillType == SkillType.DEBUFF)
                    {
                        return "debuff_icon_cri_ratio";
                    }

                    break;
                }
            case "MonCritcDmg":
                {
                    if (eSkillType == SkillType.BUFF)
                    {
                        return "buff_icon_cri_dmg";
                    }
                    else if (eSkillType == SkillType.DEBUFF)
                    {
                        return "debuff_icon_cri_dmg";
                    }

                    break;
                }
        }

        return null;
    }

    /// <summary>
    /// The guard bar is shown on the first damage report; ratio is used directly as its fill.
    /// </summary>
    public void SetGuardDamage(float ratio)
    {
        if (!_spGuardHpBar.gameObject.activeSelf)
        {
            _spGuardHpBar.gameObject.SetActive(true);
        }

        _spGuardHpBar.fillAmount = ratio;
    }

    /// <summary>
    /// Turning the shield type off resets the bar to full first, so it shows a full bar the next
    /// time it is activated.
    /// </summary>
    public void SetShieldTypeHpBar(bool isShieldType)
    {
        if (_spGuardHpBar == null)
            return;

        if (isShieldType == false)
            _spGuardHpBar.fillAmount = 1f;

        _spGuardHpBar.SetActive(isShieldType);
    }
}
