/*
 * Confirms a bulk sale of items or mercenaries, showing the total price and, when the selection is
 * flagged high grade, asking again on a warning panel. show resets the popup to its selling panel
 * with the sell button and picks texts by type. The sell button either runs the sale callback
 * directly or switches to the warning panel, whose OK button runs it. In both paths the callback
 * runs before the popup hides.
 */
using System;
using UnityEngine;

public class CheckSellingPopup : SyriLix.JJPopupBase
{
	public enum ePopupType
	{
		ITEM,
		MERCENARY
	}

	private UILabel m_lbTitle;

	private GameObject m_goSellingMsg;

	private UILabel m_lbSellingMsg;

	private UILabel m_lbSellingCost;

	private GameObject m_goWarningMsg;

	private UILabel m_lbWarningMsg;

	private GameObject m_btnSell;

	private GameObject m_btnOk;

	/// <summary>
	/// Set on each show; decides whether btnSell sells at once or moves to the warning step.
	/// </summary>
	private bool m_bIsHighGrade;

	private Action m_cbRequestSell;

	public override void JJInit()
	{
		base.JJInit();
		this.m_lbTitle = Utils.GetGameObject(this.obj, "Base/lbTitle").GetComponent<UILabel>();
		this.m_goSellingMsg = Utils.GetGameObject(this.obj, "SellingMsg");
		this.m_lbSellingMsg = Utils.GetGameObject(this.m_goSellingMsg, "lbMessage").GetComponent<UILabel>();
		this.m_lbSellingCost = Utils.GetGameObject(this.m_goSellingMsg, "lbPrice").GetComponent<UILabel>();
		this.m_goWarningMsg = Utils.GetGameObject(this.obj, "WarningMsg");
		this.m_lbWarningMsg = Utils.GetGameObject(this.m_goWarningMsg, "lbMessage").GetComponent<UILabel>();
		this.m_btnSell = Utils.GetGameObject(this.obj, "Buttons/btnSell");
		this.m_btnOk = Utils.GetGameObject(this.obj, "Buttons/btnOk");
		Transform transform = Utils.GetGameObject(this.obj, "Buttons").transform;
		this.JJButtonsEvent("Buttons", UIEffectSound.NONE);
		this.NoFadeBgTouchDestroy = true;
	}

	public void show(CheckSellingPopup.ePopupType eType, int iSellPrice, Action cb, bool bIsHighGrade)
	{
		base.show();
		this.m_lbTitle.text = Localize.Get("txt_check_sale_item");
		this.m_cbRequestSell = cb;
		this.m_bIsHighGrade = bIsHighGrade;
		ObjectUtils.SetActive(this.m_goSellingMsg, true);
		ObjectUtils.SetActive(this.m_goWarningMsg, false);
		if (eType == CheckSellingPopup.ePopupType.ITEM)
		{
			this.m_lbSellingMsg.text = Localize.Get("txt_selling_all_selected_items");
			// The "{0:0}" format prints the price with no decimal part, e.g. 1500.
			this.m_lbSellingCost.text = string.Format("{0:0}", iSellPrice);
			// Filled now but stays hidden until ShowWarningMsg swaps the panels.
			this.m_lbWarningMsg.text = Localize.Get("txt_sale_by_bulk_of_warning_contnt");
		}
		else
		{
			this.m_lbSellingMsg.text = Localize.Get("txt_selling_all_selected_mercenary");
			this.m_lbSellingCost.text = string.Format("{0:0}", iSellPrice);
			this.m_lbWarningMsg.text = Localize.Get("txt_warning_mercenary_high_grade");
		}
		ObjectUtils.SetActive(this.m_btnSell, true);
		ObjectUtils.SetActive(this.m_btnOk, false);
	}

	/// <summary>
	/// Swaps both panels and both buttons together, so from here only btnOk can complete the sale.
	/// </summary>
	private void ShowWarningMsg()
	{
		this.m_lbTitle.text = Localize.Get("txt_warning");
		ObjectUtils.SetActive(this.m_goSellingMsg, false);
		ObjectUtils.SetActive(this.m_goWarningMsg, true);
		ObjectUtils.SetActive(this.m_btnSell, false);
		ObjectUtils.SetActive(this.m_btnOk, true);
	}

	protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
	{
		base.JJClickEvent(ButtonObj, sound);
		switch (ButtonObj.name)
		{
		case "btnCancel":
			this.hide();
			break;
		case "btnSell":
			if (this.m_bIsHighGrade)
			{
				this.ShowWarningMsg();
			}
			else
			{
				this.m_cbRequestSell();
				this.hide();
			}
			break;
		case "btnOk":
			this.m_cbRequestSell();
			this.hide();
			break;
		}
	}
}
