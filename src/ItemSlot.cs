/*
 * Drives one slot widget that shows an item, hero, mercenary, transformer, enemy or boss from its
 * table data, or a bare placeholder icon, and opens a tooltip when pressed. LoadObject looks up
 * the child widgets lazily, once per instance, and is reached through ClearObjects, SetDepth,
 * GetLevelLabel and SetReuseSlotPosition. Each content setter hides everything, then shows only
 * the pieces its record needs: icon, frame, grade stars, class icon, level, enchant or amount. The
 * setters also store the table id, slot type and tooltip type. OnPressed and ShowTooltip later
 * read those fields to choose and fill the tooltip. Inside a reusable scroll view, UpdateData
 * feeds the slot from an ItemCellData, and SetReuseSlotPosition shifts the layout once.
 */
using UnityEngine;

public class ItemSlot : UIReuseScrollViewCell
{
	/// <summary>
	/// Fields prefixed _p hold the bound data record and fields ending in TblId hold the table id
	/// on screen. ClearInfos resets both groups together.
	/// </summary>
	public ItemInfo _pItemInfo;
	public int _iItemTblId;

	public HeroInfo _pHeroInfo;

	public MercenaryInfo _pMercInfo;
	public int _iMercTblId;

	public TransformerInfo _pTransInfo;
	public int _iTransTblId;

	public EnemyInfo _pEnemyInfo;
	public int _iEnemyTblId;

    /// <summary>
    /// Static, so it is shared by every ItemSlot. Each GetObject call that passes a parent
    /// overwrites it for all instances.
    /// </summary>
    private static Transform _tfParent = null;

    /// <summary>
    /// Assigned by the content setters. SetOnlyIcon and the clear methods leave it as it was.
    /// </summary>
    [SerializeField] private eSlotType _eItemSlotType = eSlotType.NONE;

	private UISprite _spSlotBg = null;
	private UISprite _spItemIcon = null;
	private UISprite _spFrame = null;
	private UISprite _spPiece = null;
	private UISprite _spSelected = null;
	private UISprite _spNewIcon = null;
	private UISprite _spClassIcon = null;
	private UISprite _spDimIcon = null;
	private UISprite _spBossIcon = null;
	private UISprite _spEquip = null;
	private UISprite _spSellSelected = null;

	private UILabel _lbLevel = null;
	private UILabel _lbAmount = null;
	private UILabel _lbEnchant = null;
	private UILabel _lbEquip = null;
	private UILabel _lbSellSelectedNumber = null;
	private UILabel _lbLimitLevel = null;
	private UnityEngine.GameObject _goGrade = null;
	/// <summary>
	/// Exactly five star objects. SetGrade and SetDepth index into it directly, so a grade above 5
	/// would run past its end.
	/// </summary>
	private UnityEngine.GameObject[] _arrGradeStars = new UnityEngine.GameObject[5];

    private GameObject _goTooltip = null;

	/// <summary>
	/// Selects which Tooltip fill method ShowTooltip calls. The item, mercenary and enemy setters
	/// overwrite it, and ClearInfos does not reset it.
	/// </summary>
	[SerializeField] private eTooltipType _eTooltipType = eTooltipType.NONE;
	private Tooltip.eShowDirection _eTooltipShowDirection = Tooltip.eShowDirection.BASIC;

	/// <summary>
	/// When false, OnPressed ignores presses. SetSlotMercenary(int, ...) turns it off, and only
	/// SetPossibleShowTooltip turns it back on.
	/// </summary>
	private bool _bIsActiveTooltip = true;

	/// <summary>
	/// Copy of the background widget's size, taken in LoadObject. SetReuseSlotPosition derives its
	/// half-size offset from it.
	/// </summary>
	private Vector3 _vecSlotSize = Vector3.zero;
	private BoxCollider _boxSlot = null;
	private BoxCollider _boxDimSlot = null;

	/// <summary>
	/// m_bIsLoaded limits LoadObject's lookups to one run per instance. m_bIsSetupReuseSlot does
	/// the same for SetReuseSlotPosition, whose offsets would stack if applied twice.
	/// </summary>
	private bool m_bIsLoaded = false;
	private bool m_bIsSetupReuseSlot = false;

	/// <summary>
	/// Name of the scene object whose Camera GetScreenPos uses when the game mode is OUT_GAME.
	/// SetCameraName replaces it.
	/// </summary>
	private string _srCameraName = "Cam03.UI";

	/// <summary>
	/// LOCK, EMPTY, PLUS and BAN are placeholders that SetOnlyIcon maps to sprites. The content
	/// setters assign ITEM, HERO, MERCENARY, TRANSFORMER or ENEMY.
	/// </summary>
	public enum eSlotType
	{
		NONE,
		ITEM,
		HERO,
		MERCENARY,
		TRANSFORMER,
		ENEMY,
		LOCK,
		EMPTY,
		PLUS,
		BAN,
		RANDOM,
	}

	// Depth offsets for SetDepth; the value is the amount added.
	public enum eDepth
	{
		Depth10 = 10,
	}

	/// <summary>
	/// ShowTooltip fills the tooltip only for EQUIP_ITEM, ETC_ITEM, ENEMY and MERCENARY. SKILL and
	/// NONE leave it unfilled.
	/// </summary>
	private enum eTooltipType
	{
		NONE,
		EQUIP_ITEM,
		ETC_ITEM,
		ENEMY,
		MERCENARY,
		SKILL,
	}

