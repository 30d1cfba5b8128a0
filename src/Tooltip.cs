/*
 * Builds and places a hover tooltip for an equipment item, other item, enemy, mercenary or skill.
 * Each Set*Info call looks its id up in a table, resolves that panel's child widgets once, fills
 * the labels from the string and localization managers, positions the tooltip beside the target
 * with SetRevisePosition, then detaches it from its parent and shows the panel. GetObject gets a
 * Tooltip from the prefab path and places it under a parent, and SetParent names the object the
 * tooltip watches. Update fades and destroys the tooltip on a mouse release, on Escape, or when
 * that object is gone or inactive.
 */
using UnityEngine;

public class Tooltip : MonoBehaviour
{
	#region editor
	/// <summary>
	/// _tfTooltip is the transform that SetRevisePosition moves. _wgTooltip is the background
	/// widget of the panel being shown, and its size drives placement; the last Set*Info call sets
	/// it.
	/// </summary>
	Transform _tfTooltip = null;
	UIWidget _wgTooltip = null;

	GameObject _goEquipItemInfo = null;
	UIWidget _wgEquipItemInfo = null;
	UILabel _lbEquipItemName = null;
	UILabel _lbEquipItemCategory = null;
	UILabel _lbEquipItemContent = null;

	GameObject _goEquipOffensiveStatus = null;
	GameObject _goEquipDefensiveStatus = null;

	UILabel _lbStatusValue1 = null;
	UILabel _lbStatusValue2 = null;
	UILabel _lbStatusValue3 = null;
	UILabel _lbStatusValue4 = null;

	UILabel _lbEquipItemPrice = null;
	UISprite _spEquipItemGoldIcon = null;


	GameObject _goEtcItemInfo = null;
	UIWidget _wgEtcItemInfo = null;
	UILabel _lbEtcItemName = null;
	UILabel _lbEtcItemCategory = null;
	UILabel _lbEtcItemContent = null;

	UILabel _lbEtcItemPrice = null;
	UISprite _spEtcItemGoldIcon = null;

	GameObject _goEnemyInfo = null;
	UIWidget _wgEnemyInfo = null;
	UILabel _lbEnemyName = null;
	UILabel _lbEnemyCategory = null;
	UILabel _lbEnemyContent = null;

	GameObject _goMercenaryInfo = null;
	UIWidget _wgMercenaryInfo = null;
	UILabel _lbMercenaryName = null;
	UILabel _lbMercenaryCategory = null;
	UILabel _lbMercenaryContent = null;

	GameObject _goSkillInfo = null;
	UIWidget _wgSkillInfo = null;
	UILabel _lbSkillName = null;
	UILabel _lbSkillCooltime = null;
	UILabel _lbSkillContent = null;

	#endregion
	/// <summary>
	/// All five loaders share this flag, so an instance resolves the children of only the first
	/// panel kind it is filled with, and the fields of the other panels stay null.
	/// </summary>
	bool _bIsLoaded = false;

	/// <summary>
	/// BASIC picks the side from the signs of the target's screen position. The other values force
	/// a side: TOP lines up the bottom edges so the tooltip grows upward, and DOWN lines up the top
	/// edges so it grows downward.
	/// </summary>
	public enum eShowDirection
	{
		BASIC,
		LEFT_TOP,
		LEFT_DOWN,
		RIGHT_TOP,
		RIGHT_DOWN
	}

