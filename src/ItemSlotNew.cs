/*
 * Drives one inventory-style slot that can show either an item or a mercenary, with an icon, a
 * grade frame, grade markers or a piece sprite, a level label and a stack count. Both setup paths
 * first bind the child widgets if they are not bound yet. They then look up the table row, store
 * the frame and piece enums, and call SetGrade, SetFrame and SetLevel. SetGrade and SetFrame read
 * the fields stored just before them, so that order must hold. A null info hides every part and
 * resets the stored id and info. Press handling follows the option chosen through SetOption.
 */
using UnityEngine;

public class ItemSlotNew : BaseBehaviour
{
    /// <summary>
    /// Member order matters: the enum values are 0 to 5, so casting a table grade of 2 gives
    /// ui_item_line_02, and ToString yields that sprite name.
    /// </summary>
    public enum GradeFrameName
    {
        None,
        ui_item_line_01,
        ui_item_line_02,
        ui_item_line_03,
        ui_item_line_04,
        ui_item_line_05
        
    }

    /// <summary>
    /// Cast from the grade argument and turned into a sprite name with ToString: grade 3 gives
    /// ui_item_piece_03.
    /// </summary>
    public enum GradePieceName
    {
        None,
        ui_item_piece_01,
        ui_item_piece_02,
        ui_item_piece_03,
        ui_item_piece_04,
        ui_item_piece_05

    }

    /// <summary>
    /// Chosen through SetOption and read in OnPressed; only Tooltip has any effect on a press.
    /// </summary>
    public enum SlotOption
    {
        None,
        SelectedFrame,
        Tooltip

    }

    public ItemInfo _pItemInfo = null;
    private int _iTableId = 0;

    private UISprite _spSlotBg = null;
    private UISprite _spIcon = null;
    private UISprite _spFrame = null;
    private UISprite _spPiece = null;
    private UILabel _lbLevel = null;
    private UILabel _lbItemCnt = null;
    private GameObject _goGrade = null;

    private GameObject _goEffect = null; 
    private GameObject _goTooltip = null;

    private UISprite _spSelected = null;

    private GradeFrameName _eFrame = GradeFrameName.None;
    private GradePieceName _ePiece = GradePieceName.None;
    
    private SlotOption _eOption = SlotOption.None;

    /// <summary>
    /// Binds the child widgets by name under this object and sets OnPressed as the press handler,
    /// replacing any handler set before. Other methods use a null _spIcon to tell that this has not
    /// run yet.
    /// </summary>
    private void LoadObject()
    {        
        _spSlotBg = Utils.GetGameObject(gameObject, "spSlotBg").GetComponent<UISprite>();
        _spIcon = Utils.GetGameObject(gameObject, "spIcon").GetComponent<UISprite>();
        _spFrame = Utils.GetGameObject(gameObject, "spFrame").GetComponent<UISprite>();
        _spPiece = Utils.GetGameObject(gameObject, "spPiece").GetComponent<UISprite>();
        _lbLevel = Utils.GetGameObject(gameObject, "lbLevel").GetComponent<UILabel>();
        _lbItemCnt = Utils.GetGameObject(gameObject, "lbCount").GetComponent<UILabel>();
        _goGrade = Utils.GetGameObject(gameObject, "Grade");
        _spSelected = Utils.GetGameObject(gameObject, "spSelected").GetComponent<UISprite>();
        _goEffect = Utils.GetGameObject(gameObject, "Effect");
        UIEventListener.Get(gameObject).onPress = OnPressed;
    }

    /// <summary>
    /// Keeps the info for GetItemInfo and GetServerId. A null info hides all parts through
    /// DisableSlotParts, which also clears _pItemInfo again.
    /// </summary>
    public void SetItemSlotSet(ItemInfo info)
    {
        _pItemInfo = info;
        if (info != null)
        {
            SetItemSlotSet( info.iTableID, info.iCount, info.iEnchant, info.iLv);
        }
        else
        {
            DisableSlotParts();
        }
    }

