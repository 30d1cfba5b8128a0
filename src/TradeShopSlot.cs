/*
 * Shows one trade shop entry: an item or mercenary slot, its name tinted by grade, a row of price
 * icons and a lock overlay. Load resolves the child objects lazily on the first Set*Set call and
 * reads the panel depth that is handed to the item slot. Price entries are cloned from a template
 * object into a grid and rebuilt on each SetPriceSet call.
 */
using UnityEngine;

public class TradeShopSlot : MonoBehaviour
{
	/// <summary>
	/// Name colors per grade, built in Load from 0–255 channel values, e.g. white is 191/255 ≈ 0.75
	/// grey.
	/// </summary>
	Color _cWHITE, _cGREEN, _cBLUE, _cPURPLE, _cOrange;

	public enum PRICE_TYPE
	{
		GOLD = 0,
		RUBY = 1,
		PVP_TOKKEN = 2,
		PVP_POINT = 3,
		ITEM_TOKKEN = 4,
		ITEM_PIECE = 5,
		MAHON = 6,
		WORLDBOSS = 7
	}

	public int _iServerIdx = 0;

	ItemTbl _pItemTbl = null;
	MercenaryTbl _pMercenaryTbl = null;
	public ItemSlot _pItemSlot = null;

	UILabel _lbItemName = null;
	UIGrid _grPrice = null;
	GameObject _goPrice = null;
	GameObject _goLock = null;

	/// <summary>
	/// Panel depth of this entry, applied to the item slot so the slot draws at the entry's depth;
	/// SetDeapth updates it.
	/// </summary>
	private int _iDepth = 0;
	bool _isLoadedGameObject = false;

	private void Load()
	{
		if (_isLoadedGameObject == true)
			return;
		_isLoadedGameObject = true;

		_cWHITE = new Color(191f / 255f, 191f / 255f, 191f / 255f);
		_cGREEN = new Color(60f / 255f, 214f / 255f, 23f / 255f);
		_cBLUE = new Color(32f / 255f, 97f / 255f, 242f / 255f);
		_cPURPLE = new Color(141f / 255f, 58f / 255f, 199f / 255f);
		_cOrange = new Color(227f / 255f, 151f / 255f, 15f / 255f);

		Transform tfPivot = Utils.GetGameObject(gameObject, "ItemSlotPivot").transform;
		_pItemSlot = ItemSlot.GetObject(tfPivot, 0.7f);

		_lbItemName = Utils.GetGameObject(gameObject, "lbItemName").GetComponent<UILabel>();
		_grPrice = Utils.GetGameObject(gameObject, "PriceObjects/Grid").GetComponent<UIGrid>();
		_goPrice = Utils.GetGameObject(gameObject, "PriceObjects/Dummy/Price");
		_goLock = Utils.GetGameObject(gameObject, "LockPanel");

		_iDepth = transform.GetComponent<UIPanel>().depth;
	}

	/// <summary>
	/// A missing table row returns after Load and leaves the slot's previous content.
	/// SetItemName(0) reads the item table.
	/// </summary>
	public void SetItemSet(int tableId)
	{
		Load();
		_pItemTbl = ItemTblMgr.PTR.Find(tableId);
		if (_pItemTbl == null)
		{
			return;
		}

		_pItemSlot.SetSlotItem(tableId, 0, 0, 1);
		_pItemSlot.SetDepth(_iDepth);

		SetItemName(0);
	}

	/// <summary>
	/// The mercenary variant reads the mercenary table through SetItemName(1) and enables tooltips
	/// on the slot.
	/// </summary>
	public void SetMercenarySet(int tableId)
	{
		Load();
		_pMercenaryTbl = MercenaryTblMgr.PTR.Find(tableId);
		if (_pMercenaryTbl == null)
		{
			return;
		}

		_pItemSlot.SetSlotMercenary(tableId, 0, 1);
		_pItemSlot.SetDepth(_iDepth);
		_pItemSlot.SetPossibleShowTooltip(true);

		SetItemName(1);
	}

	public void SetItemPieceSet(int tableId, int pieceCnt)
	{
		Load();
		_pItemTbl = ItemTblMgr.PTR.Find(tableId);
		if (_pItemTbl == null)
		{
			return;
		}

		_pItemSlot.SetSlotItem(tableId, pieceCnt, 0, 0);
		_pItemSlot.SetDepth(_iDepth);

		SetItemName(0);
	}

	/// <summary>
	/// Old price entries are destroyed and also detached, so only the new ones are grid children in
	/// this frame.
	/// </summary>
	public void SetPriceSet(PRICE_TYPE priceType1, int price1)
	{
		foreach (Transform child in _grPrice.transform)
			Destroy(child.gameObject);

		_grPrice.transform.DetachChildren();

		SetPrice(priceType1, price1);
	}

