/*
 * Fills one shared help popup in one of three layouts: a plain text page, a mercenary or
 * transformer description, or an evolution preview. JJInit must run first; it caches the title
 * label, the three section roots with their labels, two item slots and three condition rows. Each
 * public setter activates its own section and sets the title before checking its input, so a null
 * info or a missing table row leaves that section shown with whatever text it held. No setter
 * deactivates the other sections. The only button, btnOk, hides the popup.
 */
using UnityEngine;
using System.Collections.Generic;

using SyriLix;

public class HelpPopup : JJPopupBase
{
	private UILabel _lbTitle;
	private GameObject _goContents;
	private UILabel _lbContentsText;

	private GameObject _goDescription;
	private UILabel _lbDescriptionName;
	private UILabel _lbDescriptionText;

	private GameObject _goEvolve;
	private ItemSlot _pEvolveBeforeSlot;
	private ItemSlot _pEvolveAfterSlot;
	private UILabel _lbEvolveName;
	/// <summary>
	/// Condition rows for the evolution view, added in the order Terms1, Terms2, Terms3 by JJInit;
	/// the setters index them 0 to 2.
	/// </summary>
	private List<EvolveTerms> _vecEvolveTerms = new List<EvolveTerms>();


	public override void JJInit()
	{
		base.JJInit();

		_lbTitle = Utils.GetGameObject(obj,"Base/spTitle/lbTxt").GetComponent<UILabel>();
		_goContents = Utils.GetGameObject(obj,"Contents");
		_lbContentsText = Utils.GetGameObject(_goContents,"ScrollView/lbTxt").GetComponent<UILabel>();

		/// Description.
		_goDescription = Utils.GetGameObject(obj,"Description");
		_lbDescriptionName = Utils.GetGameObject(_goDescription,"lbName").GetComponent<UILabel>();
		_lbDescriptionText = Utils.GetGameObject(_goDescription,"lbText").GetComponent<UILabel>();

		/// Evolve.
		Transform traPivot = null;
		GameObject goTemp = null;

		_goEvolve = Utils.GetGameObject(obj,"Evolve");
		traPivot = Utils.GetGameObject(_goEvolve,"BeforeSlotPivot").transform;
		_pEvolveBeforeSlot = ItemSlot.GetObject(traPivot, 0.5f);
		_pEvolveBeforeSlot.SetDepth(10);
		traPivot = Utils.GetGameObject(_goEvolve,"AfterSlotPivot").transform;
		_pEvolveAfterSlot = ItemSlot.GetObject(traPivot, 0.5f);
		_pEvolveAfterSlot.SetDepth(10);
		_lbEvolveName = Utils.GetGameObject(_goEvolve,"lbName").GetComponent<UILabel>();
		
		goTemp = Utils.GetGameObject(_goEvolve,"Terms/Terms1");
		_vecEvolveTerms.Add(new EvolveTerms(goTemp));
		goTemp = Utils.GetGameObject(_goEvolve,"Terms/Terms2");
		_vecEvolveTerms.Add(new EvolveTerms(goTemp));
		goTemp = Utils.GetGameObject(_goEvolve,"Terms/Terms3");
		_vecEvolveTerms.Add(new EvolveTerms(goTemp));

		NoFadeBgTouchDestroy = true;
		this.JJButtonEvent("btnOk", UIEffectSound.NONE);
	}

	protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
	{
		base.JJClickEvent(ButtonObj,sound);

		// Buttons are matched by GameObject name, so the prefab's button must be named exactly
		// btnOk for the popup to close.
		switch(ButtonObj.name)
		{
		case "btnOk":
			this.hide();
			break;
		}
	}

