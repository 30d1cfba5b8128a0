/*
 * Shows every result of a multi-draw at once on a grid. onCreate collects the children of ItemGrid
 * as slots in hierarchy order, wires the one-more and close buttons, and loads the bursts plus a
 * Gacha_FX02 template. Init puts each given object into the slot with the same index at 0.6 scale,
 * clones the template into the listed slots, and plays the bursts and a sound. Either button
 * destroys the popup and passes the clicked button to the callback; only close clears IsShowing.
 */
using System;
using System.Collections.Generic;

using UnityEngine;
using KSPlugins;

using LitJson;

public class GachaTenViewResultPopup : BaseBehaviour
{
	Action<GameObject> m_event;
	
	List<GameObject> m_slot = new List<GameObject>();
	
	GameObject _goEffect;
	GameObject _goEffectA;
	GameObject _goEffectB;
	
	bool _bIsShowing = false;
	public bool IsShowing { get { return _bIsShowing; } }
	
	protected override void onCreate()
	{
		base.onCreate();
		
		// Slots are indexed by their order under ItemGrid, and Init places result i in slot i.
		GameObject tmpGObj = GetGameObject(gameObject, "ItemGrid");
		if(null != tmpGObj)
		{
			foreach(Transform child in tmpGObj.transform)
			{
				m_slot.Add(child.gameObject);
			}
		}
		
		GameObject go;
		go = Utils.GetGameObject(obj, "btnOneMore");
		UIEventListener.Get(go).onClick = OnClickButton;
		
		go = Utils.GetGameObject(obj, "btnClose");
		UIEventListener.Get(go).onClick = OnClickButton;
		
		go = Utils.GetGameObject(obj, "Effect");
		_goEffect = ResourceMgr.PTR.GetEffect("Gacha_FX02", go);
		_goEffectA = ResourceMgr.PTR.GetEffect("Gacha_FX01_A", go);
		_goEffectB = ResourceMgr.PTR.GetEffect("Gacha_FX01_B", go);
	}

	
	/// <summary>
	/// The callback is only replaced when a non-null action is passed. Each entry in
	/// lsNeedEffectIndex is a slot index that gets its own copy of the Gacha_FX02 effect.
	/// </summary>
	public void Init(GameObject [] _go , int count, Action<GameObject> _event, List<int> lsNeedEffectIndex = null)
	{
		_bIsShowing = true;
	
		List<GameObject> tmpList = new List<GameObject>();
		for(int i = 0; i<_go.Length; i++)
			tmpList.Add(_go[i]);
			
		if (_event != null) m_event = _event;
		
		SetMonsterItem(tmpList);
		
		if (lsNeedEffectIndex != null) {
			for (int i = 0; i < lsNeedEffectIndex.Count; i++) {
				int index = lsNeedEffectIndex[i];
				SetGachaEffectMercenary(m_slot[index].transform, index);
			}
		}
		
		PlayResultEffect();
		
		SoundSpeaker.Inst.Play("Sound/UI/sound_user_levelup");
	}
	
	protected void SetMonsterItem(List<GameObject> _list)
	{	
		for(int i=0; i<_list.Count;i++)
		{
			if (_list[i] != null)
				_list[i].transform.position = Vector3.zero;
			
			_AddChild(m_slot[i], _list[i]);
		}
		
		// 만약 10번째 아이템이 없다면 ??
		int index = (_list.Count)-1;
		if(_list[index] == null)
		{
			Vector3 tmpPos = m_slot[index-1].transform.localPosition;
			m_slot[index-1].transform.localPosition = new Vector3(tmpPos.x, -123, tmpPos.z);
		}
	}
	
	protected void OnClickButton(GameObject go)
	{
		switch (go.name)
		{
		case "btnClose":
			_bIsShowing = false;
			Destroy(gameObject);
			break;
		case "btnOneMore":
			Destroy(gameObject);
			break;
		}
		// Destroy is deferred to the end of the frame, so the callback still gets the button for
		// either choice.
		m_event(go);
	}
	
	// 프리팹 켜고 끄면서 여러가지 이상해진것들 정리한다.
	protected GameObject GetGameObject(GameObject goParent, string key)
	{
		GameObject go = null;
		if (null != goParent)
		{
			go = goParent;
		}

		if (null != go)
		{
			Transform findTr = go.transform.Find(key);

			if (null != findTr)
			{
				return findTr.gameObject;
			}
		}

		return null;
	}
	
	protected bool _AddChild(GameObject parent, GameObject child)
	{
		if (child != null && parent != null)
		{
			Transform t = child.transform;
			// The old local position value is kept under the new parent, the rotation is reset,
			// and the scale is set to 0.6.
			Vector3 originalLocalPos = t.localPosition;
			t.parent = parent.transform;
			t.localPosition = originalLocalPos;
			t.localRotation = Quaternion.identity;
			t.localScale = Vector3.one * 0.6f;
			// The layer is copied from the slot so that the camera which draws the grid also draws
			// the result.
			child.layer = parent.layer;
			return true;
		}

		return false;
	}
	
	void SetGachaEffectMercenary(Transform parent, int index) {
		// Each listed slot gets its own clone; the template itself stays in place under the Effect
		// root.
		GameObject newGO	= Instantiate(_goEffect) as GameObject;
		newGO.transform.parent = parent;
		newGO.transform.localPosition = Vector3.zero;
		newGO.transform.localScale = Vector3.one;
		
		ObjectUtils.SetActive(newGO, true);
	}
	
	void PlayResultEffect()
	{
		ObjectUtils.SetActive(_goEffectA, false);
		ObjectUtils.SetActive(_goEffectA, true);
		
		ObjectUtils.SetActive(_goEffectB, false);
		ObjectUtils.SetActive(_goEffectB, true);
	}
}
