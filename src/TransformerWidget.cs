/*
 * A single grid cell for one transformer table row. It shows an active view (icon, name, enchant
 * level, grade stars, in-use mark and seven growth-stone icons) when the player owns that row, or
 * a lock view with the level requirement and ruby price otherwise. Init binds an owned entry and
 * SetLock an unowned one; both store callbacks and call UpdateUI, which refreshes the parts from
 * _pTbl and _pInfo. Icon and buy clicks go through onClickEvent to callbacks supplied by the
 * owning panel. _Awake binds the child objects these methods use, so it must run first.
 */
using UIBase;
using UnityEngine;

public class TransformerWidget : CComponent
{
    /// <summary>
    /// The number of stone slots that MakeStone builds and UpdateStones fills.
    /// </summary>
    private const int STONE_MAN = 7;
    public TransformerTbl _pTbl;
    public TransformerInfo _pInfo;
    private UISprite _spIcon;
    private UILabel _lbName;
    private UILabel _lbEnchant;
    private GameObject _goActive;
    private UISprite _spUse;
    private GameObject _goOddGrade;
    /// <summary>
    /// Five star slots for odd grades; SetGrade shows a centred run of 1, 3 or 5 of them.
    /// </summary>
    private GameObject[] _arrOddGrades = new GameObject[5];
    private GameObject _goEvenGrade;
    /// <summary>
    /// Four star slots for even grades: grade 2 shows the middle two, and grade 4 shows all four.
    /// </summary>
    private GameObject[] _arrEvenGrades = new GameObject[4];
    private GameObject _goLock;
    private UILabel _lbUnlockNotice;
    private UILabel _lbUnlockCost;
    private GameObject _goUnlockDimBtn;
    protected UIGrid _gdStoneGrid;
    protected GameObject _goStone;
    protected System.Collections.Generic.List<TransformerDetailStoneWidget> _lsStoneWidgets = new System.Collections.Generic.List<TransformerDetailStoneWidget>();
    /// <summary>
    /// Pairs of item id and owned count, rebuilt on each UpdateStones call for the stones the
    /// player holds.
    /// </summary>
    protected System.Collections.Generic.List<I2> _lsStoneIdCounts = new System.Collections.Generic.List<I2>();
    /// <summary>
    /// Per-slot item ids, written through ref by SetStoneIconSprite only when the item table has
    /// the id; otherwise the earlier value stays.
    /// </summary>
    [SerializeField] protected int _iStone1TblId = 0;
    [SerializeField] protected int _iStone2TblId = 0;
    [SerializeField] protected int _iStone3TblId = 0;
    [SerializeField] protected int _iStone4TblId = 0;
    [SerializeField] protected int _iStone5TblId = 0;
    [SerializeField] protected int _iStone6TblId = 0;
    [SerializeField] protected int _iStone7TblId = 0;
    protected System.Action<TransformerTbl, TransformerInfo> _acClickIcon;
    private System.Action<int, int> _cbShowBuyPopup;

    public void Init(TransformerTbl tbl, TransformerInfo info, System.Action<TransformerTbl, TransformerInfo> ac, System.Action<int, int> cbShowBuyPopup)
    {
        _pTbl = tbl;
        _pInfo = info;
        _acClickIcon = ac;
        _cbShowBuyPopup = cbShowBuyPopup;

        UpdateUI();
    }

    /// <summary>
    /// Used for unowned rows; it sets only the table and the buy callback, so _pInfo and the icon
    /// callback keep whatever they held before.
    /// </summary>
    public void SetLock(TransformerTbl tbl, System.Action<int, int> cbShowBuyPopup)
    {
        _pTbl = tbl;
        _cbShowBuyPopup = cbShowBuyPopup;
        UpdateUI();
    }

    /// <summary>
    /// Ownership is decided first, which chooses between the active and lock views. MakeStone must
    /// run before UpdateStones so the stone widget list has seven entries to index.
    /// </summary>
    public void UpdateUI()
    {
        CheckHavingTransformer(_pTbl.i_id);
        SetIcon();
        _InitName();
        _InitUse();
        SetEnchant();
        SetGrade();
        MakeStone();
        UpdateStones();
        CheckAccountLevel();
        SetUnlockConditionAncCost();
    }

