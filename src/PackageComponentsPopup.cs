/*
 * Lists the contents of a shop package and offers to buy it. Show keeps the shop row and buy
 * callback, gathers every package item row whose group id equals the row's item id, and clones the
 * template once per row into the grid. Hide resets the scroll, clears the rows and removes the
 * grid children, so each Show starts empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PackageComponentsPopup : BaseBehaviour
{
	public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
	{
		base.onJJSoundClick(go, UISound);

		switch(go.name)
		{
            // The popup closes before the callback receives the shop row id. Without a callback
            // the button does nothing.
            case "btnBuy":
                if (null != m_cbRequestBuy)
                {
                    this.Hide();
                    m_cbRequestBuy(m_pTotalShopTbl.i_id);
                }
                break;

			case "btnCancel": 
			    this.Hide();
				break;
		}
	}

    protected override void onCreate()
	{
		base.onCreate();

		m_lbPopupTitle = Utils.GetGameObject(obj, "Base/spTitle/lbTitle").GetComponent<UILabel>();
		m_goOriginComponent = Utils.GetGameObject(obj, "ScrollView/Child/PackageComponent");
		m_svComponentsList = Utils.GetGameObject(obj, "ScrollView").GetComponent<UIScrollView>();
		m_gdComponentsList = Utils.GetGameObject(obj, "ScrollView/Grid").GetComponent<UIGrid>();

		GameObject btn = Utils.GetGameObject(obj, "Buttons/btnCancel");
		UIEventListener.Get(btn).onJJClick = onJJSoundClick;

		btn = Utils.GetGameObject(obj, "Buttons/btnBuy");
		UIEventListener.Get(btn).onJJClick = onJJSoundClick;
	}

	public void Show( TotalShopTbl tbl, Action<int> cbRequestBuy )
	{
		ObjectUtils.SetActive( obj, true );

		m_pTotalShopTbl = tbl;
        m_cbRequestBuy  = cbRequestBuy;

		m_lbPopupTitle.text = Localize.Get( "txt_package_components" );

		CollectingPackageItemList( m_pTotalShopTbl.iItemID );
		MakePackageComponents();
	}

	// 뒤로가기, 닫기
	private void Hide()
	{
		m_svComponentsList.ResetPosition();

		m_lsPackageItemTbls.Clear();
		Utils.RemoveChild( m_gdComponentsList.transform );

		ObjectUtils.SetActive( obj, false );
	}

	// PackageItemTbl 데이터 수집
	private void CollectingPackageItemList( int iGroupId )
	{
		// Scans all package item rows; a group with no rows leaves the grid empty.
		List<PackageItemTbl> lsPackageItemTbl = new List<PackageItemTbl>();
		lsPackageItemTbl.AddRange( PackageItemTblMgr.PTR.LISTS.Values );

		for( int i = 0; i < lsPackageItemTbl.Count; i++ )
		{
			PackageItemTbl tbl = lsPackageItemTbl[i];

			if( iGroupId != tbl.iGroup_Id )
			{
				continue;
			}
			m_lsPackageItemTbls.Add( tbl );
		}
	}

	// PackageItemTbl 데이터 기반 슬롯 생성
	private void MakePackageComponents()
	{
		for( int i = 0; i < m_lsPackageItemTbls.Count; i++ )
		{
			// Each row gets a fresh copy of the template with a PackageComponent set to its item
			// id and amount. A failed copy stops the loop, and Reposition lays out whatever was
			// added.
			GameObject obj = Instantiate( m_goOriginComponent ) as GameObject;
			if( null == obj )
			{
				return;
			}

			PackageComponent comp = obj.AddComponent<PackageComponent>();

			int iItemId = m_lsPackageItemTbls[i].iItem_Id;
			int iItemAmount = m_lsPackageItemTbls[i].iItem_Amount;
			comp.SetItemData( iItemId, iItemAmount );

			Utils.AddChild( m_gdComponentsList.gameObject, obj );
		}

        m_gdComponentsList.Reposition();
	}

	private TotalShopTbl m_pTotalShopTbl;
	private List<PackageItemTbl> m_lsPackageItemTbls = new List<PackageItemTbl>();

	private UILabel m_lbPopupTitle;
	private GameObject m_goOriginComponent;
	private UIScrollView m_svComponentsList;
	private UIGrid m_gdComponentsList;

    private Action<int> m_cbRequestBuy;
}