	eShowDirection _eShowDirection = eShowDirection.BASIC;
	/// <summary>
	/// Paths are relative to the EquipItemInfo panel. The four StatusValue labels serve both the
	/// offensive and defensive layouts, which differ only in whether OffensiveStatus or
	/// DefensiveStatus is active.
	/// </summary>
	void LoadObjectEquipItemInfo()
	{
		if (_bIsLoaded == true)
			return;
		_bIsLoaded = true;

		_tfTooltip = transform;
		_goEquipItemInfo = Utils.GetGameObject(gameObject, "EquipItemInfo");

		_wgEquipItemInfo = Utils.GetGameObject(_goEquipItemInfo, "Base/spBg").GetComponent<UIWidget>();
		_lbEquipItemName = Utils.GetGameObject(_goEquipItemInfo, "lbName").GetComponent<UILabel>();
		_lbEquipItemCategory = Utils.GetGameObject(_goEquipItemInfo, "lbCategory").GetComponent<UILabel>();
		_lbEquipItemContent = Utils.GetGameObject(_goEquipItemInfo, "lbContent").GetComponent<UILabel>();

		_goEquipOffensiveStatus = Utils.GetGameObject(_goEquipItemInfo, "OffensiveStatus");
		_goEquipDefensiveStatus = Utils.GetGameObject(_goEquipItemInfo, "DefensiveStatus");

		_lbStatusValue1 = Utils.GetGameObject(_goEquipItemInfo, "StatusValue/lbValue1").GetComponent<UILabel>();
		_lbStatusValue2 = Utils.GetGameObject(_goEquipItemInfo, "StatusValue/lbValue2").GetComponent<UILabel>();
		_lbStatusValue3 = Utils.GetGameObject(_goEquipItemInfo, "StatusValue/lbValue3").GetComponent<UILabel>();
		_lbStatusValue4 = Utils.GetGameObject(_goEquipItemInfo, "StatusValue/lbValue4").GetComponent<UILabel>();

		_lbEquipItemPrice = Utils.GetGameObject(_goEquipItemInfo, "Price/lbValue").GetComponent<UILabel>();
		_spEquipItemGoldIcon = Utils.GetGameObject(_goEquipItemInfo, "Price/lbValue/spIcon").GetComponent<UISprite>();
	}

	/// <summary>
	/// Same pattern as the equipment loader, for the panel that has no status rows.
	/// </summary>
	void LoadObjectEtcItemInfo()
	{
		if (_bIsLoaded == true)
			return;
		_bIsLoaded = true;

		_tfTooltip = transform;
		_goEtcItemInfo = Utils.GetGameObject(gameObject, "EtcItemInfo");

		_wgEtcItemInfo = Utils.GetGameObject(_goEtcItemInfo, "Base/spBg").GetComponent<UIWidget>();
		_lbEtcItemName = Utils.GetGameObject(_goEtcItemInfo, "lbName").GetComponent<UILabel>();
		_lbEtcItemCategory = Utils.GetGameObject(_goEtcItemInfo, "lbCategory").GetComponent<UILabel>();
		_lbEtcItemContent = Utils.GetGameObject(_goEtcItemInfo, "lbContent").GetComponent<UILabel>();

		_lbEtcItemPrice = Utils.GetGameObject(_goEtcItemInfo, "Price/lbValue").GetComponent<UILabel>();
		_spEtcItemGoldIcon = Utils.GetGameObject(_goEtcItemInfo, "Price/lbValue/spIcon").GetComponent<UISprite>();
	}

	void LoadObjectEnemyInfo()
	{
		if (_bIsLoaded == true)
			return;
		_bIsLoaded = true;

		_tfTooltip = transform;
		_goEnemyInfo = Utils.GetGameObject(gameObject, "EnemyInfo");

		_wgEnemyInfo = Utils.GetGameObject(_goEnemyInfo, "Base/spBg").GetComponent<UIWidget>();
		_lbEnemyName = Utils.GetGameObject(_goEnemyInfo, "lbName").GetComponent<UILabel>();
		_lbEnemyCategory = Utils.GetGameObject(_goEnemyInfo, "lbCategory").GetComponent<UILabel>();
		_lbEnemyContent = Utils.GetGameObject(_goEnemyInfo, "lbContent").GetComponent<UILabel>();
	}

	void LoadObjectMercenaryInfo()
	{
		if (_bIsLoaded == true)
			return;
		_bIsLoaded = true;

		_tfTooltip = transform;
		_goMercenaryInfo = Utils.GetGameObject(gameObject, "MercenaryInfo");

		_wgMercenaryInfo = Utils.GetGameObject(_goMercenaryInfo, "Base/spBg").GetComponent<UIWidget>();
		_lbMercenaryName = Utils.GetGameObject(_goMercenaryInfo, "lbName").GetComponent<UILabel>();
		_lbMercenaryCategory = Utils.GetGameObject(_goMercenaryInfo, "lbCategory").GetComponent<UILabel>();
		_lbMercenaryContent = Utils.GetGameObject(_goMercenaryInfo, "lbContent").GetComponent<UILabel>();
	}

