/*
 * Shows one skill as an icon with a level badge and a selection frame. An EquipSkill slot shows a
 * tooltip while pressed. The SetSkillSlotSet overloads bind the widgets on every call. They then
 * load the icon from the skill table, apply the list layout if the option asks for it, set the
 * level badge and clear the selection. SetOption must be called before setup for the list layout
 * to apply, and before a press for the tooltip and camera choice to work.
 */
using UnityEngine;

public class SkillSlot : MonoBehaviour
{
    public enum SlotOption
    {
        None,
        SelectedFrame,
        EquipSkill,
        ListSkill
    }

    public enum eSKILL_TYPE
    {
        NONE,
        HERO,
        MERCENARY,
        TRANSFORMER,
        POPUP,
        CREATE_CHARACTER
    }

    /// <summary>
    /// The table id shown; CreateTooltip passes it on to the tooltip.
    /// </summary>
    private int _iSkillTblId = 0;

    public int SkillTblId
    {
        get
        {
            return _iSkillTblId;
        }
    }

    private UISprite _spSlotBg;
    private UISprite _spSkillIcon;
    private UISprite _spSelected;

    private UISprite _spBgLevel;
    private UILabel _lbLevel;

    //툴팁 관련
    private GameObject _goTooltip = null;
    private SlotOption _eOption;
    private eSKILL_TYPE _eType;

    /// <summary>
    /// Used to show "LV.MAX" in SetActiveLevel and to give the tooltip its level. The setup
    /// overloads replace or keep it in different ways.
    /// </summary>
    public NetSkillData _pSkillInfo = null;

    private void LoadObject()
    {
        _spSlotBg= Utils.GetGameObject(gameObject, "spSlotBg").GetComponent<UISprite>();
        _spSkillIcon = Utils.GetGameObject(gameObject, "spSkillIcon").GetComponent<UISprite>();
        _spSelected = Utils.GetGameObject(gameObject, "spSelected").GetComponent<UISprite>();

        _spBgLevel= Utils.GetGameObject(gameObject, "spBgLevel").GetComponent<UISprite>();
        _lbLevel = Utils.GetGameObject(gameObject, "spBgLevel/lbLevel").GetComponent<UILabel>();
        UIEventListener.Get(gameObject).onPress = OnPressed;
    }

    /// <summary>
    /// Applies the held skill data again. If none is held, nothing changes.
    /// </summary>
    public void UpdateSlotData()
    {
        SetSkillSlotSet(_pSkillInfo);
    }

    /// <summary>
    /// Null data leaves the slot unchanged. The int overload then replaces _pSkillInfo with the
    /// InfoMgr lookup, and the following SetActiveLevel writes the level from data over that
    /// overload's level text.
    /// </summary>
    public void SetSkillSlotSet(NetSkillData data)
    {
        if(data == null)
        {
            return;
        }

        _pSkillInfo = data;
        SetSkillSlotSet(data.iTableID);
        SetActiveLevel(data.iLevel);
    }

    /// <summary>
    /// Reads the level from InfoMgr. When no entry is found, the level badge keeps its previous
    /// state.
    /// </summary>
    public void SetSkillSlotSet(int iSkillTblId, bool isActiveLevel = false)
    {
        _iSkillTblId = iSkillTblId;

        LoadObject();

        SkillTbl pSkillTbl = SkillTblMgr.PTR.Find(iSkillTblId);
        if (pSkillTbl == null)
        {
            // A missing table row clears the slot. SetIcon then returns early on the null row, so
            // the icon stays hidden.
            Clear();
        }

        SetIcon(pSkillTbl);
        ChangeBySlotType();

        //슬롯보유자에게서 레벨정보를 받아옴
        _pSkillInfo = InfoMgr.PTR.GetSkillInfoFromTableId(iSkillTblId);
        if (_pSkillInfo != null)
        {
            SetActiveLevel(_pSkillInfo.iLevel);
        }

        SetSelected(false);
    }

    //용병과 히어로의 경우, NetSkillData클래스를 이용할수없어 해당함수를 조작함.
    public void SetSkillSlotSet(int iSkillTblId, int iSkillLevel, bool isActiveLevel = false)
    {
        _iSkillTblId = iSkillTblId;

        LoadObject();

        SkillTbl pSkillTbl = SkillTblMgr.PTR.Find(iSkillTblId);
        if (pSkillTbl == null)
        {
            Clear();
        }

        SetIcon(pSkillTbl);
        ChangeBySlotType();

        SetActiveLevel(iSkillLevel);
        SetSelected(false);
    }

    public void SetIcon(SkillTbl skillTbl)
    {
        if(skillTbl == null)
        {
            return;
        }

        ObjectUtils.SetActive(_spSkillIcon, true);
        _spSkillIcon.SetSpriteSet(skillTbl.srIcon);      
    }