	public void SetHelpContents(eSYSTEM_MSG_INDEX eMsgIndex)
	{
		ObjectUtils.SetActive(_goContents, true);
		// Withdraw subscription messages get their own title; every other index uses the generic
		// help title.
		if( eMsgIndex == eSYSTEM_MSG_INDEX.WithdrawSubscription)
		{
			_lbTitle.text = Localize.Get("txt_subscriptionRules");
		}
		else
		{
			_lbTitle.text = Localize.Get("txt_help");
		}

		// The enum value cast to int is passed straight to GetSystemMsgstr as the message index.
		int iIndex = (int)eMsgIndex;
		_lbContentsText.text = StringMgr.PTR.GetSystemMsgstr(iIndex);
	}

	public void SetHelpDescription(MercenaryInfo info)
	{
		ObjectUtils.SetActive(_goDescription, true);
		_lbTitle.text = Localize.Get("txt_mercenary_info");

		if(info == null)
		{
			return;
		}
		// Both the player's info and its table row are needed: the level comes from the info, the
		// max level and strings from the table row.
		MercenaryTbl tbl = MercenaryTblMgr.PTR.Find(info.iTableId);
		if(tbl == null)
		{
			return;
		}

		int iMaxLevel = tbl.iMaxLevel;
		int iLevel = info.iLv;
		string srName = null;
		string srInfo = null;
		StringMgr.PTR.GetMercenaryStr(tbl.i_id, out srName, out srInfo);

		// With level 3 of max 30 this renders as "LV.3/30 Name"; {0:0} prints the integers without
		// decimals.
		_lbDescriptionName.text = string.Format("LV.{0:0}/{1:0} {2}", iLevel, iMaxLevel, srName);
		_lbDescriptionText.text = srInfo;
	}

	public void SetHelpDescription(TransformerInfo info)
	{
		ObjectUtils.SetActive(_goDescription, true);
		_lbTitle.text = Localize.Get("txt_transformer_info");

		if(info == null)
		{
			return;
		}
		TransformerTbl tbl = TransformerTblMgr.PTR.Find(info.iTableId);
		if(tbl == null)
		{
			return;
		}

		string srName = null;
		string srInfo = null;
		// Transformers show only the name and info strings, with no level.
		StringMgr.PTR.GetChangeMonStr(tbl.i_id, out srName, out srInfo);
		_lbDescriptionName.text = srName;
		_lbDescriptionText.text = srInfo;
	}


	public void SetEvolveContent(MercenaryInfo info, bool isMaxLevel, bool isMaxEnchant, bool isEnoughMaterial)
	{
		ObjectUtils.SetActive(_goEvolve, true);
		_lbTitle.text = Localize.Get("txt_mercenary_evolution");

		if(info == null)
		{
			return;
		}

		// The next form comes from the current row's iinfo_next_id; without a current row or a
		// next row nothing past the title is updated.
		MercenaryTbl preTbl = MercenaryTblMgr.PTR.Find(info.iTableId);
		if(preTbl == null)
		{
			return;
		}
		MercenaryTbl aftTbl = MercenaryTblMgr.PTR.Find(preTbl.iinfo_next_id);
		if(aftTbl == null)
		{
			return;
		}

		_pEvolveBeforeSlot.SetSlotMercenary(info);
		// The after slot is filled from the next table id rather than from an info object.
		_pEvolveAfterSlot.SetSlotMercenary(preTbl.iinfo_next_id, 0, 1);

		string srName = null;
		string srTemp = null;
		// The name shown is the current form's, while its colour comes from the next form's grade.
		StringMgr.PTR.GetMercenaryStr(preTbl.i_id, out srName, out srTemp);
		_lbEvolveName.text = srName;
		_lbEvolveName.color = Const.GetGradeColor(aftTbl.iinfo_grade);

		string srTermsLV = Localize.Get("txt_max_level");
		// With a localized "Max level" and iMaxLevel 30 this yields "Max level (LV.30)"; the
		// enchant line likewise becomes e.g. "Max enchant (+10)".
		srTermsLV = string.Format("{0} (LV.{1})", srTermsLV, preTbl.iMaxLevel);
		string srTermsEnchant = Localize.Get("txt_max_enchant");
		srTermsEnchant = string.Format("{0} (+{1})", srTermsEnchant, preTbl.iMaxEnchant);
		string srTermsMaterial = Localize.Get("txt_enough_material");

		// Row order is fixed: level, enchant, then material, each flagged by the caller's matching
		// bool.
		_vecEvolveTerms[0].SetTerms(isMaxLevel, srTermsLV);
		_vecEvolveTerms[1].SetTerms(isMaxEnchant, srTermsEnchant);
		_vecEvolveTerms[2].SetTerms(isEnoughMaterial, srTermsMaterial);
	}

