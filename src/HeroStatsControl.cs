/*
 * Fills a hero stat panel. SetLabelHeroStats writes one StatsType into the basic labels, the
 * detail labels and a power value, and SetSkill puts an icon and a touch target into one of four
 * skill buttons. _Awake caches the skill buttons and detail labels. SetSkill runs it on demand
 * through _bInit, but SetLabelHeroStats uses the cached detail labels directly, so _Awake must
 * have run before it. The four basic labels are looked up by path on each write rather than
 * cached.
 */
using UnityEngine;

/// <summary> 캐릭터 스탯 표시에 사용 </summary>
public class HeroStatsControl : CComponent
{
    #region fields
    /// <summary>
    /// SetLabelHeroStats checks this label before use, so the power value is skipped when it is
    /// absent.
    /// </summary>
    protected UILabel _lbPower;

    #region Skill slot UI references
    private UISprite _spSkill1;
    private TouchEventHandler _tehSkill1;

    private UISprite _spSkill2;
    private TouchEventHandler _tehSkill2;

    private UISprite _spSkill3;
    private TouchEventHandler _tehSkill3;

    private UISprite _spSkill4;
    private TouchEventHandler _tehSkill4;
    #endregion

    #region Detail stats UI references
    private UILabel _lbDetailHp;
    private UILabel _lbDetailHpRecov;
    private UILabel _lbDetailPatk;
    private UILabel _lbDetailPdef;
    private UILabel _lbDetailMatk;
    private UILabel _lbDetailMdef;
    private UILabel _lbDetailAtkSpd;
    private UILabel _lbDetailDodge;
    private UILabel _lbDetailCriRatio;
    private UILabel _lbDetailCridmg;
    #endregion

    /// <summary>
    /// True once _Awake has cached every reference; lets SetSkill initialize on first use.
    /// </summary>
    private bool _bInit = false;
    #endregion

    #region Methods

    public void SetLabelHeroStats( StatsType stat )
    {
        // Basic stats
        SetLabelBasicStatHP(stat.iHp);
        SetLabelBasicStatDef(stat.iPdef);
        SetLabelBasicStatPhysicsAtt(stat.iPatk);
        SetLabelBasicStatCriticalAtt(stat.fCriticalDamage);

        // Detail stats
        _lbDetailHp.text = stat.iHp.ToString();
        _lbDetailHpRecov.text = stat.iHpRecover.ToString();
        _lbDetailPatk.text = stat.iPatk.ToString();
        _lbDetailPdef.text = stat.iPdef.ToString();
        _lbDetailMatk.text = stat.iMatk.ToString();
        _lbDetailMdef.text = stat.iMdef.ToString();
        _lbDetailAtkSpd.text = stat.iAtkSpeed.ToString();
        // Float stats print with the default ToString, so 0.25 shows as "0.25" and not as a
        // percentage.
        _lbDetailDodge.text = stat.fDodge.ToString();
        _lbDetailCriRatio.text = stat.fCriticalRatio.ToString();
        _lbDetailCridmg.text = stat.fCriticalDamage.ToString();

        if( _lbPower )
        {
            // Power is physical attack plus magic attack, so 120 and 80 show as 200.
            _lbPower.text = (stat.iPatk + stat.iMatk).ToString();
        }
    }

    public void SetSkill(int i, UIAtlas atlas, string sprite, GameObject g)
    {
        // Makes sure the skill references exist even when SetSkill is called before _Awake has
        // run.
        if (!_bInit) _Awake();
        
        UISprite target = null;
        // Slot numbers 4 to 7 map to skill buttons 1 to 4, so i = 6 fills SkillButton3. Any other
        // number sets neither a sprite nor a touch target.
        switch (i)
        {            
			case 4:
                target = _spSkill1;
                _tehSkill1.SetTaret(g);
                break;
			case 5:
                target = _spSkill2;
                _tehSkill2.SetTaret(g);
                break;
            case 6:
                target = _spSkill3;
                _tehSkill3.SetTaret(g);
                break;
            case 7:
                target = _spSkill4;
                _tehSkill4.SetTaret(g);
                break;
        }

        // The icon gets the new atlas and sprite name only when a slot matched.
        if( target )
        {
            target.atlas = atlas;
            target.spriteName = sprite;
        }
    }

