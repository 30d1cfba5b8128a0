/*
 * Shows the enchant screen for one mercenary and sends the enchant request. setMercData fills
 * everything from the mercenary's table rows: required materials laid out in a ring, before and
 * after stats and slots, and the gold cost. Clicking the enchant button checks materials and sends
 * the request, and _CbMercEnchant applies the server's reply to gold, the mercenary and the
 * inventory. It then plays an effect while input is blocked through _isDontTouch, and afterwards
 * closes the panel and opens the result popup. lstReqItems is filled first and then read by the
 * ring builder, the material checks and the material click handler.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MercEnchantView : UIRootMercManagePanel.MercManageChildPanel
{
	private Transform mTrfMaterialRoot;
	private MercenaryInfo mMercData;
	private MercenaryGrowTbl _pMercGrowTbl;
	
	private UILabel lbLevel;
	private UILabel lbName;
	private Transform _tfBeforeSlotPivot;
	private Transform _tfAfterSlotPivot;
	private ItemSlot pBeforeSlot;
	private ItemSlot pAfterSlot;
	private UISprite _spGoldIcon;
	private UILabel _lbEnchantCost;
	private UISprite _spDimBtnEnchant;

	/// <summary>
	/// Required materials as (item id, amount) pairs, filled by collectMaterialDatas and read by
	/// setMaterials, the material checks and onClickMaterials.
	/// </summary>
	List<I2> lstReqItems = new List<I2>();

	List<MercEnchantMaterials> lstMaterials = new List<MercEnchantMaterials>();

	/// <summary>
	/// Set while the enchant effect plays so onClickEvent ignores clicks until PlayEffect clears
	/// it.
	/// </summary>
	protected StatsType pEnchantStats = new StatsType();

	List<UILabel> lsLbBefore = new List<UILabel>();
	List<UILabel> lsLbAdded = new List<UILabel>();
	List<UILabel> lsLbAfter = new List<UILabel>();	

	GameObject _goEffect;
	ParticleRenderQueue _pParticleRenderQueue;

	bool _isDontTouch;

	protected override void onCreate()
	{
		base.onCreate();

		mTrfMaterialRoot = ObjectUtils.GetChild(trf, "Enchant/Materials");
		lbLevel = Utils.GetGameObject(obj, "lbLevel").GetComponent<UILabel>();
		lbName = ObjectUtils.GetChild<UILabel>(trf, "lbName");

		_tfBeforeSlotPivot = Utils.GetGameObject(obj, "BeforeSlotPivot").transform;
		_tfAfterSlotPivot = Utils.GetGameObject(obj, "AfterSlotPivot").transform;
		
		// Both preview slots are built once here at half scale and refilled on every setMercData.
		pBeforeSlot = ItemSlot.GetObject(_tfBeforeSlotPivot, 0.5f);
		pAfterSlot = ItemSlot.GetObject(_tfAfterSlotPivot, 0.5f);
		
		Transform tf = Utils.GetGameObject (obj, "Status/Before").transform;
		// Labels are taken in child order, and setStatusChange writes HP, dodge, physical attack,
		// physical defence, magic attack and magic defence to indices 0 to 5, so the hierarchy
		// order must match.
		foreach (Transform child in tf)
		{
			lsLbBefore.Add (child.GetComponent<UILabel> ());
		}
		
		tf = Utils.GetGameObject (obj, "Status/After").transform;
		foreach (Transform child in tf)
		{
			lsLbAfter.Add (child.GetComponent<UILabel> ());
		}
		
		_lbEnchantCost = Utils.GetGameObject(obj, "lbEnchantCostValue").GetComponent<UILabel>();
		_spGoldIcon = Utils.GetGameObject(obj, "lbEnchantCostValue/spCoinIcon").GetComponent<UISprite>();
		_spDimBtnEnchant = Utils.GetGameObject(obj, "btnEnchant/spDim").GetComponent<UISprite>();

		GameObject go = Utils.GetGameObject(obj, "Base/spBgFade");
		UIEventListener.Get(go).onClick = onClickEvent;

		go = Utils.GetGameObject(obj, "btnEnchant");
		UIEventListener.Get(go).onClick = onClickEvent;

		// effect
		GameObject effectParent = Utils.GetGameObject(obj, "Effect");
		// The effect is created once and kept hidden, and PlayEffect restarts it after each
		// successful enchant.
		_goEffect = ResourceMgr.PTR.GetEffect ("FX_Monster_Compose", effectParent);
		_pParticleRenderQueue = _goEffect.GetComponent <ParticleRenderQueue> ();

		ObjectUtils.SetActive (_goEffect, false);
	}

	public override void onTopRegistered(UIRootMercManagePanel.MercUIStack topPanel)
	{
		base.onTopRegistered(topPanel);

		ObjectUtils.SetActive(obj, true);
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

		// Reopening the panel redraws from the last mercenary so counts and gold are current.
		if (mMercData != null)
		{
			setMercData(mMercData);
		}
	}

	public override void onPopStack(UIRootMercManagePanel.MercUIStack topPanel)
	{
		base.onPopStack(topPanel);

		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
	}

	public override void hide()
	{
		base.hide();

		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
	}

	public void setMercData(MercenaryInfo mercData)
	{
		mMercData = mercData;

		// Removes the previous ring and centre slot, because each call rebuilds them under the
		// same root.
		ObjectUtils.ClearChilds(mTrfMaterialRoot);

		MercenaryTbl mercenaryTbl = MercenaryTblMgr.PTR.Find(mercData.iTableId);

		if (mercenaryTbl == null)
		{
			Dbg.Error(Dbg.Flag.UI, mMercData.iServerId + " Monster Table data not founded");
			return;
		}
		
		ItemSlot mercSlot = ItemSlot.GetObject(mTrfMaterialRoot);
		mercSlot.SetSlotMercenary(mercData);
		mercSlot.SetDepth(10);
		mercSlot.SetActiveDimIcon(true, true);


		string mercName = null;
		StringMgr.PTR.GetMonsterStr(mercenaryTbl.i_id, 0, out mercName);
		
		lbName.text = mercName;
		lbName.color = Const.GetGradeColor (mercenaryTbl.iinfo_grade);
		lbLevel.text = string.Format("LV.{0}", mercData.iLv);
		
		// Grow rows are consecutive per enchant level, e.g. grow table id 1000 at enchant level 2
		// reads row 1002, which holds the cost and materials for the next step.
		int monGrowTblId = mercenaryTbl.iinfo_grow_table_id + mercData.iEnchantLv;
		
		// The order matters: collectMaterialDatas fills lstReqItems before setMaterials and
		// CheckEnoughHavingMaterial read it.
		collectMaterialDatas(monGrowTblId);
		setMaterials();
		setStatusChange();

		pBeforeSlot.SetSlotMercenary(mercData);

		SetEnchantCost();
		bool isEnoughGold = CheckEnoughHavingGold();
		bool isEnoughItem = CheckEnoughHavingMaterial();

		if(isEnoughGold == false || isEnoughItem == false)
		{
			ObjectUtils.SetActive(_spDimBtnEnchant, true);
		}
		else
		{
			ObjectUtils.SetActive(_spDimBtnEnchant, false);
		}

		int enchantLv = mercData.iEnchantLv;

		// The after slot shows one level higher, but stays at the current level once iMaxEnchant
		// is reached.
		if (enchantLv < mercenaryTbl.iMaxEnchant)
		{
			enchantLv++;
		}

		pAfterSlot.SetSlotMercenary(mercenaryTbl.i_id, enchantLv, mercData.iLv);
	}
		
	void setStatusChange()
	{
		Stats stats = mMercData.GetStrengthStats ();
		
		lsLbBefore [0].text = string.Format ("{0}", stats.pBase.iHp);
		lsLbBefore [1].text = string.Format ("{0}", stats.pBase.fDodge);
		lsLbBefore [2].text = string.Format ("{0}", stats.pBase.iPatk);
		lsLbBefore [3].text = string.Format ("{0}", stats.pBase.iPdef);
		lsLbBefore [4].text = string.Format ("{0}", stats.pBase.iMatk);
		lsLbBefore [5].text = string.Format ("{0}", stats.pBase.iMdef);

		// A temporary copy with enchant level raised by one gives the after stats without changing
		// the real mercenary.
		MercenaryInfo mercInfo = new MercenaryInfo ();
		mercInfo.iTableId = mMercData.iTableId;
		mercInfo.iGrade = mMercData.iGrade;
		mercInfo.iEnchantLv = mMercData.iEnchantLv + 1;
		mercInfo.iLv = mMercData.iLv;

		Stats subStats = mercInfo.GetStrengthStats ();

		lsLbAfter [0].text = string.Format ("{0}", subStats.pBase.iHp);
		lsLbAfter [1].text = string.Format ("{0}", subStats.pBase.fDodge);
		lsLbAfter [2].text = string.Format ("{0}", subStats.pBase.iPatk);
		lsLbAfter [3].text = string.Format ("{0}", subStats.pBase.iPdef);
		lsLbAfter [4].text = string.Format ("{0}", subStats.pBase.iMatk);
		lsLbAfter [5].text = string.Format ("{0}", subStats.pBase.iMdef);
	}

	void collectMaterialDatas(int growTblId)
	{
		MercenaryGrowTbl growTbl = MercenaryGrowTblMgr.PTR.Find(growTblId);

		if (growTbl == null)
		{
			Dbg.Error(Dbg.Flag.UI, mMercData.iServerId + " MonGrow Table data not founded");
			return;
		}

		// Reached only when the row exists; if the lookup fails the list keeps its previous
		// contents.
		lstReqItems.Clear ();
		
		// The base item is always required, and up to three more are added only when their id is
		// above zero, so the list holds one to four entries.
		lstReqItems.Add(new I2(growTbl.iitem_base_id, growTbl.iitem_base_amount));
		
		if(growTbl.iitem_need_id_1 > 0)
			lstReqItems.Add(new I2(growTbl.iitem_need_id_1 , growTbl.iitem_need_amount_1));
		
		if(growTbl.iitem_need_id_2 > 0)
			lstReqItems.Add(new I2(growTbl.iitem_need_id_2 , growTbl.iitem_need_amount_2));
		
		if(growTbl.iitem_need_id_3 > 0)
			lstReqItems.Add(new I2(growTbl.iitem_need_id_3 , growTbl.iitem_need_amount_3));
	}

	public void setMaterials()
	{
		lstMaterials.Clear ();

		GameObject prefab = ResourceMgr.PTR.LoadObject("Prefab/UINew/MercEhchantMaterials");
		
		int itemCnt = lstReqItems.Count;
		// Items sit on a circle of radius 160 starting at the top. For example, 3 items give a 120
		// degree step, placed at 90, 210 and 330 degrees, that is (0,160), (-138.6,-80) and
		// (138.6,-80).
		int radius = 160;
		int angle = 360 / itemCnt;
		
		for(int i = 0; i < itemCnt; i++)
		{
			// 배치값 계산
			float radian = ((angle * i) + 90) * Mathf.Deg2Rad;
			Vector3 target = Vector3.zero;
			
			target.x = radius * Mathf.Cos(radian);
			target.y = radius * Mathf.Sin(radian);
			
			MercEnchantMaterials item = ObjectUtils.CreateObject<MercEnchantMaterials>(prefab, mTrfMaterialRoot, target);
			item.transform.localScale = Vector3.one;
			// The "itemN" name is how onClickMaterials maps a click back to its lstReqItems index.
			item.name = "item"+i;
			
			TouchEventHandler tch = ObjectUtils.AddComponent<TouchEventHandler>(item);
			// Clicks on a material reach onClickMaterials on this panel's object by message.
			tch.SetClick(obj, "onClickMaterials");

			lstMaterials.Add(item);
			
			int itemCnt2 = TempUtils.GetItemCnt(lstReqItems[i].i1);
			
			item.setItem(lstReqItems[i].i1 , 0, itemCnt2, 0, lstReqItems[i].i2);

			// Materials the player already has enough of are shown without the dim icon.
			if (itemCnt2 >= lstReqItems[i].i2)
			{
				item.SetActiveDimIcon(false);
			}
			else
			{
				item.SetActiveDimIcon(true);
			}
		}		
	}
	
	/// <summary>
	/// True when any required entry has this item id.
	/// </summary>
	bool isNeedItem(int itemId)
	{
		foreach(I2 i in lstReqItems)
		{
			if(i.i1  == itemId)
				return true;
		}
		
		return false;
	}
	
	void onClickMaterials(GameObject btn)
	{
		Debug.Log("onClickMaterials : " + btn.name);

		int index = -1;

		// Names item0 to item5 map to their index. Any other name gives -1 and the click is
		// ignored.
		switch(btn.name)
		{
			case "item0":
				index = 0;
				break;

			case "item1":
				index = 1;
				break;

			case "item2":
				index = 2;
				break;

			case "item3":
				index = 3;
				break;

			case "item4":
				index = 4;
				break;

			case "item5":
				index = 5;
				break;

			default:
				index = -1;
				break;
		}

		if (index < 0)
			return;
		
		I2 itemInfo = lstReqItems [index];
		
		int haveCnt = TempUtils.GetItemCnt(itemInfo.i1);
		
		// Opens the popup for where to get the item, with the owned and required counts, and
		// passes hide as its callback.
		LobbyUIController.Inst.showItemOriginPopup (hide, new ItemLackPopup.I3 [] {
			ItemLackPopup.I3.Make (itemInfo.i1, haveCnt, itemInfo.i2)});
	}

	/// <summary>
	/// Returns 0 when the mercenary, its table row or its grow row is missing. On success it also
	/// keeps the grow row in _pMercGrowTbl.
	/// </summary>
	int GetEnchantCost()
	{
		if (mMercData == null) 
			return 0;
		
		MercenaryTbl mercenaryTbl = MercenaryTblMgr.PTR.Find(mMercData.iTableId);
		
		if (mercenaryTbl == null) 
			return 0;
		
		int monGrowTblId = mercenaryTbl.iinfo_grow_table_id + mMercData.iEnchantLv;
		MercenaryGrowTbl growTbl = MercenaryGrowTblMgr.PTR.Find(monGrowTblId);
		
		if (growTbl == null) 
			return 0;
		
		_pMercGrowTbl = growTbl;
		return growTbl.ienchant_need_gold;		
	}
	
	void SetEnchantCost()
	{
		int cost = GetEnchantCost ();
		_lbEnchantCost.text = string.Format ("{0:0}", cost);
		
		// The coin icon is moved to sit next to the cost text, whose width changes with the
		// number.
		Vector3 strPos = ObjectUtils.GetTextForwardPositionAnchorRight (_spGoldIcon, _lbEnchantCost);
		_spGoldIcon.transform.localPosition = strPos;		
	}
	
	bool CheckEnoughHavingGold()
	{
		int cost = GetEnchantCost ();
		int have = InfoMgr.PTR._kAccountInfo.iGold;
		
		// Having exactly the cost counts as enough. The label turns grey when affordable and red
		// when not.
		if (cost <= have) {
			_lbEnchantCost.color = new Color32 (210, 210, 210, 255);
			return true;
		}
		
		_lbEnchantCost.color = new Color32 (163, 13, 13, 255);
		return false;	
	}

	bool CheckEnoughHavingMaterial()
	{
		// Counts the materials owned in smaller amounts than required and returns true only when
		// that count is zero.
		int cnt = lstReqItems.Count;
		int haveEnoughCnt = 0;

		for(int i = 0; i < cnt; i++)
		{
			int itemCnt = TempUtils.GetItemCnt(lstReqItems[i].i1);
		
			if(itemCnt < lstReqItems [i].i2)
			{
				haveEnoughCnt ++;
			}
		}

		if (haveEnoughCnt <= 0)
			return true;

		return false;
	}
	
	bool validateItem()
	{
		List<ItemLackPopup.I3> missingItemList = new List<ItemLackPopup.I3>();

		foreach(I2 i in lstReqItems)
		{
			int itemCnt = TempUtils.GetItemCnt(i.i1);
			
			if(itemCnt < i.i2)
			{
				missingItemList.Add(ItemLackPopup.I3.Make(i.i1 , itemCnt, i.i2));
			}
		}

		// Only materials are checked here, not gold. Any shortage shows the localized message and
		// stops the request.
		if (missingItemList.Count > 0)
		{
			string msg = Localize.Get("msg_limited_material");
            LobbyUIController.Inst.showMsgWithBtn( msg, null );
			return false;
		}

		return true;
	}
	
	void _CbMercEnchant(int result, Nettention.Proud.ByteArray packet)
	{
		Networks.Log("_CbMercEnchant result : " + ((eSE_TYPE) result).ToString());
		
		LobbyUIController.Inst.mLoading.hide();
		
		// Error codes are shown through a localized string keyed by the eSE_TYPE name.
		if (result != (int)eSE_TYPE.eSE_OK)
		{
			string msg = Localize.Get( ((eSE_TYPE) result).ToString());
			LobbyUIController.Inst.showMsgWithBtn (msg, null);
			return;
		}

		SoundSpeaker.Inst.Play ("Sound/UI/sound_merc_upgrade_revolution");

		// The reply is read in a fixed order: gold, mercenary server id, new enchant level, item
		// count, then pairs of item server id and remaining count.
		Nettention.Proud.Message msg2 = new Nettention.Proud.Message(packet);
		
		int nGold;
		msg2.Read(out nGold);
		InfoMgr.PTR._kAccountInfo.iGold = nGold;
		InfoMgr.PTR.UpdateTopbar();

		int sid;
		msg2.Read(out sid);

		int mercEnchant;
		msg2.Read(out mercEnchant);

		// If the reply is for a different mercenary, the method returns before the item list is
		// read, so inventory counts are not updated.
		if(mMercData.iServerId != sid)
		{
			return;
		}

		mMercData.iEnchantLv = mercEnchant;
		mMercData.UpdateStrengthStats();
		
		int nCnt;
		msg2.Read(out nCnt);

		for (int i = 0; i < nCnt; i++)
		{
			int sid2;
			int itemCount;
			msg2.Read(out sid2);
			msg2.Read(out itemCount);

			ItemInfo item = InfoMgr.PTR.GetItemInfoFromServerId(sid2);

			if(item == null){
				continue;
			}
			
			item.iCount = itemCount;
			
			// Items used up to zero are removed from the inventory.
			if (item.iCount == 0)
			{
				InfoMgr.PTR.RemoveItemInfoFromServerId(sid2);
			}
		}

		// Input stays blocked until PlayEffect finishes.
		_isDontTouch = true;

		StartCoroutine (PlayEffect());

		InfoMgr.PTR.NotifyPowerUpdated();
	}
	
	public override void onClickEvent(GameObject btn)
	{
		if (_isDontTouch) 
			return;

		switch (btn.name)
		{
			case "btnEnchant":
				if (validateItem())
				{
					LobbyUIController.Inst.mLoading.show();
					NetworkMain.Instance.Character_RequestMercenaryEnchantUp(mMercData.iServerId, _CbMercEnchant);
				}
			break;

			case "spBgFade":
				LobbyUIController.Inst.onBackPressed();
			break;
		}
	}

	IEnumerator PlayEffect()
	{
		// Turning the effect off and then on again restarts its particles.
		ObjectUtils.SetActive (_goEffect, false);
		ObjectUtils.SetActive (_goEffect, true);

		float time = 0f;
		float effectTime = _pParticleRenderQueue.GetPlayTime ();

		while (true) {
			// Unscaled time keeps the wait running even if the time scale is zero. Because the
			// check comes after the yield, the effect lasts at least one frame.
			time += Time.unscaledDeltaTime;

			yield return null;

			if (time >= effectTime) 
			{
				ObjectUtils.SetActive (_goEffect, false);
				// 연출 강제 종료
				break;
			}
		}

		_isDontTouch = false;

		ShowResultPopup ();
	}

	void ShowResultPopup()
	{
		// Closes this panel first, then shows the result popup for the updated mercenary.
		LobbyUIController.Inst.onBackPressed();
		LobbyUIController.Inst.ShowResultPopupMerceanryEnchant (mMercData);

		// During the mercenary tutorial group, a finished enchant moves the tutorial on one step.
		if (TutorialMgr.PTR.GetTutorialGroup () == TutorialOrder.Merc) 
			TutorialMgr.PTR.TutorialNextStep ();
	}
}