	/// <summary>
	/// The skill panel has a cooltime label in place of a category label.
	/// </summary>
	void LoadObjectSkillInfo()
	{
		if (_bIsLoaded == true)
			return;
		_bIsLoaded = true;

		_tfTooltip = transform;
		_goSkillInfo = Utils.GetGameObject(gameObject, "SkillInfo");

		_wgSkillInfo = Utils.GetGameObject(_goSkillInfo, "Base/spBg").GetComponent<UIWidget>();
		_lbSkillName = Utils.GetGameObject(_goSkillInfo, "lbName").GetComponent<UILabel>();
		_lbSkillCooltime = Utils.GetGameObject(_goSkillInfo, "lbCooltime").GetComponent<UILabel>();
		_lbSkillContent = Utils.GetGameObject(_goSkillInfo, "lbContent").GetComponent<UILabel>();
	}


	/// <summary>
	/// Checked every frame. A left or right mouse release, Escape held down, or a null or inactive
	/// _goParent starts a 0.2 s fade and schedules destruction after the same 0.2 s. Because
	/// _goParent starts out null, SetParent must be called before the first Update, or the tooltip
	/// closes at once.
	/// </summary>
	void Update()
	{
		if (Input.GetMouseButtonUp(0) || Input.GetMouseButtonUp(1) || Input.GetKey(KeyCode.Escape)
			|| _goParent == null || _goParent.activeSelf == false)
		{
			ActionUI.SwitchActionAlpha(gameObject, true, 0.2f);
			Destroy(gameObject, 0.2f);
		}
	}

	GameObject _goParent = null;
	/// <summary>
	/// Only stored as a reference to watch; it does not become the transform parent.
	/// </summary>
	public void SetParent(GameObject go)
	{
		_goParent = go;
	}

