/*
 * Lets the player pick one owned transformer from four fixed base kinds. show stores the callback,
 * resets existing cards, then adds one card for each base id. A card holds the first owned
 * transformer whose table id maps to that base, or shows locked with just the base id. Clicking an
 * owned card records its server id and highlights it. Clicking a locked card dims the OK button.
 * OK passes the recorded server id to the callback and hides; it does nothing while no id is
 * recorded.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SyriLix;

/// <summary>
/// 보유한 변신체 중 하나를 선택하는 팝업.
/// </summary>
public class TransformerListPopup : JJPopupBase
{
	/// <summary>
	/// Base table ids; GetTransformerBaseId folds each group of five table ids onto one of these.
	/// </summary>
	const int ELIZABEETH_TABLE_ID = 11;
	const int SONOKONG_TABLE_ID = 21;
	const int TAN_TABLEID = 31;
	const int RIHUL_TABLEID = 41;

	/// <summary>
	/// Zero means no selection; OK ignores clicks while it is zero.
	/// </summary>
	private int _iSelectedServerId;

	private GameObject _goTransformerListPopupWidget;
	private UIGrid _gdList;
	private UISprite _spDimBtn;
	private List<TransformerListPopupWidget> _lsCard = new List<TransformerListPopupWidget>();
	private Action<int> _cbClose;

	public override void JJInit()
	{
		base.JJInit();

		_goTransformerListPopupWidget = Utils.GetGameObject(obj, "Child/TransformerListPopupWidget");
		_gdList = Utils.GetGameObject(obj, "ScrollView/Grid").GetComponent<UIGrid>();
		_spDimBtn = Utils.GetGameObject(obj, "btnOk/spDim").GetComponent<UISprite>();

		JJButtonEvent("btnOk", UIEffectSound.NONE);
	}

	public void show(Action<int> cb)
	{
		_cbClose = cb;
		InitCard();
		MakeTransformerItems();
	}

	public override void hide()
	{
		base.hide();
	}

	void MakeTransformerItems()
	{
		Dictionary<int, TransformerInfo> olDic = InfoMgr.PTR._dicTransformerInfos;

		// With no owned transformers, a message is shown and the popup hides before any card is
		// built.
		if (olDic.Count <= 0)
		{
			LobbyUIController.Inst.showMsg("Don't have transformer.", true, null);
			hide();
			return;
		}

		int[] olArray = new int[]
		{
			ELIZABEETH_TABLE_ID,
			SONOKONG_TABLE_ID,
			TAN_TABLEID,
			RIHUL_TABLEID
		};

		for (int i = 0; i < olArray.Length; ++i)
		{
			GameObject clone = Instantiate(_goTransformerListPopupWidget) as GameObject;
			Utils.AddChild(_gdList.gameObject, clone);

			TransformerListPopupWidget item = clone.GetComponent<TransformerListPopupWidget>();
			if (item == null)
			{
				continue;
			}

			bool hasTransformer = false;
			TransformerInfo findTransformer = null;

			// Takes the first owned transformer whose table id maps to this base, in dictionary
			// enumeration order.
			foreach(TransformerInfo temp in olDic.Values)
			{
				if (GetTransformerBaseId(temp.iTableId) != olArray[i])
				{
					continue;
				}
				
				findTransformer = temp;
				hasTransformer = true;
				break;
			}

			if (!hasTransformer)
			{
				item.SetDataSet(olArray[i]);
			}
			else
			{
				item.SetDataSet(findTransformer);
			}
			// Cards for bases the player does not own are shown locked.
			item.SetActiveLock(!hasTransformer);

			item.gameObject.AddComponent<UIDragScrollView>();
			UIEventListener.Get(item.gameObject).onClick = onClickItem;
			_lsCard.Add(item);
		}

		// 그리드 정렬
		_gdList.Reposition();
	}

	void onClickItem(GameObject btn)
	{
		for (int i = 0; i < _lsCard.Count; ++i)
		{
			TransformerListPopupWidget olCard = _lsCard[i];
			olCard.SwitchSelectedFrame(false);
		}

		TransformerListPopupWidget olCard2 = btn.GetComponent<TransformerListPopupWidget>();
		if (olCard2 == null)
		{
			return;
		}

		// 잠금 확인
		if (olCard2._pInfo == null)
		{
			// A locked card dims the OK button and highlights nothing, but leaves any earlier
			// recorded server id as it was.
			ObjectUtils.SetActive(_spDimBtn, true);
		}
		else
		{
			ObjectUtils.SetActive(_spDimBtn, false);

			_iSelectedServerId = olCard2._pInfo.iServerId;

			olCard2.SwitchSelectedFrame(true);
		}
	}

	/// <summary>
	/// Clicks the event.
	/// </summary>
	/// <param name="ButtonObj">Button object.</param>
	protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
	{
		base.JJClickEvent(ButtonObj, sound);

		switch (ButtonObj.name)
		{
		case "btnOk":
			if (_iSelectedServerId == 0)
			{
				return;
			}

			if (_cbClose != null)
				_cbClose(_iSelectedServerId);

			hide();
			break;
		}
	}

	void InitCard()
	{
		// Resets the cards from an earlier show to their base name and locked state; index 0 to 3
		// follows the base id order.
		for (int i = 0; i < _lsCard.Count; ++i)
		{
			int tableId = 0;

			switch (i)
			{
			case 0:
				tableId = ELIZABEETH_TABLE_ID;
				break;

			case 1:
				tableId = SONOKONG_TABLE_ID;
				break;

			case 2:
				tableId = TAN_TABLEID;
				break;

			case 3:
				tableId = RIHUL_TABLEID;
				break;
			}

			_lsCard[i].SetName(tableId, 1);
			_lsCard[i].SetActiveLock(true);
		}
	}

	int GetTransformerBaseId(int tableId)
	{
		// Maps a table id to its base, e.g. 23 gives 21; an id outside the four ranges, such as
		// 16, gives 0 and matches no card.
		int iBaseTableId = 0;
		
		switch (tableId)
		{
			case 11:
			case 12:
			case 13:
			case 14:
			case 15:
				iBaseTableId = ELIZABEETH_TABLE_ID;
				break;
			
			case 21:
			case 22:
			case 23:
			case 24:
			case 25:
				iBaseTableId = SONOKONG_TABLE_ID;
				break;
			
			case 31:
			case 32:
			case 33:
			case 34:
			case 35:
				iBaseTableId = TAN_TABLEID;
				break;
			
			case 41:
			case 42:
			case 43:
			case 44:
			case 45:
				iBaseTableId = RIHUL_TABLEID;
				break;
		}

		return iBaseTableId;
	}
}