    public void onClickEvent(GameObject btn)
    {
        switch (btn.name)
        {
            case "spIcon":
                // The null-conditional call matters because a widget set only through SetLock may
                // have no icon callback.
                _acClickIcon?.Invoke(_pTbl, _pInfo);
                break;
            case "btnBuy":
                // Passes the table id as the index and the ruby price as the cost.
                _cbShowBuyPopup?.Invoke(_pTbl.i_id, _pTbl.iRubyPrice);
                break;
        }
    }

    protected override void _Awake()
    {
        base._Awake();

        // The icon and the buy button share onClickEvent, which dispatches on the object names
        // spIcon and btnBuy.
        _spIcon = Utils.GetGameObject(base.gameObject, "spIcon").GetComponent<UISprite>();
        UIEventListener.Get(_spIcon.gameObject).onClick = onClickEvent;
        _lbName = Utils.GetGameObject(base.gameObject, "lbName").GetComponent<UILabel>();
        _lbEnchant = Utils.GetGameObject(base.gameObject, "lbEnchant").GetComponent<UILabel>();
        _goActive = Utils.GetGameObject(base.gameObject, "Active");
        _spUse = Utils.GetGameObject(_goActive, "spUse").GetComponent<UISprite>();
        _goOddGrade = Utils.GetGameObject(_goActive, "OddGrade");
        _arrOddGrades[0] = Utils.GetGameObject(_goOddGrade, "Star1");
        _arrOddGrades[1] = Utils.GetGameObject(_goOddGrade, "Star2");
        _arrOddGrades[2] = Utils.GetGameObject(_goOddGrade, "Star3");
        _arrOddGrades[3] = Utils.GetGameObject(_goOddGrade, "Star4");
        _arrOddGrades[4] = Utils.GetGameObject(_goOddGrade, "Star5");

        _goEvenGrade = Utils.GetGameObject(_goActive, "EvenGrade");
        _arrEvenGrades[0] = Utils.GetGameObject(_goEvenGrade, "Star1");
        _arrEvenGrades[1] = Utils.GetGameObject(_goEvenGrade, "Star2");
        _arrEvenGrades[2] = Utils.GetGameObject(_goEvenGrade, "Star3");
        _arrEvenGrades[3] = Utils.GetGameObject(_goEvenGrade, "Star4");

        _gdStoneGrid = Utils.GetGameObject(_goActive, "StoneWidget/Grid").GetComponent<UIGrid>();
        _goStone = Utils.GetGameObject(_goActive, "StoneWidget/Stone");

        _goLock = Utils.GetGameObject(base.gameObject, "Lock");
        _lbUnlockNotice = Utils.GetGameObject(_goLock, "lbUnlockNotice").GetComponent<UILabel>();
        GameObject goBtn = Utils.GetGameObject(_goLock, "btnBuy");
        UIEventListener.Get(goBtn).onClick = onClickEvent;
        _lbUnlockCost = Utils.GetGameObject(goBtn, "lbCost").GetComponent<UILabel>();
        _goUnlockDimBtn = Utils.GetGameObject(goBtn, "spDim");
    }

    private void SetIcon()
    {
        if (_pTbl == null)
        {
            return;
        }
        _spIcon.SetSpriteSet(_pTbl.srBigIcon);
    }

    protected void _InitName()
    {
        // !_lbName uses Unity's object truthiness, so a destroyed label also causes an early
        // return.
        if (_pTbl == null || !_lbName)
        {
            return;
        }

        string name = null;
        StringMgr.PTR.GetChangeMonStr(_pTbl.iString, out name);
        // An empty lookup keeps the previous label text; the grade colour is applied either way.
        if (!string.IsNullOrEmpty(name))
        {
            _lbName.text = name;
        }

        _lbName.color = Const.GetGradeColor(_pTbl.iinfo_grade);
    }

    private void SetEnchant()
    {
        int iEnchantLv = 0;
        if (_pInfo != null)
        {
            iEnchantLv = _pInfo.iEnchantLv;
        }

        // Example: enchant level 3 shows "+3", and a widget with no info shows "+0".
        _lbEnchant.text = string.Format("+{0:#0}", iEnchantLv);
    }