    //-------------------------------------------------
    // Public
    //-------------------------------------------------
    public void SetItemSlotSet(int tbleId, int count, int grade, int itemLevel = 0)
    {
        // Binds the widgets lazily, so this works on a slot created through GetObject with no
        // further setup.
        if (_spIcon == null)
        {
            LoadObject();
        }
        
        // Must be stored before SetGrade runs, because SetGrade looks the table row up again by
        // this id to check the category.
        _iTableId = tbleId;

        ItemTbl _pTable = ItemTblMgr.PTR.Find(tbleId);
        if (_pTable == null)
        {
            // An unknown id stops here. The slot keeps whatever it showed before, but _iTableId
            // already holds the new id.
            return;
        }
        _eFrame = (GradeFrameName)_pTable.iInfoGrade;
        _ePiece = (GradePieceName)grade;

        _spSlotBg.gameObject.SetActive(true);
        _spIcon.gameObject.SetActive(true);
        _spIcon.SetSpriteSet(_pTable.srIcon);
        
        // Must follow the two enum assignments above, because SetGrade and SetFrame build their
        // sprite names from _ePiece and _eFrame.
        SetGrade(grade);
        SetFrame(_pTable.iInfoGrade);
        SetLevel(itemLevel);

        // The count label changes only for stackable rows (flag 1). For other rows it keeps its
        // previous state.
        if (_pTable.byinven_is_overlap == 1)
        {
            SetItemCount(count);
        }
    }

    /// <summary>
    /// Same flow as the item version, but with no stack count. It does not touch _pItemInfo unless
    /// info is null.
    /// </summary>
    public void SetMercenarySlotSet(MercenaryInfo info)
    {
        if (info != null)
        {
            SetMercenarySlotSet(info.iTableId, info.iGrade, info.iLv);
        }
        else
        {
            DisableSlotParts();
        }
    }

    public void SetMercenarySlotSet(int tbleId, int grade, int itemLevel = 0)
    {
        if (_spIcon == null)
        {
            LoadObject();
        }

        _iTableId = tbleId;

        MercenaryTbl _pTable = MercenaryTblMgr.PTR.Find(tbleId);
        if (_pTable == null)
        {
            return;
        }
        // The frame comes from the mercenary table's grade and the piece from the argument, as in
        // the item path.
        _eFrame = (GradeFrameName)_pTable.iinfo_grade;
        _ePiece = (GradePieceName)grade;

        _spSlotBg.gameObject.SetActive(true);
        _spIcon.gameObject.SetActive(true);
        _spIcon.SetSpriteSet(_pTable.srIcon);

        SetGrade(grade);
        SetFrame(_pTable.iinfo_grade);
        SetLevel(itemLevel);
    }