    /// <summary>
    /// Resolves every child widget by its path under obj and caches the slot size and both
    /// colliders. It also hooks the press handler. The flag is set first, so every later call
    /// returns at once.
    /// </summary>
    private void LoadObject()
    {
        if (m_bIsLoaded)
        {
			return;
		}
        m_bIsLoaded = true;

		_spSlotBg				= Utils.GetGameObject( obj, "spSlotBg").GetComponent<UISprite>();
		_spItemIcon				= Utils.GetGameObject( obj, "spItemIcon").GetComponent<UISprite>();
		_spFrame				= Utils.GetGameObject( obj, "spFrame").GetComponent<UISprite>();
		_spPiece				= Utils.GetGameObject( obj, "spPuzzle").GetComponent<UISprite>();
		_spSelected				= Utils.GetGameObject( obj, "spSelected").GetComponent<UISprite>();
		_spNewIcon				= Utils.GetGameObject( obj, "spNewIcon").GetComponent<UISprite>();
		_spClassIcon			= Utils.GetGameObject( obj, "spClassIcon").GetComponent<UISprite>();
		_spDimIcon				= Utils.GetGameObject( obj, "spDimIcon").GetComponent<UISprite>();
		_spBossIcon				= Utils.GetGameObject( obj, "spBossIcon").GetComponent<UISprite>();
		_spEquip				= Utils.GetGameObject( obj, "spEquip").GetComponent<UISprite>();
		_spSellSelected			= Utils.GetGameObject( obj, "spSellSelected").GetComponent<UISprite>();

		_lbLevel				= Utils.GetGameObject( obj, "lbLevel").GetComponent<UILabel>();
		_lbAmount				= Utils.GetGameObject( obj, "lbAmount").GetComponent<UILabel>();
		_lbEnchant				= Utils.GetGameObject( obj, "lbEnchant").GetComponent<UILabel>();
		// These two labels are found under the spEquip and spSellSelected objects. They therefore
		// move with those parents when SetReuseSlotPosition shifts only the parents.
		_lbEquip				= Utils.GetGameObject(obj, "spEquip/lbTxt").GetComponent<UILabel>();
		_lbSellSelectedNumber	= Utils.GetGameObject(obj, "spSellSelected/lbNumber").GetComponent<UILabel>();
		_lbLimitLevel			= Utils.GetGameObject( obj, "lbLimitLevel").GetComponent<UILabel>();

		_goGrade	= Utils.GetGameObject( obj, "Grade");
		_arrGradeStars[0] = Utils.GetGameObject( _goGrade, "spStar1");
		_arrGradeStars[1] = Utils.GetGameObject( _goGrade, "spStar2");
		_arrGradeStars[2] = Utils.GetGameObject( _goGrade, "spStar3");
		_arrGradeStars[3] = Utils.GetGameObject( _goGrade, "spStar4");
		_arrGradeStars[4] = Utils.GetGameObject( _goGrade, "spStar5");

		Vector3 vecSlotSize = _spSlotBg.localSize;
		_vecSlotSize = new Vector3( vecSlotSize.x, vecSlotSize.y, vecSlotSize.z);
		// _boxSlot sits on the root object that receives presses. _boxDimSlot sits on the dim
		// overlay and is toggled separately by SetActiveDimIcon and SetActiveBoxColider.
		_boxSlot	= obj.GetComponent<BoxCollider>();
		_boxDimSlot	= _spDimIcon.GetComponent<BoxCollider>();

		// Every press on the root object goes to OnPressed, which opens the tooltip if tooltips
		// are enabled.
		UIEventListener.Get( obj).onPress = OnPressed;

		GetScreenPos();
	}

	/// <summary>
	/// Called by the scroll view when this cell is bound to a data entry. Data that is not an
	/// ItemCellData is ignored and the previous content stays on screen. The data fields are copied
	/// in before dispatching, so the chosen setter sees them.
	/// </summary>
	public override void UpdateData(IReuseCellData CellData)
	{
		ItemCellData itemCellData = CellData as ItemCellData;
		if (itemCellData == null)
        {
			return;
		}

		_pItemInfo = itemCellData.m_pItemInfo;
		_iItemTblId = itemCellData.m_iItemTblId;

		_pMercInfo = itemCellData.m_pMercenaryInfo;
		_iMercTblId = itemCellData.m_iMercenaryTblId;

		// An item instance wins, then an item table id, then a mercenary instance, then a
		// mercenary table id. If none is set, nothing is redrawn and the old visuals remain.
		if (_pItemInfo != null)
        {
			// SetSlotItem(ItemInfo) runs ClearAll. That wipes the mercenary fields assigned just
			// above and the item table id, and the table id is then restored from the instance.
			SetSlotItem(_pItemInfo);
		}
        else if (_iItemTblId != 0)
        {
			SetSlotItem(_iItemTblId);
		}
        else if (_pMercInfo != null)
        {
			SetSlotMercenary(_pMercInfo);
			// Only this branch has a server id, so only a mercenary instance can show the
			// team-participation badge. The table-id branch leaves the badge hidden by
			// ClearObjects.
			SetActiveParticipation(CheckParticipationTeam(_pMercInfo.iServerId));
		}
        else if (_iMercTblId != 0)
        {
			SetSlotMercenary( _iMercTblId);
		}
	}

	/// <summary>
	/// Resets visuals and data, keeps the instance, then hands its table id, count, enchant and
	/// level to the table-id overload, which does the routing. A null instance leaves the slot
	/// blank.
	/// </summary>
	public void SetSlotItem(ItemInfo info = null)
	{   
		ClearAll();
		_pItemInfo = info;

		if (info == null)
        {
			return;
		}
		
		SetSlotItem( info.iTableID, info.iCount, info.iEnchant, info.iLv);
	}

	/// <summary>
	/// Routes a table id to the matching setter. If the id is unknown, the slot stays blank and
	/// _iItemTblId keeps its old value.
	/// </summary>
	public void SetSlotItem(int tableId = 0, int amount = 0, int enchant = 0, int level = 0)
	{
		ClearObjects();
		SetSelected(false);

		ItemTbl tbl = ItemTblMgr.PTR.Find(tableId);
		if (tbl == null)
        {
			return;
		}

		_iItemTblId = tableId;

		// iuse_character 1 goes to hero equipment and 2 to mercenary equipment. Enchant and level
		// are used only on these two paths, and amount only on the others.
		if (tbl.iuse_character == 1)
		{
			SetSlotHeroEquipment( tableId, enchant, level);
		}
        else if ( tbl.iuse_character == 2)
		{
			SetSlotMercenaryEquipment( tableId, enchant, level);
		}
        else
		{
			// Other items are split by category: 99 goes to SetSlotMahon, 98 to SetSlotMaterial,
			// and every other value to SetSlotEtc, each given the amount.
			int category = tbl.iinfo_category;
			if (99 == category)
            {
				SetSlotMahon(tableId, amount);
			}
            else if( 98 == category)
			{
				SetSlotMaterial(tableId, amount);	
			}
            else
			{
				SetSlotEtc( tableId, amount);
			}
		}
	}

	/// <summary>
	/// ClearAll here matters because the table-id overload below does not clear anything itself.
	/// </summary>
	public void SetSlotHeroEquipment(ItemInfo info)
	{
		ClearAll();
		_pItemInfo = info;

		if (info == null)
        {
			return;
		}

		SetSlotHeroEquipment(info.iTableID, info.iEnchant, info.iLv);
	}

