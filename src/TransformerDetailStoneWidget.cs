/*
 * Drives one growth stone slot: an icon sprite, a count label, and overlays for the disabled,
 * dimmed and plus states. _Awake binds the child objects by name, starting with the disable
 * overlay shown and the plus hidden. The setters then toggle these parts and skip any part that
 * was not found, except SetCount and SetDim, which expect their parts to exist.
 */
using UnityEngine;

public class TransformerDetailStoneWidget : CComponent
{
    protected UISprite _spIcon;
    protected TouchEventHandler _tehIcon;
    protected UILabel _lbCount;
    protected GameObject _goDisable;
    protected GameObject _goPlus;
    #region Interface
    /// <summary>
    /// 타겟 Go, Idx 설정
    /// </summary>
    public void Init(GameObject target, int i)
    {
        // Points the touch handler at target, turns its click off and appends i to its object
        // name. For example, index 2 turns "sbStoneIcon" into "sbStoneIcon2".
        if (_tehIcon)
        {
            _tehIcon.SetTaret(target);
            _tehIcon.SwitchClick(false);
            _tehIcon.gameObject.name = _tehIcon.gameObject.name + i;
        }
    }

    public void SetIcon(string name)
    {
        if (_spIcon)
        {
            _spIcon.SetSpriteSet(name);
        }
    }
    public void SetCount(int count)
    {
        // A count of zero is drawn in grey, and any other count in near white.
        if (count == 0)
        {
            _lbCount.color = new Color(0.44f, 0.48f, 0.53f);
        }
        else
        {
            _lbCount.color = new Color(0.9f, 0.9f, 1f);
        }
        _lbCount.text = string.Format("{0}", count);
    }
    public void SwitchIcon(bool b)
    {
        if (_tehIcon)
        {
            _tehIcon.SwitchClick(b);
        }
    }
    public void SwitchEnable(bool b)
    {
        if (_goDisable)
        {
            // The disable overlay is shown whenever the enabled flag is false.
            _goDisable.SetActive(!b);
        }
    }
    /// <summary>
    /// 마석의 개수가 0이 아니라면 True
    /// </summary>
    public bool IsEnable()
    {
        // Reads the state back from the overlay; with no overlay it reports false.
        if (_goDisable)
        {
            return !_goDisable.activeSelf;
        }
        return false;
    }
    public void SwitchPlus(bool b)
    {
        if (_goPlus)
        {
            _goPlus.SetActive(b);
        }
    }
    #endregion

    #region TsLibs.CComponent implementations
    protected override void _Awake()
    {
        base._Awake();
        
        // The count label and dim object are looked up only when the icon child exists, so
        // SetCount and SetDim depend on it.
        Transform tf = tfMine.Find("sbStoneIcon");
        if (tf)
        {
            _spIcon = tf.GetComponent<UISprite>();
            _tehIcon = tf.GetComponent<TouchEventHandler>();
            _lbCount = Utils.GetGameObject(this.gameObject, "lbCount").GetComponent<UILabel>();
            _goDim = Utils.GetGameObject(this.gameObject, "spDim");
        }

        tf = tfMine.Find("spDisable");
        if (tf)
        {
            _goDisable = tf.gameObject;
            SwitchEnable(false);
        }

        tf = tfMine.Find("spPlus");
        if (tf)
        {
            _goPlus = tf.gameObject;
            SwitchPlus(false);
        }
    }
    #endregion

    GameObject _goDim;
    public void SetDim(bool bActive)
    {
        _goDim.SetActive(bActive);
    }
}