    private void OnPressed(GameObject btn, bool isPressed)
    {
        switch (_eOption)
        {
            case SlotOption.SelectedFrame:
                break;
            // Creates the tooltip on press and destroys it on release. A release with no tooltip
            // recorded does nothing.
            case SlotOption.Tooltip:            
                if (isPressed == true)
                {
                    Tooltip _pTooltip = Tooltip.GetObject(transform);
                    Vector3 tempVec = obj.transform.localScale;
                    _goTooltip = _pTooltip.gameObject;
                }
                else
                {
                    if (_goTooltip == null)
                    {
                        return;
                    }
                    Destroy(_goTooltip);
                }
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Grade 0 hides the marker row and the effect. Grade 5 or more turns the effect on, and grades
    /// 1 to 4 leave it as it was. Rows in category 99 show the piece sprite instead of the marker
    /// row.
    /// </summary>
    private void SetGrade(int grade)
    {
        if (grade == 0)
        {
            ObjectUtils.SetActive(_goGrade, false);
            if (_goEffect != null) { _goEffect.SetActive(false); }
            return;
        }
        else if(grade >= 5
            && _goEffect != null)
        {
            _goEffect.SetActive(true);
        }

        

        // The lookup always uses ItemTblMgr, even when the slot was set up from the mercenary
        // table.
        ItemTbl tbl = ItemTblMgr.PTR.Find(_iTableId);
        if (tbl != null && tbl.iinfo_category == 99)
        {
            ObjectUtils.SetActive(_spPiece, true);
            _spPiece.spriteName = _ePiece.ToString();
            return;
        }

        ObjectUtils.SetActive(_goGrade, true);

        // Walks the children of the Grade object in order. The first `grade` children are shown,
        // the rest up to the fifth are hidden, and any child past the fifth stays shown. For
        // example, grade 3 with 7 children shows children 0–2, hides 3–4, and shows 5–6.
        int cnt = 0;
        foreach (Transform obj in _goGrade.transform)
        {
            if (cnt < grade)
            {
                obj.gameObject.SetActive(true);
                ++cnt;
            }
            else if (cnt < 5)
            {
                obj.gameObject.SetActive(false);
                ++cnt;
            }
            else { obj.gameObject.SetActive(true); }
        }
    }
    
    /// <summary>
    /// The sprite comes from _eFrame, which the setup methods must assign first.
    /// </summary>
    private void SetFrame(int quality)
    {
        ObjectUtils.SetActive(_spFrame, true);
        _spFrame.spriteName = _eFrame.ToString();
    }

    private void SetLevel(int level)
    {
        if (level != 0)
        {
            ObjectUtils.SetActive(_lbLevel, true);
            _lbLevel.text = "LV." + level.ToString();
        }
        else
        {
            ObjectUtils.SetActive(_lbLevel, false);
        }        
    }

    private void SetItemCount(int count)
    {
        if (count != 0)
        {
            ObjectUtils.SetActive(_lbItemCnt, true);
            _lbItemCnt.text = count.ToString();
        }
        else
        {
            ObjectUtils.SetActive(_lbItemCnt, false);
        }        
    }

    /// <summary>
    /// Needs a UIPanel on this object. The depth is shifted by one, so 4 becomes 5.
    /// </summary>
    public void SetDepth(int depth)
    {
        transform.GetComponent<UIPanel>().depth = 1 + depth;
    }

    public void SetOption(SlotOption option)
    {
        _eOption = option;
    }

    /// <summary>
    /// Loads the slot prefab and attaches this component. With a parent, it re-parents the slot and
    /// resets its local scale and position so it sits at the parent's origin.
    /// </summary>
    public static ItemSlotNew GetObject(Transform parent)
    {
        GameObject tempGo = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/ItemSlotNew");

        ItemSlotNew pScript = ObjectUtils.AddComponent<ItemSlotNew>(tempGo);
        if (parent != null)
        {
            pScript.transform.parent = parent;
            pScript.transform.localScale = Vector3.one;
            pScript.transform.localPosition = Vector3.zero;
        }

        return pScript;
    }

    public static ItemSlotNew GetObject(Transform parent, string objectName)
    {
        GameObject tempGo = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/ItemSlotNew");

        ItemSlotNew pScript = ObjectUtils.AddComponent<ItemSlotNew>(tempGo);
        if (parent != null)
        {
            pScript.transform.parent = parent;
            pScript.transform.localScale = Vector3.one;
            pScript.transform.localPosition = Vector3.zero;
        }

        return pScript;
    }

    /// <summary>
    /// Calls LoadObject on every call, so the widgets are bound again and the press handler is set
    /// again each time.
    /// </summary>
    public void SetSelected(bool isActive)
    {
        LoadObject();
        _spSelected.gameObject.SetActive(isActive);
    }
        
    public ItemInfo GetItemInfo()
    {
        return _pItemInfo;
    }

    /// <summary>
    /// Returns 0 when no ItemInfo is held, even if a table id was set through the int overload or
    /// SetItemTableId.
    /// </summary>
    public int GetItemTableId()
    {
        if (_pItemInfo == null || _iTableId == 0)
        {
            return 0;
        }

        return _iTableId;
    }

    public void SetItemInfo(ItemInfo itemInfo)
    {
        _pItemInfo = itemInfo;
    }

    public void SetItemTableId(int iTableId)
    {
        _iTableId = iTableId;
    }

    /// <summary>
    /// Each reference is null-checked because this can run before LoadObject has bound anything,
    /// for example when the first setup call passes null.
    /// </summary>
    private void DisableSlotParts()
    {
        if (_spSlotBg) { _spSlotBg.gameObject.SetActive(false); }
        if (_spIcon) { _spIcon.gameObject.SetActive(false); }
        if (_spFrame) { _spFrame.gameObject.SetActive(false); }
        if (_spPiece) { _spPiece.gameObject.SetActive(false); }
        if (_lbLevel) { _lbLevel.gameObject.SetActive(false); }
        if (_lbItemCnt) { _lbItemCnt.gameObject.SetActive(false); }
        if (_goGrade) { _goGrade.gameObject.SetActive(false); }
        if (_spSelected) { _spSelected.gameObject.SetActive(false); }
        if (_goEffect) { _goEffect.gameObject.SetActive(false); }

        _iTableId = 0;
        _pItemInfo = null;
    }

    /// <summary>
    /// Returns 0 when no ItemInfo is held.
    /// </summary>
    public int GetServerId()
    {
        if (_pItemInfo == null)
            return 0;
        return _pItemInfo.iServerId;
    }
}