	/// <summary>
	/// A zero id or a table miss returns before anything is loaded, filled or placed.
	/// </summary>
	public void SetEquipItemInfo(int itemTableId, Vector2 targetSize, Vector3 targetScreenPos, float targetScale, eShowDirection eShowDirection = eShowDirection.BASIC)
	{
		if (itemTableId == 0)
			return;
		ItemTbl tblSlot = ItemTblMgr.PTR.Find(itemTableId);
		if (tblSlot == null)
			return;

		LoadObjectEquipItemInfo();

		_wgTooltip = _wgEquipItemInfo;

		string itemName = "";
		string itemContent = "";
		StringMgr.PTR.GetItemStr(tblSlot.iString, out itemName, out itemContent);
		_lbEquipItemName.text = itemName;
		_lbEquipItemName.color = Const.GetGradeColor(tblSlot.iInfoGrade);
		_lbEquipItemContent.text = itemContent;
		SetItemCategory(tblSlot);

		// Weapons show attack stats and armor pieces show defense stats, both in the same four
		// labels. Any other category leaves both status objects as they were.
		switch ((ItemCategory)tblSlot.iinfo_category)
		{
			case ItemCategory.SWORD:
			case ItemCategory.BOW:
			case ItemCategory.STICK:
				ObjectUtils.SetActive(_goEquipOffensiveStatus, true);
				ObjectUtils.SetActive(_goEquipDefensiveStatus, false);
				SetOffensiveStatus(tblSlot);
				break;
			case ItemCategory.ARMOR:
			case ItemCategory.HELM:
			case ItemCategory.SHIELD:
			case ItemCategory.BOOTS:
				ObjectUtils.SetActive(_goEquipOffensiveStatus, false);
				ObjectUtils.SetActive(_goEquipDefensiveStatus, true);
				SetDefensiveStatus(tblSlot);
				break;
		}

		// "{0:0}" prints a whole number, e.g. a sell price of 1500 shows as "1500".
		_lbEquipItemPrice.text = string.Format("{0:0}", tblSlot.iinfo_sell_price);
		// The price text is set first, and the returned position becomes the gold icon's local
		// position.
		Vector3 vecForwardStone = ObjectUtils.GetTextForwardPositionAnchorRight(_spEquipItemGoldIcon, _lbEquipItemPrice);
		_spEquipItemGoldIcon.transform.localPosition = vecForwardStone;

		_eShowDirection = eShowDirection;
		SetRevisePosition(targetSize, targetScreenPos, targetScale);

		// Placement was computed as a local offset under the original parent. Assigning
		// Transform.parent keeps the world position, so the tooltip stays where it was placed but
		// no longer follows the parent.
		transform.parent = null;
		ObjectUtils.SetActive(_goEquipItemInfo, true);
	}
	/// <summary>
	/// Hero gear reads the category as ItemCategory. Mercenary gear reads it as
	/// MercenaryItemCategory and uses the _merc text keys. Any other user falls through to
	/// material, piece or consumable and writes the other-item panel's category label instead.
	/// Unlisted categories leave the label text unchanged.
	/// </summary>
	void SetItemCategory(ItemTbl tbl)
	{
		if (tbl.iuse_character == (int)Const.eUSE_CHARACTER.HERO)		//기사용 장비
		{
			switch ((ItemCategory)tbl.iinfo_category)
			{
				case ItemCategory.ARMOR: _lbEquipItemCategory.text = Localize.Get("txt_item_type_armor"); break;
				case ItemCategory.HELM: _lbEquipItemCategory.text = Localize.Get("txt_item_type_helm"); break;
				case ItemCategory.SWORD: _lbEquipItemCategory.text = Localize.Get("txt_item_type_sword"); break;
				case ItemCategory.SHIELD: _lbEquipItemCategory.text = Localize.Get("txt_item_type_shield"); break;
				case ItemCategory.BOW: _lbEquipItemCategory.text = Localize.Get("txt_item_type_bow"); break;
				case ItemCategory.STICK: _lbEquipItemCategory.text = Localize.Get("txt_item_type_stick"); break;
			}
		}
		else if (tbl.iuse_character == (int)Const.eUSE_CHARACTER.MERCENARY)	//용병용 장비
		{
			switch ((MercenaryItemCategory)tbl.iinfo_category)
			{
				case MercenaryItemCategory.Armor: _lbEquipItemCategory.text = Localize.Get("txt_item_type_armor_merc"); break;
				case MercenaryItemCategory.Helm: _lbEquipItemCategory.text = Localize.Get("txt_item_type_helm_merc"); break;
				case MercenaryItemCategory.Weapon: _lbEquipItemCategory.text = Localize.Get("txt_item_type_weapon_merc"); break;
				case MercenaryItemCategory.Boots: _lbEquipItemCategory.text = Localize.Get("txt_item_type_boots_merc"); break;
			}
		}
		else
		{
			switch ((ItemCategory)tbl.iinfo_category)
			{
				case ItemCategory.MATERIAL: _lbEtcItemCategory.text = Localize.Get("txt_material"); break;
				case ItemCategory.PIECE: _lbEtcItemCategory.text = Localize.Get("txt_mahon"); break;
				case ItemCategory.ETC: _lbEtcItemCategory.text = Localize.Get("txt_consumable"); break;
			}
		}
	}

	/// <summary>
	/// Fills the shared labels in order: physical attack, magic attack, critical damage, critical
	/// rate. The float rate is rounded to a whole number by "{0:0}", e.g. 12.4 shows as "12".
	/// </summary>
	void SetOffensiveStatus(ItemTbl tbl)
	{
		if (tbl == null)
			return;

		_lbStatusValue1.text = string.Format("{0:0}", tbl.istatus_attack_physical);
		_lbStatusValue2.text = string.Format("{0:0}", tbl.istatus_attack_magic);
		_lbStatusValue3.text = string.Format("{0:0}", tbl.istatus_critical_damage);
		_lbStatusValue4.text = string.Format("{0:0}", tbl.fstatus_critical_rate);
	}
	/// <summary>
	/// Same four labels in defense order: HP, physical defense, magic defense, dodge.
	/// </summary>
	void SetDefensiveStatus(ItemTbl tbl)
	{
		if (tbl == null)
			return;

		_lbStatusValue1.text = string.Format("{0:0}", tbl.istatus_hp);
		_lbStatusValue2.text = string.Format("{0:0}", tbl.istatus_defense_physical);
		_lbStatusValue3.text = string.Format("{0:0}", tbl.istatus_defense_magic);
		_lbStatusValue4.text = string.Format("{0:0}", tbl.fstatus_dodge);
	}

