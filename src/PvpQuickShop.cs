/*
 * Runs a small shop panel with two groups: ShopGroup, holding three item icons, their prices, a
 * close button and a buy button, and BuyGroup, a confirmation with OK and cancel. Every button
 * found in onCreate shares onClickEvent, which dispatches on the clicked object's name and treats
 * any unmatched name as an item pick. Picking enlarges the icon. Buy clones the picked icon into
 * BuyGroup's ItemPos and hides ShopGroup, while cancel reverses that and destroys the clones.
 * OpenPanel restores this starting state each time the panel opens.
 */
using System.Collections.Generic;
using UnityEngine;

public class PvpQuickShop : UIBase.MainPanel
{
	protected GameObject m_BuyGroupPenel;
	protected GameObject m_ShopGroupPanel;
	protected GameObject m_BuyGroupPanelItemPos;
	protected GameObject m_SelectedItem;
	protected UILabel m_lbPrice1;
	protected UILabel m_lbPrice2;
	protected UILabel m_lbPrice3;
	protected UILabel m_lbItemInfo;

	protected List<GameObject> m_listItems = new List<GameObject>();
	public bool m_bPanelState;

	protected override void onCreate ()
	{
		base.onCreate ();

		GameObject go = null;

		// 상점 그룹 메뉴
		go = Utils.GetGameObject(base.gameObject, "ShopGroup/btnClose");
		if (go)
		{
			UIEventListener.Get(go).onClick = onClickEvent;
		}
		
		go = Utils.GetGameObject(base.gameObject, "ShopGroup/btnBuy");
		if (go)
		{
			UIEventListener.Get(go).onClick = onClickEvent;
		}

		go = Utils.GetGameObject(base.gameObject, "BuyGroup/btnBuyOk");
		if (go)
		{
			UIEventListener.Get(go).onClick = onClickEvent;
		}

		go = null;
		go = Utils.GetGameObject(base.gameObject, "BuyGroup/btnBuyCancle");
		if (go)
		{
			UIEventListener.Get(go).onClick = onClickEvent;
		}

		go = null;

		// 선택 상품 확인
		go = Utils.GetGameObject(base.gameObject, "ShopGroup/btnItemIcon1");
		if (go)
		{
			UIEventListener.Get(go).onClick = onClickEvent;
			// Only the item icons enter m_listItems, the list that ResetSelectedItem uses to
			// restore scales.
			m_listItems.Add(go);
		}

		
		go = null;
		go = Utils.GetGameObject(base.gameObject, "ShopGroup/btnItemIcon2");
		if (go)
		{
			UIEventListener.Get(go).onClick = onClickEvent;
			m_listItems.Add(go);
		}
		
		go = null;
		go = Utils.GetGameObject(base.gameObject, "ShopGroup/btnItemIcon3");
		if (go)
		{
			UIEventListener.Get(go).onClick = onClickEvent;
			m_listItems.Add(go);
		}
		
		go = null;
		go = Utils.GetGameObject(base.gameObject, "ShopGroup");
		if (go)
		{
			m_ShopGroupPanel = go;
		}

		go = null;
		go = Utils.GetGameObject(base.gameObject, "BuyGroup");
		if (go)
		{
			m_BuyGroupPenel = go;
		}
		
		go = null;
		// ItemPos is looked up under BuyGroup, so BuyGroup has to be found first.
		go = Utils.GetGameObject(m_BuyGroupPenel, "ItemPos");
		if (go)
		{
			m_BuyGroupPanelItemPos = go;
		}

		go = null;
		go = Utils.GetGameObject(base.gameObject, "ShopGroup/lbPrice1");
		if (go)
		{
			m_lbPrice1 = go.GetComponent<UILabel>() as UILabel;
		}
		
		go = null;
		go = Utils.GetGameObject(base.gameObject, "ShopGroup/lbPrice2");
		if (go)
		{
			m_lbPrice2 = go.GetComponent<UILabel>() as UILabel;
		}
		
		go = null;
		go = Utils.GetGameObject(base.gameObject, "ShopGroup/lbPrice3");
		if (go)
		{
			m_lbPrice3 = go.GetComponent<UILabel>() as UILabel;
		}
		
		go = null;
		go = Utils.GetGameObject(base.gameObject, "ShopGroup/lbItemInfo");
		if (go)
		{
			m_lbItemInfo = go.GetComponent<UILabel>() as UILabel;
		}
		
		go = null;
	}