	/// <summary>
	/// Expects the caller to have cleared the slot already. Shows the icon, the hero-set frame, the
	/// hero class icon, the grade stars, the enchant and the level, and marks the tooltip
	/// EQUIP_ITEM.
	/// </summary>
	public void SetSlotHeroEquipment(int tableId, int enchant = 0, int level = 1)
	{
		ItemTbl tbl = ItemTblMgr.PTR.Find(tableId);
		if (tbl == null )
        {
			return;
		}

		_iItemTblId = tbl.i_id;

		_eItemSlotType = eSlotType.ITEM;
		_eTooltipType = eTooltipType.EQUIP_ITEM;

		SetItemIcon(tbl.srIcon);
		SetFrame(tbl.iInfoGrade, ItemWearable.HERO);
		SetHeroClassIcon(tbl.iuse_class);
		SetGrade(tbl.iInfoGrade);
		SetEnchant(enchant);
		// Level is raised to at least 1, so the label always shows. A level of 0 or -3 displays
		// "LV.1".
		if (level <= 0)
			level = 1;
		SetLevel(level);
	}

	public void SetSlotMercenaryEquipment(ItemInfo info)
	{
		ClearAll();
		_pItemInfo = info;

		if (info == null)
        {
			return;
		}
		
		SetSlotMercenaryEquipment( info.iTableID, info.iEnchant, info.iLv);
	}

	/// <summary>
	/// Same as the hero version, except the frame uses the default mercenary sprite set and the
	/// class icon uses the mercenary mapping.
	/// </summary>
	public void SetSlotMercenaryEquipment(int tableId, int enchant = 0, int level = 1)
	{
		ItemTbl tbl = ItemTblMgr.PTR.Find(tableId);
		if (tbl == null )
        {
			return;
		}

		_iItemTblId = tbl.i_id;

		_eItemSlotType = eSlotType.ITEM;
		_eTooltipType = eTooltipType.EQUIP_ITEM;

		SetItemIcon(tbl.srIcon);
        SetFrame(tbl.iInfoGrade);
		SetMercenaryClassIcon(tbl.iuse_class);
		SetGrade(tbl.iInfoGrade);
		SetEnchant(enchant);
		if (level <= 0)
			level = 1;
        SetLevel(level);
	}

	public void SetSlotMahon(ItemInfo info, int amount = 0)
	{
		ClearAll();
		_pItemInfo = info;

		if (info == null)
		{
			return;
		}

		SetSlotMahon( info.iTableID, amount);
	}

	/// <summary>
	/// Shows the icon, frame, piece badge by grade, mercenary class icon and amount, and marks the
	/// tooltip ETC_ITEM. Like the equipment overloads, it does not clear the slot first.
	/// </summary>
	public void SetSlotMahon( int tableId, int amount = 0)
	{
		ItemTbl tbl = ItemTblMgr.PTR.Find(tableId);
		if (tbl == null)
        {
			return;
		}

		_iItemTblId = tbl.i_id;

		_eItemSlotType = eSlotType.ITEM;
		_eTooltipType = eTooltipType.ETC_ITEM;

		SetItemIcon( tbl.srIcon);
		SetFrame( tbl.iInfoGrade);
		SetPieceIcon( tbl.iInfoGrade);
		SetMercenaryClassIcon( tbl.iuse_class);
		SetAmount( amount);
	}

	public void SetSlotEtc(ItemInfo info, int amount = 0)
	{
		ClearAll();
		_pItemInfo = info;

		if (info == null)
		{
			return;
		}

		SetSlotEtc(info.iTableID, amount);
	}

	/// <summary>
	/// Shows only the icon and amount: no frame, stars or class icon. It clears the visuals itself,
	/// so it can also be called directly.
	/// </summary>
	public void SetSlotEtc(int tableId, int amount = 0)
	{
		ClearObjects();

		ItemTbl tbl = ItemTblMgr.PTR.Find(tableId);
		if (tbl == null)
        {
			return;
		}

		_iItemTblId = tbl.i_id;

		_eItemSlotType = eSlotType.ITEM;
		_eTooltipType = eTooltipType.ETC_ITEM;

		SetItemIcon(tbl.srIcon);
		SetAmount(amount);
	}

	/// <summary>
	/// Uses ClearObjects rather than ClearAll, so the other data fields keep their values. If the
	/// table id is unknown, the slot stays blank but the hero instance remains stored.
	/// </summary>
	public void SetSlotHero(HeroInfo info)
	{
		ClearObjects();

		if (info == null)
        {
			return;
		}

		_pHeroInfo = info;

		HeroTbl tbl = HeroTblMgr.PTR.Find(info.iTableId);
		if (tbl == null)
		{
			return;
		}

		SetSlotHero( tbl.i_id, info.iLv);
	}

	/// <summary>
	/// Shows the icon, the hero class icon from iclass_main, and the level. Sets the slot type but
	/// not _eTooltipType, and draws no frame or stars.
	/// </summary>
	public void SetSlotHero(int tblId, int level)
	{
		ClearObjects();

		HeroTbl tbl = HeroTblMgr.PTR.Find(tblId);
		if (tbl == null)
        {
			return;
		}

		_eItemSlotType = eSlotType.HERO;

		SetItemIcon(tbl.srIcon);
		SetHeroClassIcon(tbl.iclass_main);
		SetLevel(level);
	}

	/// <summary>
	/// Stores the instance before the table lookup. Enchant and level come from iEnchantLv and iLv.
	/// </summary>
	public void SetSlotMercenary(MercenaryInfo info)
	{
		ClearObjects();

		if (info == null)
        {
			return;
		}

		_pMercInfo = info;

		MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(info.iTableId);
		if (tbl == null)
        {
			return;
		}

		SetSlotMercenary(tbl.i_id, info.iEnchantLv, info.iLv);
	}

	/// <summary>
	/// Unlike the item setters, this also disables the press tooltip. The flag stays off for
	/// whatever the slot shows later until SetPossibleShowTooltip(true) is called.
	/// </summary>
	public void SetSlotMercenary(int tblId, int enchant = 0, int level = 1)
	{
		ClearObjects();

		MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(tblId);
		if (tbl == null)
        {
			return;
		}

		_iMercTblId = tblId;

		_eItemSlotType = eSlotType.MERCENARY;
		_eTooltipType = eTooltipType.MERCENARY;

		SetItemIcon(tbl.srIcon);
		SetFrame(tbl.iinfo_grade);
		SetGrade(tbl.iinfo_grade);
		SetEnchant(enchant);
		SetMercenaryClassIcon(tbl.iclass_main);
        SetLevel(level);
		SetPossibleShowTooltip(false);
	}

	/// <summary>
	/// Passes only the enchant, so the table grade drives both the stars and the frame.
	/// </summary>
	public void SetSlotTransformer(TransformerInfo info)
	{
		ClearObjects();

		if (info == null)
		{
			return;
		}

		_pTransInfo = info;

		TransformerTbl tbl = TransformerTblMgr.PTR.Find(info.iTableId);
		if (tbl == null)
		{
			return;
		}

		SetSlotTransformer(tbl.i_id, info.iEnchantLv);
	}