	/// <summary>
	/// A zero price adds no entry, e.g. (GOLD, 100, RUBY, 0) leaves only a gold entry, and
	/// Reposition lays out what remains.
	/// </summary>
	public void SetPriceSet(PRICE_TYPE priceType1, int price1, PRICE_TYPE priceType2, int price2)
	{
		foreach (Transform child in _grPrice.transform)
			Destroy(child.gameObject);

		_grPrice.transform.DetachChildren();

		SetPrice(priceType1, price1);
		SetPrice(priceType2, price2);
		_grPrice.Reposition();
	}

	public void SetPriceSet(PRICE_TYPE priceType1, int price1, PRICE_TYPE priceType2, int price2, PRICE_TYPE priceType3, int price3)
	{
		foreach (Transform child in _grPrice.transform)
			Destroy(child.gameObject);

		_grPrice.transform.DetachChildren();

		SetPrice(priceType1, price1);
		SetPrice(priceType2, price2);
		SetPrice(priceType3, price3);
		_grPrice.Reposition();
	}

	/// <summary>
	/// 0 selects the item table and 1 the mercenary table; any other value returns without touching
	/// the label. Grades outside the five listed fall back to the grey white.
	/// </summary>
	void SetItemName(int iItemType)
	{
		ItemQuality itemQuality = ItemQuality.WHITE;
		string sItemName;

		if (iItemType == 0)
		{
			StringMgr.PTR.GetItemStr(_pItemTbl.i_id, out sItemName);
			itemQuality = (ItemQuality)_pItemTbl.iInfoGrade;
		}
		else if (iItemType == 1)
		{
			StringMgr.PTR.GetMonsterStr(_pMercenaryTbl.iinfo_base_id, 0, out sItemName);
			itemQuality = (ItemQuality)_pMercenaryTbl.iinfo_grade;
		}
		else
			return;

		Color cItemNameText = Color.white;
		switch (itemQuality)
		{
			case ItemQuality.WHITE: cItemNameText = _cWHITE; break;
			case ItemQuality.GREEN: cItemNameText = _cGREEN; break;
			case ItemQuality.BLUE: cItemNameText = _cBLUE; break;
			case ItemQuality.PURPLE: cItemNameText = _cPURPLE; break;
			case ItemQuality.ORANGE: cItemNameText = _cOrange; break;
			default: cItemNameText = _cWHITE; break;
		}

		_lbItemName.text = sItemName;
		_lbItemName.color = cItemNameText;
	}

	/// <summary>
	/// Each nonzero price clones the template, sets the icon sprite by type, writes the amount and
	/// adds the copy under the grid.
	/// </summary>
	void SetPrice(PRICE_TYPE type, int price)
	{
		if (price == 0)
			return;

		GameObject goPrice = Instantiate(_goPrice) as GameObject;

		UISprite spPriceIcon = Utils.GetGameObject(goPrice, "spIcon").GetComponent<UISprite>();
		UILabel lbPrice = Utils.GetGameObject(goPrice, "lbPrice").GetComponent<UILabel>();
		string IconSpriteName = string.Empty;

		switch (type)
		{
			case PRICE_TYPE.GOLD: IconSpriteName = "PbNCommonUI-i_coin"; break;
			case PRICE_TYPE.RUBY: IconSpriteName = "PbNCommonUI-icon_cash"; break;
			case PRICE_TYPE.MAHON: IconSpriteName = "PbStroneItem-DemonSoul"; break;
			case PRICE_TYPE.ITEM_PIECE: IconSpriteName = "PbStroneItem-PieceEqInven"; break;
			case PRICE_TYPE.ITEM_TOKKEN: IconSpriteName = "PbStroneItem-TokenEqInven"; break;
			case PRICE_TYPE.PVP_POINT: break;
			case PRICE_TYPE.PVP_TOKKEN: IconSpriteName = "PbStroneItem-TokenPVPInven"; break;
			case PRICE_TYPE.WORLDBOSS: IconSpriteName = "PbStroneItem-TokenWBInven"; break;
		}
		spPriceIcon.SetSpriteSet(IconSpriteName);
		lbPrice.text = string.Format("{0}", price);

		Utils.AddChild(_grPrice.gameObject, goPrice);
	}

	/// <summary>
	/// Only changes the lock panel when its state differs.
	/// </summary>
	public void LockedItem()
	{
		if (_goLock.activeSelf == false)
			_goLock.SetActive(true);
	}

	public void OpenedItem()
	{
		if (_goLock.activeSelf == true)
			_goLock.SetActive(false);
	}

	/// <summary>
	/// Returns without change when the object has no UIPanel. Otherwise it updates the panel, the
	/// cached depth used by later Set*Set calls, and the item slot.
	/// </summary>
	public void SetDeapth(int deapth)
	{
		UIPanel pPanel = transform.GetComponent<UIPanel>();
		if (pPanel == null)
			return;

		pPanel.depth = deapth;
		_iDepth = deapth;

		_pItemSlot.SetDepth(deapth);
	}
}
