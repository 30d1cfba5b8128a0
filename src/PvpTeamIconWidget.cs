/*
 * Drives one team member's HUD slot in PVP: icon, life bar with a trailing sub bar, skill gauge
 * with a ready effect, guard bar, death mask and a row of buff icons. Init must run first, since
 * it resolves every sprite by child path and activates the object. Buff icons are kept per skill
 * id in a dictionary and laid out again after each add or successful remove. Each icon's sprite
 * name comes from the skill table's formula and its buff or debuff type.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

public class PvpTeamIconWidget : MonoBehaviour
{
    private UISprite _spIcon = null;
    private UISprite _spLifeGauge = null;
    private UISprite _spGuardHpBar = null;
    public UISprite _spSkillGauge = null;
    public UISprite _spDeathMask = null;
    private UISprite _spActiveSkillEffect = null;
    private TweenAlpha _spActiveSkillEffectAlpha = null;
    private Transform _tfBuffIconRoot = null;
    public UISprite _spSubBarGage = null;
    /// <summary>
    /// Holds one icon per skill id; adding an id that already exists replaces the old icon.
    /// </summary>
    private Dictionary<int, GameObject> _dicBuffIcons = new Dictionary<int, GameObject>();

    /// <summary>
    /// Each frame the trailing sub bar drops by 1/800 of a full bar, so draining a whole bar would
    /// take 800 frames.
    /// </summary>
    private float _fSubBarGageSmoothSpeed = 800f;

    public void Init()
    {
        _spIcon = Utils.GetGameObject(gameObject, "sprIcon").GetComponent<UISprite>();
        _spLifeGauge = Utils.GetGameObject(gameObject, "LifeGauge/ForegroundSprite").GetComponent<UISprite>();
        _spGuardHpBar = Utils.GetGameObject(gameObject, "spGuardBar").GetComponent<UISprite>();
        _spSkillGauge = Utils.GetGameObject(gameObject, "SkillGauge/sprSkillGauge").GetComponent<UISprite>();
        _tfBuffIconRoot = Utils.GetGameObject(gameObject, "IconGrid").GetComponent<Transform>();
        _spDeathMask = Utils.GetGameObject(gameObject, "spDeathMask").GetComponent<UISprite>();
        _spSubBarGage = Utils.GetGameObject(gameObject, "LifeGauge/spSubLifeGage").GetComponent<UISprite>();
        GameObject goActiveEffect = Utils.GetGameObject(gameObject, "spActiveSkillEffect");
        _spActiveSkillEffect = goActiveEffect.GetComponent<UISprite>();
        _spActiveSkillEffectAlpha = goActiveEffect.GetComponent<TweenAlpha>();

        this.gameObject.SetActive(true);
    }

    public void SetSprite(string srSprite)
    {
        if (_spIcon == null)
            return;
        _spIcon.SetSpriteSet(srSprite); 
    }

    /// <summary>
    /// hp is a fill fraction from 0 to 1; updates are ignored until Init has run or while the
    /// object is inactive.
    /// </summary>
    public void UpdateHp(float hp)
    {
        if (_spLifeGauge == null)
            return;

        if (!gameObject.activeSelf)
            return;

        _spLifeGauge.fillAmount = hp;

        // At zero or below, the death mask is shown and the skill-ready effect hidden; otherwise
        // the effect follows whether the skill gauge is full.
        if (hp <= 0f)
        {
            _spDeathMask.enabled = true;
        }

        if (hp <= 0f)
        {
            _spActiveSkillEffect.enabled = false;
        }
        else
        {
            _spActiveSkillEffect.enabled = _spSkillGauge.fillAmount >= 1f;
        }

        StartCoroutine(ActionHpGage());
    }

    private IEnumerator ActionHpGage()
    {
        // Starts the sub bar at the current life fill, then lowers it one step per frame for as
        // long as it is not below the life bar.
        _spSubBarGage.fillAmount = _spLifeGauge.fillAmount;

        while (_spLifeGauge.fillAmount <= _spSubBarGage.fillAmount)
        {
            _spSubBarGage.fillAmount -= 1f / _fSubBarGageSmoothSpeed;
            yield return null;
        }
    }

    public void SetSkillGuageValue(float value, bool IsHero)
    {
        if (_spSkillGauge == null)
            return;

        // At 1 or more, the ready effect and its alpha tween are both on; below 1, both are off.
        _spSkillGauge.fillAmount = value;

        if (value >= 1f)
        {
            _spActiveSkillEffect.enabled = true;
            _spActiveSkillEffectAlpha.enabled = true;
        }

        if (value < 1f)
        {
            _spActiveSkillEffect.enabled = false;
            _spActiveSkillEffectAlpha.enabled = false;
        }
    }

    public void AddBuffIcon(int skillId)
    {
        // The new icon is created before the duplicate check, so an existing icon for the same id
        // is destroyed and replaced rather than kept.
        UISprite newIcon = ResourceMgr.PTR.CreateObject<UISprite>("Prefab/UINew/BuffIcon", this._tfBuffIconRoot.transform, Vector3.zero);
        newIcon.spriteName = _ConvertToIconName(skillId);            

        if (_dicBuffIcons.ContainsKey(skillId))
        {            
            RemoveBuffIcon(skillId);
        }
        _dicBuffIcons.Add(skillId, newIcon.cachedGameObject);

        _RepositonIcons();
    }

    public void RemoveBuffIcon(int skillId)
    {
        GameObject go;
        // Unknown ids are ignored; a found icon is destroyed and the remaining icons are laid out
        // again to close the gap.
        bool isFound = _dicBuffIcons.TryGetValue(skillId, out go); 
        if (!isFound)
        {            
            return;
        }        
        _dicBuffIcons.Remove(skillId);
        GameObject.Destroy(go);

        _RepositonIcons();
    }

    private void _RepositonIcons()
    {
        int i = 0;
        foreach (KeyValuePair<int, GameObject> pair in _dicBuffIcons)
        {
            Vector3 dest = Vector3.zero;
            // Icons sit 34 units apart along x in dictionary enumeration order: the first at 0,
            // the second at 34, the third at 68.
            dest.x = 34 * i;
            pair.Value.transform.localPosition = dest;
            ++i;
        }
    }

    private static string _ConvertToIconName(int skillId)
    {        
        // Returns null for an unknown skill id, for listed formulas without an icon (HP, HP
        // recovery, attack speed, dodge), for unlisted formulas, and for types other than BUFF or
        // DEBUFF.
        SkillTbl table = SkillTblMgr.PTR.Find(skillId);
        if (table == null)
        {
            return null;
        }

        // srType must exactly name a SkillType member, or Enum.Parse throws.
        SkillType skillType = (SkillType)System.Enum.Parse(typeof(SkillType), table.srType);
        switch (table.srFormula)
        {
            case "MonHp":
                break;

            case "MonHpRecov":
                break;

            // For example, formula MonAtk on a DEBUFF skill gives debuff_icon_p_atk, and the same
            // formula on a BUFF gives buff_icon_p_atk.
            case "MonAtk":
                if (skillType == SkillType.BUFF)
                {
                    return "buff_icon_p_atk";
                }
                if (skillType == SkillType.DEBUFF)
                {
                    return "debuff_icon_p_atk";
                }
                break;
            case "MonDef":
                if (skillType == SkillType.BUFF)
                {
                    return "buff_icon_p_def";
                }
                if (skillType == SkillType.DEBUFF)
                {
                    return "debuff_icon_p_def";
                }
                break;

            case "MonMagAtk":
                if (skillType == SkillType.BUFF)
                {
                    return "buff_icon_m_atk";
                }
                if (skillType == SkillType.DEBUFF)
                {
                    return "debuff_icon_m_atk";
                }
                break;

            case "MonMagDef":
                if (skillType == SkillType.BUFF)
                {
                    return "buff_icon_m_def";
                }
                if (skillType == SkillType.DEBUFF)
                {
                    return "debuff_icon_m_def";
                }
                break;

            case "MonAtkSpd":
                break;
            case "MonDge":
                break;

            case "MonCritcRat":
                if (skillType == SkillType.BUFF)
                {
                    return "buff_icon_cri_ratio";
                }
                if (skillType == SkillType.DEBUFF)
                {
                    return "debuff_icon_cri_ratio";
                }
                break;

            case "MonCritcDmg":
                if (skillType == SkillType.BUFF)
                {
                    return "buff_icon_cri_dmg";
                }
                if (skillType == SkillType.DEBUFF)
                {
                    return "debuff_icon_cri_dmg";
                }
                break;

            default:
                return null;

        }

        return null;
    }

    public void SwitchHeroIcon(bool isTransformer, PvpTeam type)
    {
        string iconName = string.Empty;

        // My_Team reads the player's heroes from PvpMgr and Enemy_Team reads the opponent's. A
        // transformed hero uses its transform table icon, otherwise its base table icon. Other
        // team values leave the icon unchanged.
        switch (type)
        {
            case PvpTeam.My_Team:
                if (isTransformer)
                {
                    Hero myTransHero = PvpMgr.PTR.GetRealMyTrans;
                    iconName = myTransHero._pTblTrans.srIcon;
                    _spIcon.SetSpriteSet(iconName);
                }
                else if (!isTransformer)
                {
                    Hero myTransHero = PvpMgr.PTR.GetMyHero;
                    iconName = myTransHero._pTbl.srIcon;
                    _spIcon.SetSpriteSet(iconName);
                }
                break;

            case PvpTeam.Enemy_Team:
                if (isTransformer)
                {
                    Hero otherTransHero = PvpMgr.PTR.GetRealOtherTrans;
                    iconName = otherTransHero._pTblTrans.srIcon;
                    _spIcon.SetSpriteSet(iconName);
                }
                else if (!isTransformer)
                {
                    Hero otherTransHero = PvpMgr.PTR.GetOtherHero;
                    iconName = otherTransHero._pTbl.srIcon;
                    _spIcon.SetSpriteSet(iconName);
                }
                break;
        }
    }

    public void SetGuardDamage(float ratio)
    {
        // The guard bar is shown on first damage, and ratio sets its fill fraction.
        if (!_spGuardHpBar.gameObject.activeSelf)
        {
            _spGuardHpBar.SetActive(true);
        }

        _spGuardHpBar.fillAmount = ratio;
    }

    public void SetShieldTypeHpBar(bool isShieldType)
    {
        if (_spGuardHpBar == null)
            return;

        // Switching away from a shield type refills the guard bar before hiding it, so it
        // reappears full.
        if (!isShieldType)
        {
            _spGuardHpBar.fillAmount = 1f;
        }

        _spGuardHpBar.SetActive(isShieldType);
    }
}