	/// <summary>
	/// A non-zero grade overrides the table grade for both stars and frame; grade 3 lights three
	/// stars and uses the line_03 frame from the default set. The tooltip type is not assigned
	/// here.
	/// </summary>
	public void SetSlotTransformer(int tblId, int enchant = 0, int grade = 0)
	{
		ClearObjects();

		TransformerTbl tbl = TransformerTblMgr.PTR.Find(tblId);
		if (tbl == null)
		{
			return;
		}

		_iTransTblId = tblId;

		_eItemSlotType = eSlotType.TRANSFORMER;

		SetItemIcon(tbl.srIcon);
		if (0 != grade)
		{
			SetGrade(grade);
			SetFrame(grade);
		}
		else
		{
			SetGrade(tbl.iinfo_grade);
			SetFrame(tbl.iinfo_grade);
		}
		SetEnchant(enchant);
	}

	/// <summary>
	/// ShowTooltip reads the level from _pEnemyInfo for the ENEMY tooltip. This overload is the one
	/// that stores that instance.
	/// </summary>
	public void SetSlotEnemy(EnemyInfo info)
	{
		ClearObjects();

		if (info == null)
        {
			return;
		}

		_pEnemyInfo = info;

		EnemyTbl tbl = EnemyTblMgr.PTR.Find(info.iTableId);
		if (tbl == null)
        {
			return;
		}

		SetSlotEnemy(tbl.i_id, info.iLv);
	}

	/// <summary>
	/// The frame is always grade 1 whatever the enemy. The default level of 0 hides the level
	/// label.
	/// </summary>
	public void SetSlotEnemy(int tblId, int level = 0)
	{
		ClearObjects();

		EnemyTbl tbl = EnemyTblMgr.PTR.Find(tblId);
		if (tbl == null)
        {
			return;
		}

		_iEnemyTblId = tblId;

		_eItemSlotType = eSlotType.ENEMY;
		_eTooltipType = eTooltipType.ENEMY;

		SetItemIcon(tbl.srIcon);
		SetFrame(1);
		SetLevel(level);
	}

	/// <summary>
	/// Forwards no needAmount, so the amount appears as a plain count, hidden when it is 0 or less.
	/// </summary>
	public void SetSlotMaterial(ItemInfo info, int amount = 0)
	{
		ClearObjects();

		if (info == null)
		{
			return;
		}

		_pItemInfo = info;

		ItemTbl tbl = ItemTblMgr.PTR.Find(info.iTableID);
		if (tbl == null)
		{
			return;
		}

		SetSlotMaterial( tbl.i_id, amount);
	}

	public void SetSlotMaterial( int tableId, int amount = 0, int needAmount = 0)
	{
		ClearObjects();

		ItemTbl tbl = ItemTblMgr.PTR.Find(tableId);
		if (tbl == null)
		{
			return;
		}

		_iItemTblId = tableId;

		_eItemSlotType = eSlotType.ITEM;
		_eTooltipType = eTooltipType.ETC_ITEM;

		SetItemIcon(tbl.srIcon);
		// When needAmount is 0, a plain count is shown. Otherwise "amount/needAmount" is always
		// shown, even for amount 0: amount 3 and needAmount 10 give "3/10".
		if (0 == needAmount)
		{
			SetAmount(amount);
		}
		else
		{
			SetNeedAmount(amount, needAmount);
		}
	}

    /// <summary>
    /// Stores the enemy instance for the ENEMY tooltip, then draws it as a boss.
    /// </summary>
    public void SetSlotBoss(EnemyInfo info)
    {
        ClearObjects();

        if (info == null)
        {
            return;
        }

        _pEnemyInfo = info;

        EnemyTbl tbl = EnemyTblMgr.PTR.Find(info.iTableId);
        if (tbl == null)
        {
            return;
        }

        SetSlotBoss(tbl.i_id, info.iLv);
    }

	/// <summary>
	/// Like SetSlotEnemy(int, int), but shows the boss badge instead of a level label.
	/// </summary>
	public void SetSlotBoss(int tblId, int level = 0)
	{
		ClearObjects();

		EnemyTbl tbl = EnemyTblMgr.PTR.Find(tblId);
		if (tbl == null)
		{
			return;
		}

		_iEnemyTblId = tblId;

		_eItemSlotType = eSlotType.ENEMY;
		_eTooltipType = eTooltipType.ENEMY;

		SetItemIcon(tbl.srIcon);
		SetFrame(1);
		ObjectUtils.SetActive( _spBossIcon, true);
	}

	/// <summary>
	/// Placeholder display: clears data and visuals, then picks a sprite for LOCK, EMPTY, PLUS and
	/// BAN only. The icon is then scaled and shown. The slot and tooltip type fields are not
	/// changed.
	/// </summary>
	public void SetOnlyIcon(eSlotType type, float scale = 1f)
	{
		ClearAll();

        if (null == _spItemIcon)
        {
			return;
        }

		string srName = string.Empty;

		switch (type)
		{
			case eSlotType.LOCK:
				{
					srName = "PbTeamUI-ui_teamslot_lock";
				}
				break;

			case eSlotType.EMPTY:
				{
					srName = "PbNCommonUI-ui_item_empty";
				}
				break;

			case eSlotType.PLUS:
				{
					srName = "PbTeamUI-ui_teammanage_empty";
                }
                break;

			case eSlotType.BAN:
				{
					srName = "PbWorldbossUI-ui_merc_empty";
                }
                break;
        }

		_spItemIcon.SetSpriteSet( srName);
		_spItemIcon.transform.localScale = Vector3.one * scale;
		ObjectUtils.SetActive( _spItemIcon, true);
	}

	/// <summary>
	/// Shows any sprite by name. A null name leaves the slot fully cleared.
	/// </summary>
	public void SetOnlyIcon(string spriteName, float iconScale = 1f, int amount = 0) 
	{
		ClearAll();

		if (null == spriteName)
		{
			return;
		}

		SetItemIcon(spriteName);
		// Must run after SetItemIcon, because that call resets the scale to one.
		_spItemIcon.transform.localScale = Vector3.one * iconScale;
		
		// An amount of 0 skips the label. A negative amount reaches SetAmount, which hides it.
		if (0 != amount)
        {
			SetAmount(amount);
		}	
	}

    /// <summary>
    /// Neither clears nor loads, so the widgets must already be loaded and other overlays stay as
    /// they are. The lock icon is drawn at half scale. A positive iLimitLevel adds a label, for
    /// example 12 shows "LV.12".
    /// </summary>
    public void SetSlotLock(int iLimitLevel = 0)
    {
		_spItemIcon.SetSpriteSet("PbTeamUI-ui_teamslot_lock");
		_spItemIcon.transform.localScale = Vector3.one * 0.5f;
		ObjectUtils.SetActive( _spItemIcon, true);

		if (0 < iLimitLevel)
        {
			_lbLimitLevel.text = string.Format("LV.{0:0}", iLimitLevel);
			ObjectUtils.SetActive( _lbLimitLevel, true);
		}
    }