    /// <summary>
    /// Only ListSkill changes the prefab layout: it hides the background, sets the icon to 90 and
    /// both the frame and the BoxCollider to 120. A BoxCollider must be present on this object.
    /// </summary>
    private void ChangeBySlotType()
    {
        switch(_eOption)
        {
            case SlotOption.ListSkill:
                _spSlotBg.gameObject.SetActive(false);
                _spSkillIcon.width = 90;
                _spSkillIcon.height = 90;
                _spSelected.width = 120;
                _spSelected.height = 120;
                gameObject.GetComponent<BoxCollider>().size = new Vector3(120, 120, 1);
                break;
        }
    }

    /// <summary>
    /// Needs LoadObject to have run first, because _spSelected is dereferenced.
    /// </summary>
    public void SetSelected(bool isActive)
    {       
        ObjectUtils.SetActive(_spSelected.gameObject, isActive);
    }

    /// <summary>
    /// Loads the prefab, attaches the component, and with a parent resets local scale and position
    /// under it.
    /// </summary>
    public static SkillSlot GetObject(Transform parent)
    {
        GameObject pObject = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/SkillSlot");

        SkillSlot pScript = ObjectUtils.AddComponent<SkillSlot>(pObject);
        if (parent != null)
        {
            pScript.transform.parent = parent;
            pScript.transform.localScale = Vector3.one;
            pScript.transform.localPosition = Vector3.zero;
        }

        return pScript;
    }

    public void SetOption(SlotOption option, eSKILL_TYPE type)
    {
        _eOption = option;
        _eType = type;
    }

    void OnPressed(GameObject go, bool isPressed)
    {
        switch(_eOption)
        {
            case SlotOption.SelectedFrame:
                break;
            case SlotOption.EquipSkill:
                CreateTooltip(isPressed);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// On press, picks the camera that renders this slot according to _eType. It converts the
    /// slot's position to screen pixels and subtracts half the screen, so the origin is at the
    /// centre. For example, on a 1280×720 screen a slot at (840, 500) becomes (200, 140). The
    /// tooltip fades in over 0.2 s. On release it fades out and is destroyed after the same 0.2 s.
    /// </summary>
    private void CreateTooltip(bool isPressed)
    {
        if(isPressed == true)
        {
            //툴팁 생성
            Tooltip _pTooltip = Tooltip.GetObject(transform);
            _pTooltip.SetParent(gameObject);

            Camera uiCamera;
            if(_eType == eSKILL_TYPE.MERCENARY)
            {
                uiCamera = GameObject.Find("FrontCamera").GetComponent<Camera>();
            }
            else if (_eType == eSKILL_TYPE.POPUP)
            {
                uiCamera = GameObject.Find("Cam06.Message").GetComponent<Camera>();
            }
            else if (_eType == eSKILL_TYPE.CREATE_CHARACTER)
            {
                uiCamera = GameObject.Find("NGUICamera").GetComponent<Camera>();
            }
            else
            {
                uiCamera = GameObject.Find("Cam03.UI").GetComponent<Camera>();
            }

            Vector3 pos = uiCamera.WorldToScreenPoint(transform.position);
            float posX = pos.x - uiCamera.pixelWidth / 2;
            float posY = pos.y - uiCamera.pixelHeight / 2;
            pos = new Vector3(posX, posY, 0);
            Vector2 size = _spSkillIcon.localSize;
            float scale = transform.localScale.x;
            int lv = 0;
            if (_pSkillInfo != null)
            {
                lv = _pSkillInfo.iLevel;
            }

            _pTooltip.SetSkilltInfo(_iSkillTblId ,size , pos, scale, lv, Tooltip.eShowDirection.BASIC);
            _goTooltip = _pTooltip.gameObject;

            ObjectUtils.SetActive(_spSelected, true);
            ActionUI.SwitchActionAlpha(_goTooltip, false, 0.2f);
        }
        else
        {
            if(_goTooltip == null)
            {
                return;
            }

            ActionUI.SwitchActionAlpha(_goTooltip.gameObject, true, 0.2f);
            Destroy(_goTooltip, 0.2f);
            ObjectUtils.SetActive(_spSelected, false);
        }
    }

    /// <summary>
    /// The badge is shown only for a level above 0. Without held skill data, the text is always
    /// "LV.n". With held data, it becomes "LV.MAX" when HeroSkillManager reports the maximum level.
    /// </summary>
    private void SetActiveLevel(int level)
    {
        bool active = (level > 0) ? true : false;
        ObjectUtils.SetActive(_spBgLevel, active);

        bool isMaxLevel = false;

        if(_pSkillInfo != null)
        {
            isMaxLevel = HeroSkillManager.GetSkillMaxLevelResult(_pSkillInfo);
        }
        else
        {
            _lbLevel.text = string.Format("LV.{0}", level);
            return;
        }

        if (isMaxLevel == false)
        {
            _lbLevel.text = string.Format("LV.{0}", level);
        }
        else
        {
            _lbLevel.text = string.Format("LV.MAX");
        }

    }

    /// <summary>
    /// Loads the widgets if needed, then drops the held data, hides the icon and empties the level
    /// text. The badge and the selection frame keep their current state.
    /// </summary>
    public void Clear()
    {
        if (_spSkillIcon == null)
            LoadObject();

        _pSkillInfo = null;
        ObjectUtils.SetActive(_spSkillIcon, false);
        _lbLevel.text = string.Empty;
    }
}
