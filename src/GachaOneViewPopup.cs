/*
 * Shows a single gacha result in one of two ways. One Init reparents a ready item-slot object
 * under a pivot, colours the name by grade, and plays two bursts and a sound. The other Init loads
 * a display model by name from an asset bundle under a camera pivot. There is no onCreate here, so
 * each Init looks up its own objects and hooks the fade sprite. A tap then waits 1 s, destroys the
 * popup root if the fade sprite was tapped, and passes the tapped object to the callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;
using KSPlugins;

using LitJson;

public class GachaOneViewPopup : BaseBehaviour
{
	GameObject m_goItemSlotPivot;	// Setting Monster on UI.
	GameObject m_renderPivot;    	// Trying One Button.
	
	UILabel m_lbName;
	
	Action<GameObject> m_event;

	GameObject _goEffectA;
	GameObject _goEffectB;
	
	bool _bIsShowing = false;
	public bool IsShowing { get { return _bIsShowing; } }
	public void Init(GameObject _go, string _name, int colorIdx, Action<GameObject> _event)
	{
		// The callback is only replaced when a non-null action is passed.
		if (_event != null) m_event = _event;
		
		m_goItemSlotPivot = Utils.GetGameObject(gameObject, "ItemSlotPivot");

		GameObject go;
		go = Utils.GetGameObject(obj, "Base/spFade");
		UIEventListener.Get(go).onClick = OnClickOk;
		
		m_lbName = Utils.GetGameObject(obj, "Name/lbName").GetComponent<UILabel>();
		
		go = Utils.GetGameObject(obj, "Effect");
		_goEffectA = ResourceMgr.PTR.GetEffect("Gacha_FX01_A", go);
		_goEffectB = ResourceMgr.PTR.GetEffect("Gacha_FX01_B", go);
		
		SetMonsterItem(_go, _name, colorIdx);
		
		PlayResultEffect();
		
		_bIsShowing = true;
		
		SoundSpeaker.Inst.Play("Sound/UI/sound_user_levelup");
	}
	
	public void Init(string _name, Action<GameObject> _event) {
		if (_event != null) m_event = _event;
		
		GameObject go;
		go = Utils.GetGameObject(obj, "Base/spFade");
		UIEventListener.Get(go).onClick = OnClickOk;
		
		m_lbName = Utils.GetGameObject(obj, "Name/lbName").GetComponent<UILabel>();
		
		m_renderPivot = Utils.GetGameObject(gameObject, "CharacterCamera/Character/Pivot");
		// The model is loaded from Prefab/DisplayModel/Try/ plus the given name and given layer 10
		// on its root.
		GameObject tryObj = KSResource.AssetBundleInstantiate("Prefab/DisplayModel/Try/"+_name, false);
		tryObj.layer = 10;
		Utils.AddChild(m_renderPivot, tryObj);
		
		_bIsShowing = true;
	}

	// 스킵하는 수가 있으니...
	void OnClickOk(GameObject go)
	{
		// Each tap starts its own delayed coroutine, so two quick taps lead to two calls of the
		// callback.
		StartCoroutine(OnTouchScreen(go));
	}
	
	IEnumerator OnTouchScreen(GameObject go) {
		yield return new WaitForSeconds(1.0f);
		
		if (go.name == "spFade") {
			_bIsShowing = false;
			Utils.Destroy(obj);
		}
		
		m_event(go);
	}
	
	protected void SetMonsterItem(GameObject go, string name, int colorIdx)
	{
		ItemSlot slot = go.GetComponent<ItemSlot>();
		slot.SetPossibleShowTooltip(false);
		
		// The slot object is moved to the world origin before it is parented under the pivot.
		go.transform.position = Vector3.zero;
		
		SetItemName(name,colorIdx);
		Utils.AddChild(m_goItemSlotPivot, go);
	}
	
	protected void TransformerMahon(GameObject go)
	{
	}
	
	protected void SetItemName(string _name, int colorIdx)
	{
		m_lbName.text = _name;
		// colorIdx is passed to the grade colour lookup as a grade.
		m_lbName.color = (Color)Const.GetGradeColor(colorIdx);
	}
	
	void PlayResultEffect()
	{
		ObjectUtils.SetActive(_goEffectA, false);
		ObjectUtils.SetActive(_goEffectA, true);
		
		ObjectUtils.SetActive(_goEffectB, false);
		ObjectUtils.SetActive(_goEffectB, true);
	}
}