	/// <summary>
	/// Before LoadObject has run, both checked fields are null and the call does nothing.
	/// </summary>
	public void SetSelected(bool selected, int num = 0)
	{
        if (null == _spSelected || null == _lbSellSelectedNumber)
        {
			return;
        }
		
		// A non-zero num switches to the sell mark with its number: (true, 3) shows the sell mark
		// labelled "3". num 0 uses the plain selection mark. In both cases the other mark is
		// hidden.
		if (0 != num)
		{
			ObjectUtils.SetActive( _spSelected, false);
			ObjectUtils.SetActive( _spSellSelected, selected);
			_lbSellSelectedNumber.text = string.Format("{0:0}", num);
		}
		else if (0 == num)
		{
			ObjectUtils.SetActive( _spSelected, selected);
			ObjectUtils.SetActive( _spSellSelected, false);
		}
	}

	/// <summary>
	/// Loads the slot prefab and adds this component to it. With a parent, the slot is reparented,
	/// scaled uniformly and placed at the parent's origin. Without one, its transform is left
	/// untouched.
	/// </summary>
	public static ItemSlot GetObject(Transform parent = null, float scale = 1f)
	{
		GameObject tempObj = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/ItemSlot");
		ItemSlot script = ObjectUtils.AddComponent<ItemSlot>(tempObj);

		if (null != parent)
		{
            // Overwrites the shared static for every slot instance.
            _tfParent = parent;
			script.transform.parent = parent;
            script.transform.localScale = Vector3.one * scale;
            script.transform.localPosition = Vector3.zero;
		}

		return script;
	}

	/// <summary>
	/// Returns the stored instance, or null when none is set. The next two getters behave the same
	/// way for their fields.
	/// </summary>
	public ItemInfo GetItemInfo()
	{
		if (null == _pItemInfo)
        {
			return null;
        }

		return _pItemInfo;
	}

	public MercenaryInfo GetMercenaryInfo()
	{
		if (null == _pMercInfo)
        {
			return null;
        }

		return _pMercInfo;
	}

	public TransformerInfo GetTransformerInfo()
	{
		if (null == _pTransInfo)
		{
			return null;
		}

		return _pTransInfo;
	}

	/// <summary>
	/// Returns Invalid unless both an item instance and its table id are set, so a slot filled by
	/// table id alone reports Invalid. Otherwise the table's iParts value is cast to PartsNew.
	/// </summary>
	public PartsNew GetItemParts()
	{
		if (null == _pItemInfo)
        {
			return PartsNew.Invalid;
		}

		if (0 == _iItemTblId)
        {
			return PartsNew.Invalid;
        }

		ItemTbl tbl = ItemTblMgr.PTR.Find(_iItemTblId);
		return (PartsNew)tbl.iParts;
	}

	/// <summary>
	/// Only a press-down acts; release is ignored here. Each press asks Tooltip.GetObject for a
	/// tooltip under this transform, fills it, then passes it to SwitchActionAlpha.
	/// </summary>
	private void OnPressed( GameObject btn, bool isPressed)
    {
		if (false == _bIsActiveTooltip)
        {
			return;
        }

		if (isPressed)
        {
            _goTooltip = Tooltip.GetObject(this.transform).gameObject;
            ShowTooltip();
			ActionUI.SwitchActionAlpha(_goTooltip, false, 0.2f);
        }
	}

	public void SetTooltipShowDirection(Tooltip.eShowDirection eTooltipShowDirecion)
	{
		_eTooltipShowDirection = eTooltipShowDirecion;
	}

	/// <summary>
	/// Gathers the slot size, the centre-relative screen position and the scale ratio, then calls
	/// the Tooltip fill method that matches _eTooltipType with the stored table id.
	/// </summary>
	private void ShowTooltip()
	{
        Tooltip tooltip = _goTooltip.GetComponent<Tooltip>();

		Vector2 slotSize = _spSlotBg.localSize;
		Vector3 screenPos = GetScreenPos();
        
		// The slot's x scale is passed as the ratio, so a slot shrunk with SetSlotScale(0.5f)
		// passes 0.5.
		float screenRate = this.transform.localScale.x;

		tooltip.SetParent( gameObject);

        switch (_eTooltipType)
        {
            case eTooltipType.EQUIP_ITEM:
				{
					tooltip.SetEquipItemInfo(_iItemTblId, slotSize, screenPos, screenRate, _eTooltipShowDirection);
                }
                break;

            case eTooltipType.ETC_ITEM:
				{
					tooltip.SetEtcItemInfo(_iItemTblId, slotSize, screenPos, screenRate, _eTooltipShowDirection);
                }
                break;

            case eTooltipType.ENEMY:
				{
					// ENEMY and MERCENARY read the level from the stored instance. The slot must
					// therefore have been filled from an EnemyInfo or a MercenaryInfo.
					tooltip.SetEnemytInfo(_iEnemyTblId, slotSize, screenPos, screenRate, _pEnemyInfo.iLv, _eTooltipShowDirection);
                }
                break;

			case eTooltipType.MERCENARY:
				{
					tooltip.SetMercenarytInfo(_iMercTblId, slotSize, screenPos, screenRate, _pMercInfo.iLv, _eTooltipShowDirection);
                }
                break;

			case eTooltipType.SKILL:
                break;
        }
    }

	/// <summary>
	/// Uniform scale. It also becomes the screenRate passed to tooltips.
	/// </summary>
	public void SetSlotScale(float fScale)
	{
		this.transform.localScale = Vector3.one * fScale;
	}

	/// <summary>
	/// Loads the widgets on first use, then hides every overlay. The background stays visible, and
	/// depths, icon scale, label font size and the tooltip flag are left unchanged.
	/// </summary>
	public void ClearObjects()
    {
		LoadObject();

		ObjectUtils.SetActive( _spItemIcon, false);
        ObjectUtils.SetActive( _spFrame, false);
        ObjectUtils.SetActive( _spPiece, false);
        ObjectUtils.SetActive( _spSelected, false);
        ObjectUtils.SetActive( _lbLevel, false);
        ObjectUtils.SetActive( _lbAmount, false);
        ObjectUtils.SetActive( _lbEnchant, false);
        ObjectUtils.SetActive( _lbLimitLevel, false);
        ObjectUtils.SetActive( _goGrade, false);
        ObjectUtils.SetActive( _spClassIcon, false);
        ObjectUtils.SetActive( _spNewIcon, false);
        ObjectUtils.SetActive( _spDimIcon, false);
        ObjectUtils.SetActive( _spBossIcon, false);
        ObjectUtils.SetActive( _spEquip, false);
        ObjectUtils.SetActive( _spSellSelected, false);
    }