    private void SetGrade()
    {
        if (_pTbl == null)
        {
            return;
        }

        // Parity picks which star row is shown. A grade without a case, such as 6 or 7, shows its
        // row but leaves the stars as they were.
        int mod = _pTbl.iinfo_grade % 2;
        if (mod != 0)
        {
            ObjectUtils.SetActive(_goOddGrade, true);
            ObjectUtils.SetActive(_goEvenGrade, false);
            switch (_pTbl.iinfo_grade)
            {
                case 1:
                    ObjectUtils.SetActive(_arrOddGrades[0], false);
                    ObjectUtils.SetActive(_arrOddGrades[1], false);
                    ObjectUtils.SetActive(_arrOddGrades[2], true);
                    ObjectUtils.SetActive(_arrOddGrades[3], false);
                    ObjectUtils.SetActive(_arrOddGrades[4], false);
                    break;
                case 3:
                    ObjectUtils.SetActive(_arrOddGrades[0], false);
                    ObjectUtils.SetActive(_arrOddGrades[1], true);
                    ObjectUtils.SetActive(_arrOddGrades[2], true);
                    ObjectUtils.SetActive(_arrOddGrades[3], true);
                    ObjectUtils.SetActive(_arrOddGrades[4], false);
                    break;
                case 5:
                    ObjectUtils.SetActive(_arrOddGrades[0], true);
                    ObjectUtils.SetActive(_arrOddGrades[1], true);
                    ObjectUtils.SetActive(_arrOddGrades[2], true);
                    ObjectUtils.SetActive(_arrOddGrades[3], true);
                    ObjectUtils.SetActive(_arrOddGrades[4], true);
                    break;
            }
        }
        else
        {
            ObjectUtils.SetActive(_goOddGrade, false);
            ObjectUtils.SetActive(_goEvenGrade, true);
            switch (_pTbl.iinfo_grade)
            {
                case 2:
                    ObjectUtils.SetActive(_arrEvenGrades[0], false);
                    ObjectUtils.SetActive(_arrEvenGrades[1], true);
                    ObjectUtils.SetActive(_arrEvenGrades[2], true);
                    ObjectUtils.SetActive(_arrEvenGrades[3], false);
                    break;
                case 4:
                    ObjectUtils.SetActive(_arrEvenGrades[0], true);
                    ObjectUtils.SetActive(_arrEvenGrades[1], true);
                    ObjectUtils.SetActive(_arrEvenGrades[2], true);
                    ObjectUtils.SetActive(_arrEvenGrades[3], true);
                    break;
            }
        }
    }

    protected void _InitUse()
    {
        if (_pInfo == null)
        {
            return;
        }

        // The in-use mark compares against the transformer of the first team entry.
        if (_pInfo.iServerId == InfoMgr.PTR._lsTeamInfo[0].iTransformer)
        {
            _spUse.gameObject.SetActive(true);
        }
        else
        {
            _spUse.gameObject.SetActive(false);
        }
    }

    protected void UpdateStones()
    {
        if (_pTbl == null)
        {
            return;
        }
        TransformerGrowTbl stoneIdTable = TransformerGrowTblMgr.PTR.Find(_pTbl.iinfo_grow_table_id);
        if (stoneIdTable == null)
        {
            return;
        }
        // The list is cleared before refilling so counts don't pile up across updates.
        _lsStoneIdCounts.Clear();
        SetStoneIconSprite(stoneIdTable.iitem_id_1, _lsStoneWidgets[0], ref _iStone1TblId);
        SetStoneIconSprite(stoneIdTable.iitem_id_2, _lsStoneWidgets[1], ref _iStone2TblId);
        SetStoneIconSprite(stoneIdTable.iitem_id_3, _lsStoneWidgets[2], ref _iStone3TblId);
        SetStoneIconSprite(stoneIdTable.iitem_id_4, _lsStoneWidgets[3], ref _iStone4TblId);
        SetStoneIconSprite(stoneIdTable.iitem_id_5, _lsStoneWidgets[4], ref _iStone5TblId);
        SetStoneIconSprite(stoneIdTable.iitem_id_6, _lsStoneWidgets[5], ref _iStone6TblId);
        SetStoneIconSprite(stoneIdTable.iitem_id_7, _lsStoneWidgets[6], ref _iStone7TblId);
    }