	/// <summary>
	/// Follows the equipment path without status rows or grade color. SetItemCategory takes its
	/// last branch here for items used by neither hero nor mercenary.
	/// </summary>
	public void SetEtcItemInfo(int itemTableId, Vector2 targetSize, Vector3 targetScreenPos, float targetScale, eShowDirection eTooltipShowDirection = eShowDirection.BASIC)
	{
		if (itemTableId == 0)
			return;
		ItemTbl tblSlot = ItemTblMgr.PTR.Find(itemTableId);
		if (tblSlot == null)
			return;

		LoadObjectEtcItemInfo();

		_wgTooltip = _wgEtcItemInfo;

		string itemName = "";
		string itemContent = "";
		StringMgr.PTR.GetItemStr(tblSlot.iString, out itemName, out itemContent);
		_lbEtcItemName.text = itemName;
		_lbEtcItemContent.text = itemContent;
		SetItemCategory(tblSlot);
		_lbEtcItemPrice.text = string.Format("{0:0}", tblSlot.iinfo_sell_price);
		Vector3 vecForwardStone = ObjectUtils.GetTextForwardPositionAnchorRight(_spEtcItemGoldIcon, _lbEtcItemPrice);
		_spEtcItemGoldIcon.transform.localPosition = vecForwardStone;

		_eShowDirection = eTooltipShowDirection;
		SetRevisePosition(targetSize, targetScreenPos, targetScale);

		transform.parent = null;
		ObjectUtils.SetActive(_goEtcItemInfo, true);
	}


	public void SetEnemytInfo(int iEnemyTableId, Vector2 targetSize, Vector3 targetScreenPos, float targetScale, int level, eShowDirection eTooltipShowDirection = eShowDirection.BASIC)
	{
		if (iEnemyTableId == 0)
			return;
		EnemyTbl tblSlot = EnemyTblMgr.PTR.Find(iEnemyTableId);
		if (tblSlot == null)
			return;

		LoadObjectEnemyInfo();

		_wgTooltip = _wgEnemyInfo;

		string name = "";
		string content = "";
		StringMgr.PTR.GetEnemyStr(tblSlot.iString, out name, out content);
		_lbEnemyName.text = string.Format("{0:0}", name);
		_lbEnemyContent.text = content;
		// The category text comes from the enemy's main class index through GetMonsterCategory.
		_lbEnemyCategory.text = GetMonsterCategory(tblSlot.iclass_main);

		_eShowDirection = eTooltipShowDirection;
		SetRevisePosition(targetSize, targetScreenPos, targetScale);

		transform.parent = null;
		ObjectUtils.SetActive(_goEnemyInfo, true);
	}

	/// <summary>
	/// Starts from "???". The first switch reads the index as a mercenary class. The second
	/// compares it with the eSUB_INDEX values and overrides the first when one matches, so an index
	/// found in both enums gets the sub-index text. An index found in neither returns "???".
	/// </summary>
	string GetMonsterCategory(int classIndex)
	{
		string retStr = string.Format("???");
		switch ((Const.eMERCENARY_CLASS_INDEX)classIndex)
		{
			case Const.eMERCENARY_CLASS_INDEX.OFFENSE:
				retStr = Localize.Get("btn_offense_type");
				break;
			case Const.eMERCENARY_CLASS_INDEX.DEFENSE:
				retStr = Localize.Get("btn_defense_type");
				break;
			case Const.eMERCENARY_CLASS_INDEX.SUPPORT:
				retStr = Localize.Get("btn_support_type");
				break;
		}
		switch (classIndex)
		{
			case (int)Const.eSUB_INDEX.MAGIC_OFFENSE:
				retStr = Localize.Get("txt_magical_offense_type");
				break;
			case (int)Const.eSUB_INDEX.DEFENSE:
				retStr = Localize.Get("txt_physical_offense_type");
				break;
			case (int)Const.eSUB_INDEX.MAGIC_DEFENSE:
				retStr = Localize.Get("txt_magical_defense_type");
				break;
			case (int)Const.eSUB_INDEX.SUPPORT:
				retStr = Localize.Get("txt_physical_defense_type");
				break;
			case (int)Const.eSUB_INDEX.MAGIC_SUPPORT:
				retStr = Localize.Get("txt_magical_supporter_type");
				break;
			case (int)Const.eSUB_INDEX.PHYSICAL_SUPPORT:
				retStr = Localize.Get("txt_physical_supporter_type");
				break;
		}
		return retStr;
	}