    /// <summary>
    /// Drops all data references and table ids. _eItemSlotType, _eTooltipType and the tooltip flag
    /// are left as they are.
    /// </summary>
    public void ClearInfos()
    {
		_pItemInfo = null;
		_iItemTblId = 0;

		_pHeroInfo = null;

		_pMercInfo = null;
		_iMercTblId = 0;

		_pTransInfo = null;
		_iTransTblId = 0;

		_pEnemyInfo = null;
		_iEnemyTblId = 0;
    }

    /// <summary>
    /// The ItemInfo setters call this before storing their instance, because ClearInfos would
    /// otherwise drop it again.
    /// </summary>
    public void ClearAll()
    {
        ClearObjects();
        ClearInfos();
    }

    public void SetActiveNewIcon(bool isActive)
    {
        if ( null == _spNewIcon )
        {
            return;
        }

        ObjectUtils.SetActive( _spNewIcon, isActive);
    }

    /// <summary>
    /// A null name hides the icon. Any other name shows it with that sprite and resets its scale to
    /// one, so callers that want another scale must set it afterwards.
    /// </summary>
    private void SetItemIcon(string iconName)
    {
		if (null == iconName)
        {
			ObjectUtils.SetActive( _spItemIcon, false);
			return;
        }

		ObjectUtils.SetActive( _spItemIcon, true);
        _spItemIcon.SetSpriteSet(iconName);

		_spItemIcon.transform.localScale = Vector3.one;
    }

	public void SetIconMakePixelPerfect()
	{
		_spItemIcon.MakePixelPerfect();
	}

	/// <summary>
	/// A grade of 0 or less hides the frame. The character type chooses between the hero and
	/// mercenary sprite sets, with the mercenary set as the default.
	/// </summary>
	private void SetFrame(int grade, ItemWearable characterType = ItemWearable.MERCENARY)
	{
		if (grade <= 0)
        {
			ObjectUtils.SetActive( _spFrame, false);
			return;
		}

		ObjectUtils.SetActive( _spFrame, true);
		
		// Only grades 1 through 5 select a sprite. Any other positive grade shows the frame with
		// whatever sprite it already had.
		if (characterType == ItemWearable.HERO)
        {
			switch (grade)
			{
				case 1:
                    _spFrame.SetSpriteSet("PbItemslotUI-ui_hero_line_01");
					break;
				case 2:
                    _spFrame.SetSpriteSet("PbItemslotUI-ui_hero_line_02");
					break;
				case 3:
                    _spFrame.SetSpriteSet("PbItemslotUI-ui_hero_line_03");
					break;
				case 4:
                    _spFrame.SetSpriteSet("PbItemslotUI-ui_hero_line_04");
					break;
				case 5:
                    _spFrame.SetSpriteSet("PbItemslotUI-ui_hero_line_05");
					break;
			}
		}
		else if (characterType == ItemWearable.MERCENARY)
        {
			switch (grade)
			{
				case 1:
                    _spFrame.SetSpriteSet("PbItemslotUI-ui_item_line_01");
					break;
				case 2:
                    _spFrame.SetSpriteSet("PbItemslotUI-ui_item_line_02");
					break;
				case 3:
                    _spFrame.SetSpriteSet("PbItemslotUI-ui_item_line_03");
					break;
				case 4:
                    _spFrame.SetSpriteSet("PbItemslotUI-ui_item_line_04");
					break;
				case 5:
                    _spFrame.SetSpriteSet("PbItemslotUI-ui_item_line_05");
					break;
			}
		}
	}

	/// <summary>
	/// All five stars are hidden first, so drawing a lower grade after a higher one leaves no stars
	/// behind; grade 2 lights stars 1 and 2. The grade must not exceed 5.
	/// </summary>
	private void SetGrade(int grade = 0)
	{
		if (grade <= 0)
        {
			ObjectUtils.SetActive( _goGrade, false);
		}
        else
        {
			ObjectUtils.SetActive( _goGrade, true);

			for (int index = 0; index < 5; ++index)
            {
				ObjectUtils.SetActive( _arrGradeStars[index], false);
            }

			for (int index = 0; index < grade; ++index)
            {
				ObjectUtils.SetActive( _arrGradeStars[index], true);
            }
		}
	}

	/// <summary>
	/// A positive enchant shows "+n", so 7 gives "+7". Zero or less hides the label.
	/// </summary>
	private void SetEnchant(int enchant = 0)
	{
		if (enchant <= 0)
        {
			ObjectUtils.SetActive( _lbEnchant, false);
			return;
		}

		ObjectUtils.SetActive( _lbEnchant, true);
		_lbEnchant.text = string.Format("+{0}", enchant);
	}

	/// <summary>
	/// A positive level shows "LV.n", so 30 gives "LV.30". Zero or less hides the label.
	/// </summary>
	private void SetLevel(int level = 0)
	{
		if (level <= 0)
        {
			ObjectUtils.SetActive( _lbLevel, false);
			return;
		}

		ObjectUtils.SetActive( _lbLevel, true);
		_lbLevel.text = string.Format("LV.{0}", level);
	}

    /// <summary>
    /// Loads on demand, so callers can get the label before any setter has run.
    /// </summary>
    public UILabel GetLevelLabel()
    {
        if (null == _lbLevel)
        {
            LoadObject();
        }

        return _lbLevel;
    }

    /// <summary>
    /// The class index and sprite number do not follow the same order: index 2 uses sprite 03 and
    /// index 3 uses sprite 02. Indexes other than 1 to 3 show the icon with its previous sprite.
    /// </summary>
    private void SetHeroClassIcon(int classIndex = 0)
	{
		if (classIndex <= 0)
        {
			ObjectUtils.SetActive( _spClassIcon, false);
			return;
		}

		ObjectUtils.SetActive( _spClassIcon, true);

		switch (classIndex)
		{
			case 1:
                _spClassIcon.SetSpriteSet("PbItemslotUI-i_hero_class_01");
				break;
			case 3:
                _spClassIcon.SetSpriteSet("PbItemslotUI-i_hero_class_02");
				break;
			case 2:
                _spClassIcon.SetSpriteSet("PbItemslotUI-i_hero_class_03");
				break;
		}
	}