	public override void onClickEvent(GameObject go)
	{
		base.onClickEvent(go);
		
		switch(go.name)
		{
			case "btnBuy":
				OpenBuyQuestionPanel(m_SelectedItem);
				break;
		
			case "btnClose":
				ClosePanel();
				break;
			
			case "btnBuyOk":
				break;

			case "btnBuyCancle":
				CloseBuyQuestionPanel();
				break;

			default:
				// Among the objects wired in onCreate, only the three item icons reach this
				// branch.
				SelectedItem(go);
				break;
		}
	}

	protected void SelectedItem(GameObject go)
	{
		// 선택된 아이템이 있다면 리셋
		if(m_SelectedItem)
		{
			// ResetSelectedItem clears m_SelectedItem, so the next block always runs, and a repeat
			// pick of the same icon replays its scale-up.
			ResetSelectedItem();
		}
		
		// 할당 된 오브젝트가 없으면 선택된 오브젝트 할당
		if(!m_SelectedItem)
		{
			m_SelectedItem = go;
			
			// 선택된 아이템 스케일 상향
			ActionUI.ActionScale (m_SelectedItem, Vector3.one, new Vector3(1.2f,1.2f,1.2f), 0.2f);
		}
	}

	protected void ResetSelectedItem()
	{
		// 선택된 아이템 스케일 원래대로
		for(int index = 0; index < m_listItems.Count; index++)
		{
			// Every icon goes back to scale one, not just the picked one.
			m_listItems[index].transform.localScale = Vector3.one;
		}
		
		m_SelectedItem = null;
	}

	public void OpenPanel()
	{
		// Activating first and then closing the buy group also destroys clones left in ItemPos
		// from a previous visit.
		if(!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		}

		// 선택한 구매 UI 닫기
		CloseBuyQuestionPanel();

		// 선택된 아이템 리셋
		ResetSelectedItem();

		// UI 열림 상태 활성화
		m_bPanelState = true;

		// 상점 UI 액션
		ActionUI.ActionScaleToOne(m_ShopGroupPanel);
	}
	
	public void ClosePanel()
	{
		if(gameObject.activeSelf)
		{
			gameObject.SetActive(false);
		}

		// UI 열림 상태 비활성화
		m_bPanelState = false;
	}

	protected void OpenShopPanel()
	{
		if(!m_ShopGroupPanel.activeSelf)
		{
			m_ShopGroupPanel.SetActive(true);
		}
	}

	protected void CloseShopPanel()
	{
		if(m_ShopGroupPanel.activeSelf)
		{
			m_ShopGroupPanel.SetActive(false);
		}
	}

	protected void OpenBuyQuestionPanel(GameObject go)
	{
		// With no item picked, Buy does nothing.
		if(go == null)
		{
			return;
		}

		if(!m_BuyGroupPenel.activeSelf)
		{
			m_BuyGroupPenel.SetActive(true);
		}

		CloseShopPanel();

		// 아이템 유아이 추가
		GameObject newItem = (GameObject)UnityEngine.Object.Instantiate(go) as GameObject;
		// The copy of the icon is moved to the world origin and handed to Utils.AddChild with
		// ItemPos.
		newItem.transform.position = Vector3.zero;
		Utils.AddChild(m_BuyGroupPanelItemPos, newItem);
	}

	protected void CloseBuyQuestionPanel()
	{
		if(m_BuyGroupPenel.activeSelf)
		{
			m_BuyGroupPenel.SetActive(false);
		}

		OpenShopPanel();

		// 유아이 삭제
		foreach(Transform itemTr in m_BuyGroupPanelItemPos.transform)
		{
			// Unity defers Destroy to the end of the frame, so the children stay in place while
			// this loop walks them.
			GameObject.Destroy(itemTr.gameObject);
		}
	}
}
