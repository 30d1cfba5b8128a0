/*
 * Shows a rank list in a recycled scroll view with a close button. onCreate caches the scroll view
 * and its item template and wires the close button. Each show rebuilds the list through the scroll
 * view's make call, which hands each item and its index to onMakeItems.
 */
using UnityEngine;

public class UIRankPanel : BaseUI
{
	GameObject _goItem;
	EpicRecycledScrollView _scrollView;

	protected override void onCreate()
	{
		base.onCreate();

		_scrollView = Utils.GetGameObject(gameObject, "ScrollView").GetComponent<EpicRecycledScrollView>();
		_goItem = Utils.GetGameObject(gameObject, "ScrollView/Dummy/Item");

		var btn00 = Utils.GetGameObject(gameObject, "btnClose").GetComponent<EpicButton>();
		btn00.onClick = this.onClickEvent;
	}

	public override void show()
	{
		base.show();

		MakeScrollView();
	}

	public override void hide()
	{
		base.hide();

	}

	//=======================
	//     createContents
	//=======================

	/// <summary>
	/// Scroll View를 생성/설정한다.
	/// </summary>
	void MakeScrollView()
	{
		//========== 전부 설정해준다 ==========
		_scrollView.make(_goItem, 20,
						 (listItem, idx) => onMakeItems(listItem, idx), null);
	}


	//========================
	//     callbackEvents
	//========================

	void onMakeItems(ListEventHandler listItem, int idx)
	{
	}

	//====================
	//     clickEvents
	//====================

	void onClickEvent(GameObject go)
	{
		// Only btnClose is handled, and it hides the panel.
		switch (go.name)
		{
			case "btnClose":
				this.hide();
				break;
		}
	}
}