	/// <summary>
	/// Indexes map in swapped pairs: 1 and 2, 3 and 4, and 5 and 6 each take the other's sprite
	/// number.
	/// </summary>
	private void SetMercenaryClassIcon(int classIndex = 0)
	{
		if (classIndex <= 0)
        {
			ObjectUtils.SetActive( _spClassIcon, false);
			return;
		}

		ObjectUtils.SetActive( _spClassIcon, true);

		switch (classIndex)
		{
			case 1:
                _spClassIcon.SetSpriteSet("PbItemslotUI-i_merc_class_02");
				break;
			case 2:
                _spClassIcon.SetSpriteSet("PbItemslotUI-i_merc_class_01");
				break;
			case 3:
                _spClassIcon.SetSpriteSet("PbItemslotUI-i_merc_class_04");
				break;
			case 4:
                _spClassIcon.SetSpriteSet("PbItemslotUI-i_merc_class_03");
				break;
			case 5:
                _spClassIcon.SetSpriteSet("PbItemslotUI-i_merc_class_06");
				break;
			case 6:
                _spClassIcon.SetSpriteSet("PbItemslotUI-i_merc_class_05");
				break;
		}
	}

	/// <summary>
	/// Grade 5 has its own badge sprite. Every other positive grade shares the first one.
	/// </summary>
	private void SetPieceIcon(int grade = 0)
	{
		if (grade <= 0)
        {
			ObjectUtils.SetActive( _spPiece, false);
			return;
        }

		ObjectUtils.SetActive( _spPiece, true);

		if (5 == grade)
        {
            _spPiece.SetSpriteSet("PbItemslotUI-ui_item_piece_05");
		}
        else
        {
            _spPiece.SetSpriteSet("PbItemslotUI-ui_item_piece_01");
        }
	}

	/// <summary>
	/// A positive amount shows as a plain integer, so 25 gives "25". Zero or less hides the label.
	/// </summary>
	private void SetAmount(int amount = 0)
	{
		if (amount <= 0)
        {
			ObjectUtils.SetActive( _lbAmount, false);
			return;
		}

		ObjectUtils.SetActive( _lbAmount, true);
		_lbAmount.text = string.Format("{0:0}", amount);
	}

	/// <summary>
	/// Always shown, even for zero. It also sets the font size to 40, which persists for later
	/// content until SetAmountFontSize changes it.
	/// </summary>
	private void SetNeedAmount(int amount, int needAmount)
	{
		ObjectUtils.SetActive( _lbAmount, true);

		_lbAmount.text = string.Format("{0:0}/{1:0}", amount, needAmount);
		_lbAmount.fontSize = 40;
	}

	public void SetAmountFontSize(int fontSize)
	{
        if (null == _lbAmount)
        {
			return;
        }

		_lbAmount.fontSize = fontSize;
	}

	/// <summary>
	/// Raises every widget's draw depth by the offset, loading the widgets first if needed.
	/// </summary>
	public void SetDepth(int depth)
    {
		if (null == _spItemIcon)
        {
			LoadObject();
		}

		// Depths are added rather than set, so repeated calls accumulate. A widget at depth 5
		// reaches 15 after SetDepth(10) and 25 after a second call.
		_spSlotBg.depth += depth;
		_spItemIcon.depth += depth;
		_spFrame.depth += depth;
		_spPiece.depth += depth;
		_lbLevel.depth += depth;
		_lbAmount.depth += depth;
		_lbEnchant.depth += depth;
		_spSelected.depth += depth;
		_spClassIcon.depth += depth;
		_spNewIcon.depth += depth;
		_spDimIcon.depth += depth;
		_spEquip.depth += depth;
		_lbEquip.depth += depth;

		_spSellSelected.depth += depth;
		_lbSellSelectedNumber.depth += depth;

		_lbLimitLevel.depth += depth;

		for (int i = 0; i < 5; ++i)
        {
			// Each star object must carry a UISprite for this lookup to succeed.
			_arrGradeStars[i].GetComponent<UISprite>().depth += depth;
        }

		if ( null != _spBossIcon )
        {
			// The boss badge receives twice the offset, so SetDepth(10) raises it by 20 and lifts
			// it further above the other widgets.
			_spBossIcon.depth += depth * 2;
        }
    }

	public void SetDepth(eDepth depth)
	{
		SetDepth((int)depth);
	}

	/// <summary>
	/// The overlay's visibility and its collider are set independently. isBoxColiderActive defaults
	/// to true.
	/// </summary>
	public void SetActiveDimIcon(bool isActive, bool isBoxColiderActive = true)
    {
		if (_spDimIcon == null)
		{
			return;
		}

		ObjectUtils.SetActive(_spDimIcon, isActive);
		_boxDimSlot.enabled = isBoxColiderActive;
    }

	/// <summary>
	/// Participation and equip share the same badge and label, so whichever of these two methods
	/// runs last decides the text. The text is set even when the badge is being hidden.
	/// </summary>
	public void SetActiveParticipation(bool isActive)
    {
		if (_spEquip == null || _lbEquip == null)
		{
			return;
		}

		ObjectUtils.SetActive(_spEquip, isActive);
		_lbEquip.text = Localize.Get("txt_participate_team");
	}

	public void SetActiveEquip(bool isActive)
	{
		if (_spEquip == null || _lbEquip == null)
		{
			return;
		}

		ObjectUtils.SetActive(_spEquip, isActive);
		_lbEquip.text = Localize.Get("txt_equip");
	}

	/// <summary>
	/// The null check on _spDimIcon shows whether the widgets are loaded. The root and dim
	/// colliders then both receive the same state.
	/// </summary>
	public void SetActiveBoxColider(bool isActive)
	{
        if ( null == _spDimIcon)
        {
			return;
        }

		_boxSlot.enabled = isActive;
		_boxDimSlot.enabled = isActive;
	}

	public void SetPossibleShowTooltip(bool isActive)
    {
		_bIsActiveTooltip = isActive;
    }

	/// <summary>
	/// Categories 98 and 100 map to ETC_ITEM, and every other category maps to EQUIP_ITEM.
	/// </summary>
	private void CheckItemTooltipType()
    {
		if (_pItemInfo == null)
        {
			return;
		}

		ItemTbl tbl = ItemTblMgr.PTR.Find(_pItemInfo.iTableID);
		if (tbl == null)
        {
			return;
		}

		switch(tbl.iinfo_category)
        {
			case 98:
			case 100:
			{
				_eTooltipType = eTooltipType.ETC_ITEM;
			}
			break;
			default:
			{
				_eTooltipType = eTooltipType.EQUIP_ITEM;
			}
			break;
		}
    }

