/*
 * Drives one equipment widget. A subclass supplies child object paths through _GameObjectNames,
 * and _Awake looks them up under tfMine and caches the label, sprite and slider components it
 * finds. Init then fills those components with the name, level, grade and the icon and frame
 * sprites. Every component is optional: each setter skips whatever was not found. The paths must
 * be set before _Awake runs, because _Awake reads them only once.
 */
using UnityEngine;

public class EquipWidget : CComponent
{
    protected UILabel _lbName;
    protected string _srName;
    protected UILabel _lbLv1;
    protected string _srLv1;
    protected UILabel _lbLv2;
    protected string _srLv2;
    protected UISprite _spIcon;
    protected string _srIcon;
    protected UISprite _spFrame;
    protected string _srFrame;
    protected UISlider _slGrade;
    protected string _srGrade;
    protected TouchEventHandler _tehIcon;

    /// <summary>
    /// A null or empty name leaves the label's current text. The grade fills the slider in steps of
    /// 0.2, so grade 3 gives 0.6 and grade 5 gives 1. A negative grade leaves the slider unchanged.
    /// </summary>
    public virtual void Init(string name, int lv, int grade, UIAtlas iconatlas, string iconsprite, UIAtlas frameatlas, string framesprite)
    {
        if (_lbName && false == string.IsNullOrEmpty(name))
            _lbName.text = name;

        // Both level labels get the same text; for example, lv 12 gives "Lv.12".
        if (_lbLv1)
            _lbLv1.text = "Lv." + lv;

        if (_lbLv2)
            _lbLv2.text = "Lv." + lv;

        if (_slGrade && 0 <= grade)
            _slGrade.value = 0.2f * grade;

        SetIcon(iconatlas, iconsprite);
        SetFrame(frameatlas, framesprite);
    }

    public virtual void Init(string name, int lv, int grade, UIAtlas iconatlas, string iconsprite, UIAtlas frameatlas, string framesprite, GameObject target)
    {
        Init(name, lv, grade, iconatlas, iconsprite, frameatlas, framesprite);
        SetTarget(target);
    }

    /// <summary>
    /// Forwards to the touch handler cached in _Awake, and does nothing when there is none.
    /// </summary>
    public virtual void SetTarget(GameObject g)
    {
        if (_tehIcon)
            _tehIcon.SetTaret(g);
    }

    public void SetIcon(UIAtlas atlas, string name)
    {
        if (_spIcon)
        {
            _spIcon.atlas = atlas;
            _spIcon.spriteName = name;
        }
    }

    public void SetFrame(UIAtlas atlas, string name)
    {
        if (_spFrame)
        {
            _spFrame.atlas = atlas;
            _spFrame.spriteName = name;
        }
    }

    public void SwitchIcon(bool b)
    {
        if (_tehIcon)
            _tehIcon.SwitchClick(b);
    }

    /// <summary>
    /// If tfMine is missing, nothing is cached and every later setter becomes a no-op.
    /// </summary>
    protected override void _Awake()
    {
        base._Awake();

        if (false == tfMine)
            return;

        // A path that is null or not found leaves the field null, which the setters treat as "not
        // present".
        Transform tf = tfMine.FindChild(_srName);
        if (tf)
            _lbName = tf.GetComponent<UILabel>();

        tf = tfMine.FindChild(_srLv1);
        if (tf)
            _lbLv1 = tf.GetComponent<UILabel>();

        tf = tfMine.FindChild(_srLv2);
        if (tf)
            _lbLv2 = tf.GetComponent<UILabel>();

        tf = tfMine.FindChild(_srIcon);
        if (tf)
            _spIcon = tf.GetComponent<UISprite>();

        tf = tfMine.FindChild(_srFrame);
        if (tf)
            _spFrame = tf.GetComponent<UISprite>();

        tf = tfMine.FindChild(_srGrade);
        if (tf)
            _slGrade = tf.GetComponent<UISlider>();

        // Unlike the others, the touch handler is taken from tfMine itself, not from a child.
        _tehIcon = tfMine.GetComponent<TouchEventHandler>();
    }

    /// <summary>
    /// Must run before _Awake, since _Awake resolves these paths only once.
    /// </summary>
    protected void _GameObjectNames(string name, string lv1, string lv2, string icon, string frame, string grade)
    {
        _srName = name;
        _srLv1 = lv1;
        _srLv2 = lv2;
        _srIcon = icon;
        _srFrame = frame;
        _srGrade = grade;
    }
}