    #region CComponent
    protected override void _Awake()
    {
        base._Awake();

        _lbPower = ObjectUtils.GetChild<UILabel>(this, "lbPowerValue");

        _spSkill1 = ObjectUtils.GetChild<UISprite>(this, "BasicStatView/SkillButton1/sprIcon");
        _tehSkill1 = ObjectUtils.GetOrAddChild<TouchEventHandler>(this, "BasicStatView/SkillButton1/sprFrame");

        _spSkill2 = ObjectUtils.GetChild<UISprite>(this, "BasicStatView/SkillButton2/sprIcon");
        _tehSkill2 = ObjectUtils.GetOrAddChild<TouchEventHandler>(this, "BasicStatView/SkillButton2/sprFrame");

        _spSkill3 = ObjectUtils.GetChild<UISprite>(this, "BasicStatView/SkillButton3/sprIcon");
        _tehSkill3 = ObjectUtils.GetOrAddChild<TouchEventHandler>(this, "BasicStatView/SkillButton3/sprFrame");

        _spSkill4 = ObjectUtils.GetChild<UISprite>(this, "BasicStatView/SkillButton4/sprIcon");
        _tehSkill4 = ObjectUtils.GetOrAddChild<TouchEventHandler>(this, "BasicStatView/SkillButton4/sprFrame");

		// Detail labels are found under DetailStatView; the setters below find the basic labels
		// under BasicStatView.
		Transform tr = ObjectUtils.GetChild(tfMine, "DetailStatView");

        // Detail stats
        _lbDetailHp = ObjectUtils.GetChild<UILabel>(tr, "lbHpValue");
        _lbDetailHpRecov = ObjectUtils.GetChild<UILabel>(tr, "lbRecoveryHpRateValue");
        _lbDetailPatk = ObjectUtils.GetChild<UILabel>(tr, "lbAttValue");
        _lbDetailPdef = ObjectUtils.GetChild<UILabel>(tr, "lbDefValue");
        _lbDetailMatk = ObjectUtils.GetChild<UILabel>(tr, "lbMagicAttValue");
        _lbDetailMdef = ObjectUtils.GetChild<UILabel>(tr, "lbMagicDefValue");
        _lbDetailAtkSpd = ObjectUtils.GetChild<UILabel>(tr, "lbAttSpeedValue");
        _lbDetailDodge = ObjectUtils.GetChild<UILabel>(tr, "lbDodgeValue");
        _lbDetailCriRatio = ObjectUtils.GetChild<UILabel>(tr, "lbCriticalRateValue");
        _lbDetailCridmg = ObjectUtils.GetChild<UILabel>(tr, "lbCriticalAttValue");		

		// Set last, so a later SetSkill call does not repeat these lookups.
		_bInit = true;
    }
    #endregion

    #region Private Methods

    protected void SetLabelBasicStatHP(int _value)
    {
        // Each basic-stat setter finds its label by path on every call instead of using a cached
        // reference.
        UILabel label = Utils.GetGameObject(gameObject, "BasicStatView/lbHpValue").GetComponent<UILabel>();
        label.text = _value.ToString();
    }


    protected void SetLabelBasicStatDef(int _value)
    {
        UILabel label = Utils.GetGameObject(gameObject, "BasicStatView/lbDefValue").GetComponent<UILabel>();
        label.text = _value.ToString();
    }


    protected void SetLabelBasicStatPhysicsAtt(int _value)
    {
        UILabel label = Utils.GetGameObject(gameObject, "BasicStatView/lbPhysicsAttValue").GetComponent<UILabel>();
        label.text = _value.ToString();
    }

    protected void SetLabelBasicStatCriticalAtt(float _value)
    {
        UILabel label = Utils.GetGameObject(gameObject, "BasicStatView/lbCriticalAttValue").GetComponent<UILabel>();
        label.text = _value.ToString();
    }
    #endregion
    #endregion
}