    /// <summary>
    /// Picks the named scene camera in OUT_GAME mode and the play-mode UI camera otherwise. It
    /// projects the slot into screen pixels, then moves the origin to the screen centre and drops
    /// z. On a 1280x720 camera, a slot at pixel (800, 200) gives (160, -160, 0).
    /// </summary>
    private Vector3 GetScreenPos() 
	{
		Camera tempCamera;

		if (InfoMgr.PTR.gameMode == GameMode.OUT_GAME)
		{
			tempCamera = GameObject.Find(_srCameraName).GetComponent<Camera>();
		}
		else
		{
			tempCamera = PlayMode.mUi.cam;
		}
		
        Vector3 ScreenPos = tempCamera.WorldToScreenPoint(transform.position);
		float ScreenX = ScreenPos.x - tempCamera.pixelWidth / 2f;
        float ScreenY = ScreenPos.y - tempCamera.pixelHeight / 2f;
        ScreenPos = new Vector3(ScreenX, ScreenY, 0f);

		return ScreenPos;
    }

	/// <summary>
	/// The name is read on every GetScreenPos call, so the change applies to the next tooltip
	/// placement.
	/// </summary>
	public void SetCameraName(string srCameraName)
    {
		_srCameraName = srCameraName;
    }

	/// <summary>
	/// A one-time layout shift for reuse containers. It moves the root collider centre and each
	/// top-level child widget by half the slot size, right and down.
	/// </summary>
	public void SetReuseSlotPosition()
    {
        LoadObject();

        if (m_bIsSetupReuseSlot)
        {
            return;
        }

        m_bIsSetupReuseSlot = true;

        // For a 100 by 120 slot the offset is (+50, -60). Each widget's existing local position is
        // offset, not replaced.
        float fPosX = _vecSlotSize.x / 2f;
        float fPosY = -(_vecSlotSize.y / 2f);
        _boxSlot.center = new Vector3(fPosX, fPosY, 0f);

        Vector3 vecOrgSlotBgPos = _spSlotBg.transform.localPosition;
        _spSlotBg.transform.localPosition = new Vector3(vecOrgSlotBgPos.x + fPosX, vecOrgSlotBgPos.y + fPosY, vecOrgSlotBgPos.z);

        Vector3 vecOrgItemIconPos =  _spItemIcon.transform.localPosition;
		_spItemIcon.transform.localPosition = new Vector3(vecOrgItemIconPos.x + fPosX, vecOrgItemIconPos.y + fPosY, vecOrgItemIconPos.z);

        Vector3 vecOrgFramePos =  _spFrame.transform.localPosition;
        _spFrame.transform.localPosition = new Vector3(vecOrgFramePos.x + fPosX, vecOrgFramePos.y + fPosY, vecOrgFramePos.z);

        Vector3 vecOrgPuzzlePos =  _spPiece.transform.localPosition;
        _spPiece.transform.localPosition = new Vector3(vecOrgPuzzlePos.x + fPosX, vecOrgPuzzlePos.y + fPosY, vecOrgPuzzlePos.z);

        Vector3 vecOrgSelectedPos =  _spSelected.transform.localPosition;
        _spSelected.transform.localPosition = new Vector3(vecOrgSelectedPos.x + fPosX, vecOrgSelectedPos.y + fPosY, vecOrgSelectedPos.z);

        Vector3 vecOrgLevelPos =  _lbLevel.transform.localPosition;
        _lbLevel.transform.localPosition = new Vector3(vecOrgLevelPos.x + fPosX, vecOrgLevelPos.y + fPosY, vecOrgLevelPos.z);

        Vector3 vecOrgAmountPos =  _lbAmount.transform.localPosition;
        _lbAmount.transform.localPosition = new Vector3(vecOrgAmountPos.x + fPosX, vecOrgAmountPos.y + fPosY, vecOrgAmountPos.z);

        Vector3 vecOrgEnchantPos =  _lbEnchant.transform.localPosition;
        _lbEnchant.transform.localPosition = new Vector3(vecOrgEnchantPos.x + fPosX, vecOrgEnchantPos.y + fPosY, vecOrgEnchantPos.z);

        Vector3 vecOrgLimitLPos =  _lbLimitLevel.transform.localPosition;
        _lbLimitLevel.transform.localPosition = new Vector3(vecOrgLimitLPos.x + fPosX, vecOrgLimitLPos.y + fPosY, vecOrgLimitLPos.z);

        Vector3 vecOrgGradePos =  _goGrade.transform.localPosition;
        _goGrade.transform.localPosition = new Vector3(vecOrgGradePos.x + fPosX, vecOrgGradePos.y + fPosY, vecOrgGradePos.z);

        Vector3 vecOrgClassIconPos =  _spClassIcon.transform.localPosition;
        _spClassIcon.transform.localPosition = new Vector3(vecOrgClassIconPos.x + fPosX, vecOrgClassIconPos.y + fPosY, vecOrgClassIconPos.z);

        Vector3 vecOrgNewIconPos =  _spNewIcon.transform.localPosition;
        _spNewIcon.transform.localPosition = new Vector3(vecOrgNewIconPos.x + fPosX, vecOrgNewIconPos.y + fPosY, vecOrgNewIconPos.z);

        Vector3 vecOrgDimIconPos =  _spDimIcon.transform.localPosition;
        _spDimIcon.transform.localPosition = new Vector3(vecOrgDimIconPos.x + fPosX, vecOrgDimIconPos.y + fPosY, vecOrgDimIconPos.z);

        Vector3 vecOrgBossIconPos =  _spBossIcon.transform.localPosition;
        _spBossIcon.transform.localPosition = new Vector3(vecOrgBossIconPos.x + fPosX, vecOrgBossIconPos.y + fPosY, vecOrgBossIconPos.z);

        Vector3 vecOrgEquipPos =  _spEquip.transform.localPosition;
        _spEquip.transform.localPosition = new Vector3(vecOrgEquipPos.x + fPosX, vecOrgEquipPos.y + fPosY, vecOrgEquipPos.z);

        Vector3 vecOrgSellSelectedPos =  _spSellSelected.transform.localPosition;
        _spSellSelected.transform.localPosition = new Vector3(vecOrgSellSelectedPos.x + fPosX, vecOrgSellSelectedPos.y + fPosY, vecOrgSellSelectedPos.z);
    }

    /// <summary>
    /// Reports whether a mercenary server id sits in the current play team. An id of 0 always
    /// returns false.
    /// </summary>
    private bool CheckParticipationTeam(int serverId)
    {
        if (serverId == 0)
        {
            return false;
        }

        TeamInfo playTeam = InfoMgr.PTR.PlayTeam();
		// Checks two mercenary entries and three team-buff entries, so those lists must hold at
		// least two and three elements.
		if (serverId == playTeam.lsMercenary[0] || serverId == playTeam.lsMercenary[1] || serverId == playTeam.lsTeamBuff[0] || serverId == playTeam.lsTeamBuff[1] || serverId == playTeam.lsTeamBuff[2]) 
		{
			return true;
		}

		return false;
    }
}