	public void SetSkilltInfo(int iSkillTableId, Vector2 targetSize, Vector3 targetScreenPos, float targetScale, int level, eShowDirection eTooltipShowDirection = eShowDirection.BASIC)
	{
		if (iSkillTableId == 0)
			return;
		SkillTbl tblSlot = SkillTblMgr.PTR.Find(iSkillTableId);
		if (tblSlot == null)
			return;

		LoadObjectSkillInfo();

		_wgTooltip = _wgSkillInfo;

		string name = "";
		string content = "";
		StringMgr.PTR.GetSkillStr(tblSlot.iString, out name, out content);

		// A level of 0 drops the prefix; level 3 gives "LV.3 " followed by the name.
		if (level != 0)
			_lbSkillName.text = string.Format("LV.{0:0} {1}", level, name);
		else
			_lbSkillName.text = string.Format("{0}", name);

		_lbSkillContent.text = content;

		string text = Localize.Get("txt_cooltime");
		string text2 = Localize.Get("txt_time_second");
		// "{1:0}" rounds the cooldown to whole seconds, e.g. 2.4 shows as 2, followed by the
		// localized unit.
		_lbSkillCooltime.text = string.Format("{0} : {1:0}{2}", text, tblSlot.fCooltime, text2);

		_eShowDirection = eTooltipShowDirection;
		SetRevisePosition(targetSize, targetScreenPos, targetScale);

		transform.parent = null;
		ObjectUtils.SetActive(_goSkillInfo, true);
	}
	public void SetMercenarytInfo(int iMercTableId, Vector2 targetSize, Vector3 targetScreenPos, float targetScale, int level, eShowDirection eTooltipShowDirection = eShowDirection.BASIC)
	{
		if (iMercTableId == 0)
			return;
		MercenaryTbl tblSlot = MercenaryTblMgr.PTR.Find(iMercTableId);
		if (tblSlot == null)
			return;

		LoadObjectMercenaryInfo();

		_wgTooltip = _wgMercenaryInfo;

		string name = "";
		string content = "";
		// The name is looked up by the table row id, not by a string id.
		StringMgr.PTR.GetMercenaryStr(tblSlot.i_id, out name, out content);

		// The level prefix is always written here, so level 0 shows "LV.0".
		_lbMercenaryName.text = string.Format("LV.{0:0} {1}", level, name);
		_lbMercenaryName.color = Const.GetGradeColor(tblSlot.iinfo_grade);
		_lbMercenaryContent.text = content;
		_lbMercenaryCategory.text = GetMonsterCategory(tblSlot.iclass_main);

		_eShowDirection = eTooltipShowDirection;
		SetRevisePosition(targetSize, targetScreenPos, targetScale);

		transform.parent = null;
		ObjectUtils.SetActive(_goMercenaryInfo, true);
	}