    protected void MakeStone()
    {
        // Stones are built only once; later calls find the existing children and return.
        int potCount = _gdStoneGrid.GetChildList().Count;
        if (potCount > 0)
        {
            return;
        }

        if (!_gdStoneGrid || !_goStone)
        {
            return;
        }

        for (int count = 0; count < STONE_MAN; ++count)
        {
            GameObject goStone = Utils.Instantiate(_goStone);
            goStone.SetActive(true);
            // Clones are named Stone1 to Stone7, and Init receives the same 1-based slot number.
            goStone.name = string.Format("Stone" + (count + 1));
            Utils.AddChild(_gdStoneGrid.gameObject, goStone);
            var eStone = goStone.GetComponent<TransformerDetailStoneWidget>();
            // Only clones that carry a TransformerDetailStoneWidget are added to _lsStoneWidgets.
            if (eStone)
            {
                eStone.Init(base.gameObject, count + 1);
                _lsStoneWidgets.Add(eStone);
            }
        }

        // Reposition lays out the newly added children in the grid.
        _gdStoneGrid.Reposition();
    }

    protected void SetStoneIconSprite(int id, TransformerDetailStoneWidget widget, ref int tblid)
    {
        ItemTbl kTbl = ItemTblMgr.PTR.Find(id);
        // An unknown item id leaves both the widget and the ref slot unchanged.
        if (kTbl == null)
        {
            return;
        }
        tblid = id;
        bool bUse = false;

        ItemInfo kItemInfo = InfoMgr.PTR.GetItemInfoFromItemId(id);
        // A stone counts as held when the inventory has an item with that id; its count is then
        // recorded.
        if (kItemInfo != null)
        {
            bUse = true;
            _lsStoneIdCounts.Add(new I2(id, kItemInfo.iCount));
        }

        widget.SetIcon(kTbl.srIcon);
        widget.SwitchEnable(bUse);
        // Stones the player does not hold are dimmed and switched to icon mode; held ones are
        // undimmed.
        if (!bUse)
        {
            widget.SwitchIcon(true);
            widget.SetDim(true);
        }
        else
        {
            widget.SetDim(false);
        }

        GameObject countWin = Utils.GetGameObject(widget.gameObject, "lbCount");
        // The count label is hidden whenever the item exists in the table.
        countWin.SetActive(false);
    }

    private void CheckHavingTransformer(int tblId)
    {
        bool isHaving = false;
        // Scans keys 1 through the dictionary count and skips missing keys. Any entry with the
        // row's table id marks the row as owned.
        for (int i = 1; i <= InfoMgr.PTR._dicTransformerInfos.Count; i++)
        {
            TransformerInfo info;
            InfoMgr.PTR._dicTransformerInfos.TryGetValue(i, out info);
            if (info == null)
            {
                continue;
            }

            if (info.iTableId != tblId)
            {
                continue;
            }

            isHaving = true;
        }

        // The active view and the lock view are exclusive.
        if (isHaving)
        {
            ObjectUtils.SetActive(_goActive, true);
            ObjectUtils.SetActive(_goLock, false);
        }
        else
        {
            ObjectUtils.SetActive(_goActive, false);
            ObjectUtils.SetActive(_goLock, true);
        }
    }

    private void CheckAccountLevel()
    {
        if (_pTbl == null)
        {
            return;
        }
        int iLevel = _pTbl.iNeedAccountLv;
        int iAccountLv = InfoMgr.PTR._kAccountInfo.iAccountLv;
        // The dim overlay covers the buy button while the account level is below the requirement;
        // for example, a requirement of 20 at level 15 shows it.
        if (iLevel <= iAccountLv)
        {
            ObjectUtils.SetActive(_goUnlockDimBtn, false);
        }
        else
        {
            ObjectUtils.SetActive(_goUnlockDimBtn, true);
        }
    }

    private void SetUnlockConditionAncCost()
    {
        if (_pTbl == null)
        {
            return;
        }
        int iLevel = _pTbl.iNeedAccountLv;
        int iCost = _pTbl.iRubyPrice;
        string str = Localize.Get("txt_character_buy_condition");
        // The localized condition string takes the required level as its {0} argument.
        _lbUnlockNotice.text = string.Format(str, iLevel);
        _lbUnlockCost.text = string.Format("{0}", iCost);
    }
}