	public void SetEvolveContent(TransformerInfo info, bool isMaxEnchant, bool isEnoughMaterial)
	{
		ObjectUtils.SetActive(_goEvolve, true);
		_lbTitle.text = Localize.Get("txt_transformer_evolution");

		if(info == null)
		{
			return;
		}

		TransformerTbl preTbl = TransformerTblMgr.PTR.Find(info.iTableId);
		if(preTbl == null)
		{
			return;
		}
		TransformerTbl aftTbl = TransformerTblMgr.PTR.Find(preTbl.iinfo_next_id);
		if(aftTbl == null)
		{
			return;
		}

		_pEvolveBeforeSlot.SetSlotTransformer(info);
		_pEvolveAfterSlot.SetSlotTransformer(preTbl.iinfo_next_id, 0, 0);

		string srName = null;
		// This GetChangeMonStr overload returns only the name.
		StringMgr.PTR.GetChangeMonStr(preTbl.i_id, out srName);
		_lbEvolveName.text = srName;
		_lbEvolveName.color = Const.GetGradeColor(aftTbl.iinfo_grade);

		// Transformer conditions have no level row and no numbers in their text, so only the first
		// two rows are set.
		string srTermsEnchant = Localize.Get("txt_max_enchant");
		string srTermsMaterial = Localize.Get("txt_enough_material");

		_vecEvolveTerms[0].SetTerms(isMaxEnchant, srTermsEnchant);
		_vecEvolveTerms[1].SetTerms(isEnoughMaterial, srTermsMaterial);
	}

	/// <summary>
	/// One condition row of the evolution view: a pair of icons and a label under a parent object.
	/// </summary>
	private class EvolveTerms
	{
		public GameObject _goParent = null;
		public GameObject _goPositiveIcon = null;
		public GameObject _goNegativeIcon = null;
		public UILabel _lbText = null;

		/// <summary>
		/// Looks up the children spIconPositive, spIconNegative and lbtxt, and starts the row blank
		/// with both icons hidden.
		/// </summary>
		public EvolveTerms(GameObject parent)
		{
			_goParent = parent;
			_goPositiveIcon = Utils.GetGameObject(_goParent, "spIconPositive");
			_goNegativeIcon = Utils.GetGameObject(_goParent, "spIconNegative");
			_lbText = Utils.GetGameObject(_goParent, "lbtxt").GetComponent<UILabel>();

			ObjectUtils.SetActive(_goPositiveIcon, false);
			ObjectUtils.SetActive(_goNegativeIcon, false);
			_lbText.text = string.Empty;
		}

		/// <summary>
		/// Shows exactly one icon and recolours the label: positive icon with green text when
		/// satisfied, negative icon with red text otherwise.
		/// </summary>
		public void SetTerms(bool isSatisfy, string srTerms)
		{
			if(isSatisfy)
			{
				ObjectUtils.SetActive(_goPositiveIcon, true);
				ObjectUtils.SetActive(_goNegativeIcon, false);
				_lbText.text = srTerms;
				_lbText.color = new Color32(93, 214, 73, 255);
			}
			else
			{
				ObjectUtils.SetActive(_goPositiveIcon, false);
				ObjectUtils.SetActive(_goNegativeIcon, true);
				_lbText.text = srTerms;
				_lbText.color = new Color32(240, 65, 72, 255);
			}
		}
	}
}
