/*
 * Fills the mercenary evolution panel and sends the grade-up request to the server. The panel
 * shows the current mercenary's stats beside a level-1, enchant-0 copy of its next table form,
 * along with the evolution stone and the gold cost. setData must run before any click, because it
 * caches four flags (gold, material, max level, max enchant) that RequestMercenaryEvolution reads
 * without checking again. On success the server callback writes the new gold, stone count and
 * mercenary into InfoMgr. A coroutine then plays the effect while _isDontTouch blocks clicks, and
 * finally the panel closes and the result popup opens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using Nettention.Proud;

public class MercEvolveView : UIRootMercManagePanel.MercManageChildPanel
{
	#region Private Variables

	private const float				TWEENING_TIME		= 0.2f;
	
	/// <summary>
	/// Mercenary being evolved; setData sets it, and a successful grade-up replaces it with the
	/// server's copy, so ShowResultPopup shows the evolved data.
	/// </summary>
	private MercenaryInfo			mMercData			= null;

	#region Component Variables
	
	/// <summary>
	/// One label per child of Status/Before and Status/After, in hierarchy order; indexes 0 to 5
	/// receive HP, dodge, physical attack, physical defense, magic attack and magic defense, so
	/// each parent needs at least six label children.
	/// </summary>
	private List<UILabel>			_lsLbBefore			= new List<UILabel>();
	private List<UILabel>			_lsLbAfter			= new List<UILabel>();

	private UILabel					_lbLevel			= null;
	private UILabel					_lbName				= null;

	private Transform				_tfBeforeSlotPivot	= null;
	private Transform				_tfAfterSlotPivot	= null;
	
	private ItemSlot				_pBeforeSlot		= null;
	private ItemSlot				_pAfterSlot			= null;
	
	private Transform				_tfMaterialSlotPivot= null;
	private ItemSlot				_pMaterialSlot		= null;
	private UILabel					_lbMaterialName		= null;
	private UILabel					_lbMaterialAmount	= null;
    private UISprite				_spGoldIcon			= null;
    private UILabel					_lbEvolutionCostValue = null;
    private UISprite				_spDimBtnEvolution	= null;

	private GameObject				_goEffect			= null;
	private ParticleRenderQueue		_pParticleRenderQueue  = null;

	/// <summary>
	/// Set while the evolution effect plays; onClickEvent ignores every click until PlayEffect
	/// clears it.
	/// </summary>
	private bool					_isDontTouch		= false;
	/// <summary>
	/// These flags are computed in setData and hold the state of that moment, not of the click that
	/// reads them.
	/// </summary>
	private bool					_isEnoughGold		= false;
	private bool 					_isEnoughMaterial	= false;
	private bool					_isMaxLevel			= false;
	private bool					_isMaxEnchant		= false;

	/// <summary>
	/// Gets the stone id and needed amount each time CheckEnoughMaterial finds too few, and is
	/// cleared when enough are owned.
	/// </summary>
	List<I2>						lstRequireItems		= new List<I2>();
	
	#endregion
	#endregion
	
	#region Public Functions
	
	/// <summary>
	/// Resolves child objects by path under obj once, and wires the material slot, the background
	/// fade and the evolve button to onClickEvent, which tells them apart by GameObject name.
	/// </summary>
	protected override void onCreate()
	{
		base.onCreate();

		_tfBeforeSlotPivot	= Utils.GetGameObject(obj, "BeforeSlotPivot").transform;
		_tfAfterSlotPivot	= Utils.GetGameObject(obj, "AfterSlotPivot").transform;
		
		_pBeforeSlot		= ItemSlot.GetObject(_tfBeforeSlotPivot, 0.5f);
		_pAfterSlot			= ItemSlot.GetObject(_tfAfterSlotPivot, 0.5f);
		
		_lbLevel			= Utils.GetGameObject(obj, "lbLevel").GetComponent<UILabel>();
		_lbName				= Utils.GetGameObject(obj, "lbName").GetComponent<UILabel>();

		Transform tf		= Utils.GetGameObject(obj, "Status/Before").transform;
		foreach (Transform child in tf)
		{
			_lsLbBefore.Add(child.GetComponent<UILabel>());
		}
		
		tf					= Utils.GetGameObject(obj, "Status/After").transform;
		foreach (Transform child in tf)
		{
			_lsLbAfter.Add(child.GetComponent<UILabel>());
		}

		_tfMaterialSlotPivot= Utils.GetGameObject(obj, "MaterialSlotPivot").transform;
		_pMaterialSlot		= ItemSlot.GetObject(_tfMaterialSlotPivot, 0.5f);
		_pMaterialSlot.SetPossibleShowTooltip(false);
		// The name is what onClickEvent's switch matches as "MaterialSlot".
		_pMaterialSlot.name	= "MaterialSlot";
		_lbMaterialName		= Utils.GetGameObject(obj, "lbMaterialName").GetComponent<UILabel>();
		_lbMaterialAmount	= Utils.GetGameObject(obj, "lbMaterialAmount").GetComponent<UILabel>();
		UIEventListener.Get(_pMaterialSlot.gameObject).onClick = onClickEvent;

		_lbEvolutionCostValue = Utils.GetGameObject(obj, "lbEvolutionCostValue").GetComponent<UILabel>();
		_spGoldIcon			= Utils.GetGameObject(obj, "lbEvolutionCostValue/spCoinIcon").GetComponent<UISprite>();
        _spDimBtnEvolution	= Utils.GetGameObject(obj, "btnEvolution/spDim").GetComponent<UISprite>();

		GameObject go		= Utils.GetGameObject(obj, "Base/spBgFade");
		UIEventListener.Get(go).onClick = onClickEvent;
		
		go					= Utils.GetGameObject(obj, "btnEvolution");
		UIEventListener.Get(go).onClick = onClickEvent;

		GameObject goEffects= Utils.GetGameObject(obj, "Effect");
		// The effect is created once under the Effect child and kept inactive until PlayEffect
		// toggles it; its ParticleRenderQueue supplies the play length.
		_goEffect			= ResourceMgr.PTR.GetEffect("FX_MonsterUp", goEffects);
		_pParticleRenderQueue = _goEffect.GetComponent<ParticleRenderQueue>();
		ObjectUtils.SetActive(_goEffect, false);
	}

	public override void show(UIRootMercManagePanel root)
	{
		base.show(root);
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
	}

	public override void hide()
	{
		base.hide();
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
	}
	
	/// <summary>
	/// Refreshes every display and caches the four flags that RequestMercenaryEvolution relies on;
	/// if the mercenary, gold or items change while the panel is open, only another call updates
	/// the flags.
	/// </summary>
	public void setData(MercenaryInfo data)
	{
		mMercData			= data;
		
		SetEvolutionBeforeAfter();
		SetMaterialSlot();
		SetEvolutionCost();
		_isEnoughGold		= CheckEnoughGold ();
		_isEnoughMaterial	= CheckEnoughMaterial();
		_isMaxLevel			= CheckMaxLevel();
        _isMaxEnchant		= CheckMaxEnchant();
	}
	
	/// <summary>
	/// Looks up the current table row and the row named by its iinfo_next_id. The after column
	/// comes from a fresh MercenaryInfo at level 1 and enchant 0, so it previews the evolved form's
	/// base stats rather than carrying over the current level.
	/// </summary>
	private void SetEvolutionBeforeAfter()
	{
		if (mMercData == null) return;

		MercenaryTbl pTblBefore			= MercenaryTblMgr.PTR.Find(mMercData.iTableId);				
		MercenaryTbl pTblAfter			= MercenaryTblMgr.PTR.Find(pTblBefore.iinfo_next_id);

		string	strName					= null;
		StringMgr.PTR.GetMonsterStr(pTblBefore.i_id, 0, out strName);
		
		//	Status
        _lbLevel.text					= string.Format("LV.{0}", mMercData.iLv);
        _lbName.text					= strName;
        _lbName.color					= Const.GetGradeColor(pTblBefore.iinfo_grade);
		_pBeforeSlot.SetSlotMercenary(mMercData);
		Stats statsBefore				= mMercData.GetStrengthStats();

		_lsLbBefore[0].text				= string.Format("{0}", statsBefore.pBase.iHp);
		_lsLbBefore[1].text				= string.Format("{0}", statsBefore.pBase.fDodge);
		_lsLbBefore[2].text				= string.Format("{0}", statsBefore.pBase.iPatk);
		_lsLbBefore[3].text				= string.Format("{0}", statsBefore.pBase.iPdef);
		_lsLbBefore[4].text				= string.Format("{0}", statsBefore.pBase.iMatk);
		_lsLbBefore[5].text				= string.Format("{0}", statsBefore.pBase.iMdef);

		MercenaryInfo m					= new MercenaryInfo();
		m.iTableId						= pTblBefore.iinfo_next_id;
		m.iGrade						= pTblAfter.iinfo_grade;
		m.iEnchantLv					= 0;
		m.iLv							= 1;

		_pAfterSlot.SetSlotMercenary(m);
		Stats statsAfter				= m.GetStrengthStats();

		_lsLbAfter[0].text				= string.Format("{0}", statsAfter.pBase.iHp);
		_lsLbAfter[1].text				= string.Format("{0}", statsAfter.pBase.fDodge);
		_lsLbAfter[2].text				= string.Format("{0}", statsAfter.pBase.iPatk);
		_lsLbAfter[3].text				= string.Format("{0}", statsAfter.pBase.iPdef);
		_lsLbAfter[4].text				= string.Format("{0}", statsAfter.pBase.iMatk);
		_lsLbAfter[5].text				= string.Format("{0}", statsAfter.pBase.iMdef);
	}

	/// <summary>
	/// The cost comes from the next form's row (iGradeUpNeedGold), not the current row. The gold
	/// icon is then moved to sit against the right-anchored label's text, since the text width
	/// changes with the number of digits.
	/// </summary>
	private void SetEvolutionCost()
	{
		if (mMercData == null) return;		
		
		MercenaryTbl pTblBefore			= MercenaryTblMgr.PTR.Find(mMercData.iTableId);		
		if (pTblBefore == null) return;
		
		MercenaryTbl pTblAfter			= MercenaryTblMgr.PTR.Find(pTblBefore.iinfo_next_id);

		int	cost						= pTblAfter.iGradeUpNeedGold;
		_lbEvolutionCostValue.text		= string.Format("{0:0}", cost);

		Vector3 position				= ObjectUtils.GetTextForwardPositionAnchorRight(_spGoldIcon, _lbEvolutionCostValue);
		_spGoldIcon.transform.localPosition = position;
	}
	
	/// <summary>
	/// Uses the same cost lookup as SetEvolutionCost and also colors the cost label. For example,
	/// 900 gold against a cost of 1000 returns false and tints the label red (163,13,13), while
	/// gold equal to the cost passes because only gold &lt; cost fails.
	/// </summary>
	private bool CheckEnoughGold()
	{
		if(mMercData == null)
			return false;
		
		MercenaryTbl pTblBefore			= MercenaryTblMgr.PTR.Find(mMercData.iTableId);		
		if(pTblBefore == null)
			return false;
		
		MercenaryTbl pTblAfter			= MercenaryTblMgr.PTR.Find(pTblBefore.iinfo_next_id);
		
		int	cost						= pTblAfter.iGradeUpNeedGold;
		int	gold						= InfoMgr.PTR._kAccountInfo.iGold;
		if( gold < cost )
		{
			_lbEvolutionCostValue.color	= new Color32((byte)163, (byte)13, (byte)13, (byte)255);
			return false;
		}

		_lbEvolutionCostValue.color	= new Color32((byte)210, (byte)210, (byte)210, (byte)255);
		return true;
	}
	
	/// <summary>
	/// Shows the stone named by the current row's iEvoStoneId; ShowLackPopup later reads the slot's
	/// item table id.
	/// </summary>
	private void SetMaterialSlot()
	{
		if (mMercData == null) return;
		
		MercenaryTbl pMercenaryTable	= MercenaryTblMgr.PTR.Find(mMercData.iTableId);
		if (pMercenaryTable == null) return;
		
		ItemTbl pTable = ItemTblMgr.PTR.Find(pMercenaryTable.iEvoStoneId);
		
		string tooltipString;
		StringMgr.PTR.GetItemStr(pTable.iString, out tooltipString);
		
		_lbMaterialName.text = tooltipString;
		_pMaterialSlot.SetSlotItem(pTable.i_id, 0, 0, 0);
	}
	
	/// <summary>
	/// The owned count is 0 when the stone is not in the inventory. The label shows have/need with
	/// the owned part colored by NGUI markup, A30D0D when short and E6E6F4 otherwise; for example,
	/// 3 owned of 5 needed gives "[A30D0D]3[-]/5" and returns false.
	/// </summary>
	private bool CheckEnoughMaterial()
	{
		if(mMercData == null)
			return false;
		
		MercenaryTbl pMercenaryTable	= MercenaryTblMgr.PTR.Find(mMercData.iTableId);
		if(pMercenaryTable == null)
			return false;
		
		int iStoneTblId					= pMercenaryTable.iEvoStoneId;
		int iNeedAmount					= pMercenaryTable.iinfo_need_mahon;

        ItemInfo item					= InfoMgr.PTR.GetItemInfoFromItemId(iStoneTblId);
		int iHaveAmount					= 0;
        if (item != null)
			iHaveAmount					= item.iCount;

		if (iHaveAmount < iNeedAmount)
		{
			lstRequireItems.Add(new I2(iStoneTblId, iNeedAmount));

			_lbMaterialAmount.text		= string.Format("[A30D0D]{0}[-]/{1}", iHaveAmount, iNeedAmount);
			return false;
		}
		else
			lstRequireItems.Clear();
        
		_lbMaterialAmount.text			= string.Format("[E6E6F4]{0}[-]/{1}", iHaveAmount, iNeedAmount);
		return true;
	}

    /// <summary>
    /// Returns true once the level reaches the row's iMaxLevel; a level above the cap also counts,
    /// because the test is &lt;=.
    /// </summary>
    private bool CheckMaxLevel()
    {
        if (mMercData == null) return false;
		
		MercenaryTbl pTbl				= MercenaryTblMgr.PTR.Find(mMercData.iTableId);
		if (pTbl == null) return false;
		
        int iMaxLevel					= pTbl.iMaxLevel;
        int iLevel						= mMercData.iLv;

        if (iMaxLevel <= iLevel)
			return true;

		return false;
    }

    /// <summary>
    /// Same test as CheckMaxLevel, applied to iEnchantLv against iMaxEnchant.
    /// </summary>
    private bool CheckMaxEnchant()
    {
        if (mMercData == null) return false;
        
		MercenaryTbl pTbl				= MercenaryTblMgr.PTR.Find(mMercData.iTableId);
		if (pTbl == null) return false;
		
        int iMaxEnchant					= pTbl.iMaxEnchant;
        int iEnchant					= mMercData.iEnchantLv;

        if (iMaxEnchant <= iEnchant)
            return true;

        return false;
    }
	
	/// <summary>
	/// Dispatches on the clicked object's name, using the names found or set in onCreate; while the
	/// effect plays, nothing runs, not even the button sound.
	/// </summary>
	public override void onClickEvent(GameObject btn)
	{
		if (_isDontTouch == true)return;
		
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		switch (btn.name)
		{
		// Closing through the background advances the tutorial step in any tutorial group, unlike
		// the evolve button.
		case "spBgFade":
			TutorialMgr.PTR.TutorialNextStep();
			LobbyUIController.Inst.onBackPressed();
			break;
		case "btnEvolution":
			RequestMercenaryEvolution();
			// The step advances whether the request was sent or stopped by a popup.
			if(TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Merc)
				TutorialMgr.PTR.TutorialNextStep();
			break;
		case "MaterialSlot":
			ShowLackPopup();
			break;
		}
	}
    #endregion

    #region RMI Function

    /// <summary>
    /// Evolution needs max level, max enchant and enough stones all at once. If any one is missing,
    /// a single help popup gets all three flags so it can show which are unmet. Gold is checked
    /// only after these pass, and the loading indicator shown here is hidden in the callback.
    /// </summary>
    private void RequestMercenaryEvolution()
    {
        if (_isMaxLevel == false || _isMaxEnchant == false || _isEnoughMaterial == false)
        {
			LobbyUIController.Inst.ShowHelpPopupEvolve(mMercData, _isMaxLevel, _isMaxEnchant, _isEnoughMaterial);   
            return;
        }
		
		if (_isEnoughGold == false)
		{
			string strMsg				= Localize.Get("msg_not_enough_gold");
			LobbyUIController.Inst.showMsgWithBtn(strMsg, null);
			return;
		}
		
		LobbyUIController.Inst.mLoading.show();
        NetworkMain.Instance.Character_RequestMercenaryGradeUp(mMercData.iServerId, this.CbRequestMercenaryEvolution);
    }
    
    /// <summary>
    /// A result of 0 means success; any other value is cast to eSE_TYPE, and its name is the key
    /// for the error text. On success the packet is read in a fixed order (gold, the consumed stone
    /// item, then the updated mercenary), which must match the order the server writes.
    /// </summary>
    private void CbRequestMercenaryEvolution(int result, ByteArray packet)
    {
		Networks.Log("_CbMercEvolve result : " + (eSE_TYPE)result);
		LobbyUIController.Inst.mLoading.hide();
        
        if (result != 0)
        {
            string strErrMsg			= Networks.Msg.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(strErrMsg, null);
            return;
        }

		SoundSpeaker.Inst.Play("Sound/UI/sound_merc_upgrade_revolution");
        Message reader					= new Message(packet);

		int newGold;
		reader.Read(out newGold);
		InfoMgr.PTR._kAccountInfo.iGold	= newGold;
		InfoMgr.PTR.UpdateTopbar();
		
		ItemInfo newItem;
		Epic.Marshaler.Read(reader, out newItem);
		// The stone is matched by server id and its count overwritten; at zero or below, the item
		// is removed from the inventory.
		ItemInfo itemInfo				= InfoMgr.PTR.GetItemInfoFromServerId(newItem.iServerId);
        if (itemInfo != null)
        {
			itemInfo.iCount				= newItem.iCount;
			if (itemInfo.iCount <= 0)
			{
                InfoMgr.PTR.RemoveItemInfoFromServerId(itemInfo.iServerId);
			}
		}
        
		// The deserialized object replaces mMercData, is stored in InfoMgr and has its stats
		// recalculated before the result popup reads it.
		Epic.Marshaler.Read(reader, out mMercData);
		InfoMgr.PTR.UpdateMercenaryInfo(mMercData);
		mMercData.CalculateStats();
		_isDontTouch					= true;
		StartCoroutine(PlayEffect());
		
        InfoMgr.PTR.NotifyPowerUpdated();
		
    }

    /// <summary>
    /// Turns the effect off and on so its particles restart, then sums unscaled time so the
    /// timescale cannot stretch it, until the ParticleRenderQueue play time has passed. For
    /// example, a 1.5 s effect at 60 fps ends after about 90 frames, and then clicks are re-enabled
    /// and the result popup opens.
    /// </summary>
    private IEnumerator PlayEffect()
    {
		ObjectUtils.SetActive(_goEffect, false);
		ObjectUtils.SetActive(_goEffect, true);

		float time							= 0.0f;
		float effectTime					= _pParticleRenderQueue.GetPlayTime();
		
		while (true)
		{	
			time							+= Time.unscaledDeltaTime;
			
			yield return null;
			
			if (time >= effectTime)
			{
				ObjectUtils.SetActive(_goEffect, false);
				break;
			}
		}
		_isDontTouch						= false;
		
		ShowResultPopup();
	}
	
    #endregion
	/// <summary>
	/// Closes this panel through back before opening the evolve result popup with the updated
	/// mercenary.
	/// </summary>
	void ShowResultPopup()
	{
		LobbyUIController.Inst.onBackPressed();
		LobbyUIController.Inst.ShowResultPopupMerceanryEvolve(mMercData);
	}
	
	/// <summary>
	/// Opens the item origin popup for the stone shown in the material slot, with count set to the
	/// full needed amount rather than the shortfall, and passes hide as the first argument.
	/// </summary>
	void ShowLackPopup()
	{
		MercenaryTbl pMercenaryTable	= MercenaryTblMgr.PTR.Find(mMercData.iTableId);
		if (pMercenaryTable == null) return;
		int itemId						= _pMaterialSlot._iItemTblId;
		int count						= pMercenaryTable.iinfo_need_mahon;

		LobbyUIController.Inst.showItemOriginPopup(this.hide, new ItemLackPopup.I3[] { ItemLackPopup.I3.Make(itemId, 0, count) });
	}
}
