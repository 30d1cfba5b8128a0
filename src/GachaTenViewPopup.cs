/*
 * Steps through a multi-draw gacha one card at a time in a single reused item slot. A caller
 * creates the popup with GetObject and runs show(totalCnt, cb) as a coroutine. For each index,
 * process calls the callback, which is expected to fill the slot through one of the SetData
 * overloads. It then updates the counter, plays the effect, and waits for a fade tap. Once the
 * skip button is pressed, the waiting ends for every remaining card, so the callbacks for those
 * indices all run within one frame. Each card also starts a 0.5 s touch lock.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class GachaTenViewPopup : BaseUI
{

	/// <summary>
	/// Receives the popup and the zero-based index of the card to show.
	/// </summary>
	public delegate void OnNext(GachaTenViewPopup p, int index);

	Transform _tfItemSlotPivot;    // Setting Monster on UI.
	ItemSlot m_pItemSlot;
	UILabel m_lbName;

	int iTotalCnt;
	UILabel m_lbCount;
	OnNext mCallback;
	/// <summary>
	/// Set at the start of each card; a tap on the fade sprite clears it, which releases process to
	/// move to the next index.
	/// </summary>
	bool isWaitTouch;
	bool _bSkip = false;
	
	GameObject _goEffectA;
	GameObject _goEffectB;
	bool _isDontTouch = false;
	
	bool _bIsShowing = false;
	public bool IsShowing {
		get { return _bIsShowing; }
		set { _bIsShowing = value; }
	}
	
	protected override void onCreate()
	{
		base.onCreate();

		_tfItemSlotPivot = Utils.GetGameObject(obj, "ItemSlotPivot").transform;
		// A single slot is created once and refilled for each card.
		m_pItemSlot = ItemSlot.GetObject(_tfItemSlotPivot, 1f);
		m_lbName = Utils.GetGameObject(obj, "Name/lbName").GetComponent<UILabel>();
		m_lbCount = Utils.GetGameObject(obj, "lbCount").GetComponent<UILabel>();
		
		GameObject go;
		go = Utils.GetGameObject(obj, "Base/spFade");
		UIEventListener.Get(go).onClick = OnClickButton;
		
		go = Utils.GetGameObject(obj, "btnSkip");
		UIEventListener.Get(go).onClick = OnClickButton;
		
		go = Utils.GetGameObject(obj, "Effect");
		_goEffectA = ResourceMgr.PTR.GetEffect("Gacha_FX01_A", go);
		_goEffectB = ResourceMgr.PTR.GetEffect("Gacha_FX01_B", go);
	}

	public IEnumerator show(int totalCnt, OnNext cb)
	{
		show();
		this.iTotalCnt = totalCnt;
		this.mCallback = cb;
		// Because the process coroutine is started by its string name, the caller's wait on show
		// ends only after the last card.
		yield return StartCoroutine("process");
	}

	public void SetData(ItemInfo info)
	{
		if (info == null)
		{
			Debug.LogError("GachaTenViewPopup: Iteminfo is null!");
			return;
		}

		m_pItemSlot.SetSlotItem(info);
		m_pItemSlot.SetDepth(ItemSlot.eDepth.Depth10);

		// The slot is filled before the table lookup, so if the table entry is missing the card
		// shows the item but keeps the previous name.
		var dummy = ItemTblMgr.PTR.Find(info.iTableID);
		if (dummy == null)
		{
			Debug.LogError("GachaTenViewPopup: ItemTbl is null!");
			return;
		}
		string name;
		StringMgr.PTR.GetItemStr(dummy.iString, out name);
		m_lbName.text = name;
		m_lbName.color = (Color)Const.GetGradeColor(dummy.iInfoGrade);
	}

	public void SetData(MercenaryTbl tbl)
	{
		if (tbl == null)
		{
			Debug.LogError("GachaTenViewPopup: MercenaryTbl is null!");
			return;
		}
		
		m_pItemSlot.SetSlotMercenary(tbl.i_id, 0, 1);
		m_pItemSlot.SetDepth(ItemSlot.eDepth.Depth10);

		string name;
		StringMgr.PTR.GetMonsterStr(tbl.i_id, 0, out name);
		m_lbName.text = name;
		m_lbName.color = (Color)Const.GetGradeColor(tbl.iinfo_grade);
	}

	private IEnumerator process()
	{
		int index = 0;
		for (; ; )
		{
			isWaitTouch = true;
			// Shows a one-based count, for example "1/10" for index 0 of 10.
			m_lbCount.text = string.Format("{0:0}/{1:0}", index + 1, iTotalCnt);
			// The callback fills the slot before the effect plays for that card.
			mCallback(this, index);
			
			PlayEffectResult();
			
			while (isWaitTouch)
			{
				// _bSkip is never reset, so from here on every later card skips the wait.
				if (_bSkip) break;
				
				yield return null;
			}

			index++;
			// The check comes after the first card, so a totalCnt of 0 still calls the callback
			// once with index 0.
			if (index >= iTotalCnt)
			{
				break;
			}
		}
	}

	private void OnClickButton(GameObject go)
	{	
		// During the 0.5 s after each card, both the fade tap and the skip button are ignored.
		if (_isDontTouch) {
			return;
		}
		
		switch (go.name)
		{
			// 닫기버튼이 없어졌으니 ... 스페쉬 클릭에 넣어도 될 듯 ..
			// 이게 원 카드의 탭을 의미한다.
			case "spFade":
				isWaitTouch = false;
				break;
			case "btnSkip":
				_bSkip = true;
				break;
		}
	}

	public static GachaTenViewPopup GetObject(Transform parent)
	{
		GameObject go = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/GachaTenViewPopup");
		GachaTenViewPopup t = ObjectUtils.AddComponent<GachaTenViewPopup>(go);
		go.transform.parent = parent;
		go.transform.localScale = Vector3.one;
		var pos = Vector3.zero;
		// z of -100 places the popup in front of siblings at z 0 under the parent.
		pos.z = -100f;
		go.transform.localPosition = pos;
		return t;
	}
	
	void PlayEffectResult()
	{
		ObjectUtils.SetActive(_goEffectA, false);
		ObjectUtils.SetActive(_goEffectA, true);
		
		ObjectUtils.SetActive(_goEffectB, false);
		ObjectUtils.SetActive(_goEffectB, true);
		
		SoundSpeaker.Inst.Play("Sound/UI/sound_user_levelup");
		
		// Each card starts a new lock, so the effect and the touch lock restart together.
		StartCoroutine(DontTouch());
	}
	
	IEnumerator DontTouch()
	{
		_isDontTouch = true;
		yield return new WaitForSeconds(0.5f);
		_isDontTouch = false;
	}
}