	/// <summary>
	/// Works in local space under the current parent. Dividing localScale by targetScale turns a
	/// scale of 1 into 2 when targetScale is 0.5. The widget size is then multiplied by the new
	/// scale, so the offsets below use the scaled size.
	/// </summary>
	void SetRevisePosition(Vector2 slotSize, Vector3 slotScreenPos, float targetScale)
	{
		Vector3 vec = _tfTooltip.localPosition;

		Vector2 tooltipSize = (_wgTooltip as UIWidget).localSize;

		_tfTooltip.localScale /= targetScale;
		tooltipSize.x *= _tfTooltip.localScale.x;
		tooltipSize.y *= _tfTooltip.localScale.y;
		Vector3 Pos = Vector3.zero;
		// Positive x is taken as the right half and positive y as the upper half, and the tooltip
		// is placed toward the centre. Example: tooltip 200x100, slot 80x80 at (+300,+200) gives x
		// = -(100+40) = -140 and y = 40-50 = -10, so both top edges sit 40 above the slot centre.
		if (_eShowDirection == eShowDirection.BASIC)
		{
			if (slotScreenPos.x > 0 && slotScreenPos.y > 0)
			{
				float tooltipX = -((tooltipSize.x / 2) + (slotSize.x / 2));
				float tooltipY = (slotSize.y / 2) - (tooltipSize.y / 2);
				Pos = new Vector3(tooltipX, tooltipY, 0);
			}
			else if (slotScreenPos.x < 0 && slotScreenPos.y > 0)
			{
				float tooltipX = (tooltipSize.x / 2) + (slotSize.x / 2);
				float tooltipY = (slotSize.y / 2) - (tooltipSize.y / 2);
				Pos = new Vector3(tooltipX, tooltipY, 0);
			}
			else if (slotScreenPos.x > 0 && slotScreenPos.y < 0)
			{
				float tooltipX = -((tooltipSize.x / 2) + (slotSize.x / 2));
				float tooltipY = (tooltipSize.y / 2) - (slotSize.y / 2);
				Pos = new Vector3(tooltipX, tooltipY, 0);
			}
			else if (slotScreenPos.x <= 0 && slotScreenPos.y <= 0)
			{
				float tooltipX = (tooltipSize.x / 2) + (slotSize.x / 2);
				float tooltipY = (tooltipSize.y / 2) - (slotSize.y / 2);
				Pos = new Vector3(tooltipX, tooltipY, 0);
			}
		}
		else if (_eShowDirection == eShowDirection.LEFT_TOP)		//왼쪽 위
		{
			float tooltipX = -((tooltipSize.x / 2) + (slotSize.x / 2));
			float tooltipY = (tooltipSize.y / 2) - (slotSize.y / 2);
			Pos = new Vector3(tooltipX, tooltipY, 0);
		}
		else if (_eShowDirection == eShowDirection.LEFT_DOWN)		//왼쪽 아래
		{
			float tooltipX = -((tooltipSize.x / 2) + (slotSize.x / 2));
			float tooltipY = (slotSize.y / 2) - (tooltipSize.y / 2);
			Pos = new Vector3(tooltipX, tooltipY, 0);
		}
		else if (_eShowDirection == eShowDirection.RIGHT_TOP)		//오른쪽 위
		{
			float tooltipX = (tooltipSize.x / 2) + (slotSize.x / 2);
			float tooltipY = (tooltipSize.y / 2) - (slotSize.y / 2);
			Pos = new Vector3(tooltipX, tooltipY, 0);
		}
		else if (_eShowDirection == eShowDirection.RIGHT_DOWN)		//오른쪽 아래
		{
			float tooltipX = (tooltipSize.x / 2) + (slotSize.x / 2);
			float tooltipY = (slotSize.y / 2) - (tooltipSize.y / 2);
			Pos = new Vector3(tooltipX, tooltipY, 0);
		}
		_tfTooltip.localPosition = Pos;
	}

	/// <summary>
	/// Destroy only takes effect at the end of the frame, so the children are also detached to
	/// leave the grid empty at once.
	/// </summary>
	void ClearGrid(UIGrid grid)
	{
		foreach (Transform child in grid.transform)
			Destroy(child.gameObject);

		grid.transform.DetachChildren();
	}

	/// <summary>
	/// Resets local scale to 1 and position to zero under the given parent, so SetRevisePosition
	/// starts from the parent's origin and unit scale.
	/// </summary>
	public static Tooltip GetObject(Transform parent = null)
	{
		GameObject objOrigin = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/Tooltip");
		Tooltip pToolTip = objOrigin.GetComponent<Tooltip>();
		Transform tr = pToolTip.transform;
		tr.parent = parent;
		tr.localScale = Vector3.one;
		tr.localPosition = Vector3.zero;

		return pToolTip;
	}
}
