/*
 * Shows the result of an enchant, combine or evolve action for an item, mercenary or transformer.
 * JJInit finds the enchant and evolve sections, collects the star objects of each grade row,
 * spawns two effects and plays them. Each Show method activates one section and fills it from the
 * given info and its table row. Evolve results load the model and animate the grade stars after a
 * half-second delay. A background touch closes the popup only after two seconds, then runs the
 * stored close callback and may advance the tutorial.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using SyriLix;

public class ResultPopup : JJPopupBase
{
	[SerializeField]
	private ItemInfo _pItemInfo;

	[SerializeField]
	private MercenaryInfo _pMercInfo;

	[SerializeField]
	private TransformerInfo _pTransInfo;

	private GameObject _goEnchant;

    private UILabel _lbItemTitle;

	private ItemSlot _pItemSlot;

	private GameObject _goEnchantUp;

    private UILabel _lbBeforeValue;

    private UILabel _lbAfterValue;

    private UILabel _lbName;

	private GameObject _goEvolve;

	private Transform _tfModelPivot;

    private UILabel _lbModelName;

	private GameObject m_star1;

    /// <summary>
    /// Each list holds the children of the matching GradeGroup row. JJInit fills them in child
    /// order, which sets the order of the star animation.
    /// </summary>
    private List<GameObject> m_star2 = new List<GameObject>();

	private List<GameObject> m_star3 = new List<GameObject>();

	private List<GameObject> m_star4 = new List<GameObject>();

    private List<GameObject> m_star5 = new List<GameObject>();

	private GameObject _goEffectA;

	private GameObject _goEffectB;

    /// <summary>
    /// Blocks closing by background touch until Update has counted two seconds.
    /// </summary>
    private bool _bIsDontTouch = true;

    private float _fDelayTime;

    /// <summary>
    /// Runs after the popup is hidden by a background touch. Only the item enchant and transformer
    /// Show methods set it.
    /// </summary>
    private Action _cbClose;

		public override void JJInit()
	{
		base.JJInit();
		_goEnchant = Utils.GetGameObject(obj, "Enchant");
		_lbItemTitle = Utils.GetGameObject(_goEnchant, "Title/lbTxt").GetComponent<UILabel>();
		Transform transform = Utils.GetGameObject(_goEnchant, "ItemSlotPivot").transform;
		_pItemSlot = ItemSlot.GetObject(transform, 0.8f);
		_pItemSlot.SetDepth(10);
		_goEnchantUp = Utils.GetGameObject(_goEnchant, "EnchantUp");
		_lbBeforeValue = Utils.GetGameObject(_goEnchantUp, "lbBeforeValue").GetComponent<UILabel>();
		_lbAfterValue = Utils.GetGameObject(_goEnchantUp, "lbAfterValue").GetComponent<UILabel>();
		_lbName = Utils.GetGameObject(_goEnchant, "lbName").GetComponent<UILabel>();
		_goEvolve = Utils.GetGameObject(obj, "Evolve");
		_tfModelPivot = Utils.GetGameObject(_goEvolve, "Model/CharacterCamera/Character/Pivot").transform;
		_lbModelName = Utils.GetGameObject(_goEvolve, "Name/lbTxt").GetComponent<UILabel>();
		m_star1 = Utils.GetGameObject(_goEvolve, "GradeGroup/Grade1/star1");
		transform = Utils.GetGameObject(_goEvolve, "GradeGroup/Grade2").transform;
		foreach (Transform item in transform)
		{
			m_star2.Add(item.gameObject);
		}
		transform = Utils.GetGameObject(_goEvolve, "GradeGroup/Grade3").transform;
		foreach (Transform item2 in transform)
		{
			m_star3.Add(item2.gameObject);
		}
		transform = Utils.GetGameObject(_goEvolve, "GradeGroup/Grade4").transform;
		foreach (Transform item3 in transform)
		{
			m_star4.Add(item3.gameObject);
		}
		transform = Utils.GetGameObject(_goEvolve, "GradeGroup/Grade5").transform;
		foreach (Transform item4 in transform)
		{
			m_star5.Add(item4.gameObject);
		}
		JJButtonEvent("spTouchBg", UIEffectSound.NONE);

		NoFadeBgTouchDestroy = true;

		GameObject gameObject = Utils.GetGameObject(obj, "Effect");
		_goEffectA = ResourceMgr.PTR.GetEffect("Gacha_FX01_A", gameObject);
		_goEffectB = ResourceMgr.PTR.GetEffect("Gacha_FX01_B", gameObject);
		_goEffectA.transform.localPosition = Vector3.zero;
		_goEffectB.transform.localPosition = Vector3.zero;
		// The effects are played once here, when the popup is initialized, and not by each Show
		// method.
		PlayResultEffect();
	}
    void Update()
    {
        // Unscaled time keeps the delay counting when Time.timeScale is zero, such as while the
        // game is paused.
        _fDelayTime += Time.unscaledDeltaTime;

        if (_fDelayTime >= 2.0f)
        {
            _bIsDontTouch = false;
        }
    }
	protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
	{
		base.JJClickEvent(ButtonObj, sound);
		switch (ButtonObj.name)
		{
		case "spTouchBg":
            if (_bIsDontTouch) return;

            hide();
            if (_cbClose != null) _cbClose();

            // The close callback runs before the tutorial check, and the step advances only while
            // the mercenary or transformer tutorial group is active.
            if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Merc || TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Trans)
            {
                TutorialMgr.PTR.TutorialNextStep();
            }
                
			break;
		}
	}

	public void ShowResultItemEnchant(ItemInfo info, Action cbClose = null)
	{
        // A null cbClose keeps any earlier callback here, unlike the transformer methods, which
        // always replace it.
        if (cbClose != null) _cbClose = cbClose;

        ObjectUtils.SetActive(_goEvolve, _on: false);
        ObjectUtils.SetActive(_goEnchant, _on: true);
        if (info == null)
        {
            return;
        }
        _pItemInfo = info;
        _lbItemTitle.text = Localize.Get("txt_success_enchant");
        _pItemSlot.SetSlotItem(info);
        ObjectUtils.SetActive(_goEnchantUp, _on: true);
        // The before value is one level below the current one, so iEnchant 5 shows 4 and 5. The #0
        // format prints at least one digit, so iEnchant 1 shows 0 and 1.
        int num = info.iEnchant - 1;
        int num2 = info.iEnchant;
        _lbBeforeValue.text = $"{num:#0}";
        _lbAfterValue.text = $"{num2:#0}";
        // The name label is hidden for enchant results and shown only for combines.
        ObjectUtils.SetActive(_lbName, _on: false);
	}

	public void ShowResultItemCombine(ItemInfo info)
	{
		ObjectUtils.SetActive(_goEvolve, _on: false);
        ObjectUtils.SetActive(_goEnchant, _on: true);
        if (info == null)
        {
            return;
        }
        _pItemInfo = info;
        _lbItemTitle.text = Localize.Get("txt_combine_success");
        _pItemSlot.SetSlotItem(info);
        ObjectUtils.SetActive(_goEnchantUp, _on: false);
        ObjectUtils.SetActive(_lbName, _on: true);
        ItemTbl itemTbl = ItemTblMgr.PTR.Find(info.iTableID);
        // Without a table row, the slot is already filled but the name label keeps its previous
        // text and color.
        if (itemTbl == null)
        {
            return;
        }
        StringMgr.PTR.GetItemStr(itemTbl.iString, out string exp);
        _lbName.text = exp;
        _lbName.color = Const.GetGradeColor(itemTbl.iInfoGrade);
	}

	public void ShowResultMercenaryEnchant(MercenaryInfo info)
	{
        ObjectUtils.SetActive(_goEvolve, _on: false);
        ObjectUtils.SetActive(_goEnchant, _on: true);
        if (info == null)
        {
            return;
        }
        _pMercInfo = info;
        _lbItemTitle.text = Localize.Get("txt_success_enchant");
        _pItemSlot.SetSlotMercenary(info);
        ObjectUtils.SetActive(_goEnchantUp, _on: true);
        // Same before/after rule as item enchant: iEnchantLv 3 shows 2 and 3.
        int num = info.iEnchantLv - 1;
        int num2 = info.iEnchantLv;
        _lbBeforeValue.text = $"{num:#0}";
        _lbAfterValue.text = $"{num2:#0}";
        ObjectUtils.SetActive(_lbName, _on: false);
	}

	public void ShowResultTransformerEnchant(TransformerInfo info, Action cb = null)
	{
        ObjectUtils.SetActive(_goEvolve, _on: false);
        ObjectUtils.SetActive(_goEnchant, _on: true);
        if (info == null)
        {
            return;
        }
        _pTransInfo = info;
        _lbItemTitle.text = Localize.Get("txt_success_enchant");
        _pItemSlot.SetSlotTransformer(_pTransInfo);
        ObjectUtils.SetActive(_goEnchantUp, _on: true);
        int num = info.iEnchantLv - 1;
        int num2 = info.iEnchantLv;
        _lbBeforeValue.text = $"{num:#0}";
        _lbAfterValue.text = $"{num2:#0}";
        ObjectUtils.SetActive(_lbName, _on: false);
        _cbClose = cb;
	}

	public void ShowResultMercenaryEvolve(MercenaryInfo mercInfo)
	{
        ObjectUtils.SetActive(_goEvolve, _on: true);
        ObjectUtils.SetActive(_goEnchant, _on: false);
        if (mercInfo == null)
        {
            return;
        }
        _pMercInfo = mercInfo;
        // A missing table row leaves the evolve section showing with no new model, stars or name.
        MercenaryTbl mercenaryTbl = MercenaryTblMgr.PTR.Find(_pMercInfo.iTableId);
        if (mercenaryTbl == null)
        {
            return;
        }
        // Model loading and the star animation each wait 0.5 seconds inside their coroutines,
        // while the name is set at once.
        StartCoroutine(MakeMercenaryModel(mercenaryTbl));
        StartCoroutine(MakeGrade(mercenaryTbl.iinfo_grade));
        StringMgr.PTR.GetMercenaryStr(mercenaryTbl.i_id, out string exp, out string _);
        _lbModelName.text = exp;
        _lbModelName.color = Const.GetGradeColor(mercenaryTbl.iinfo_grade);
	}

	private IEnumerator MakeMercenaryModel(MercenaryTbl mercTbl)
	{
		yield return new WaitForSeconds(0.5f);
		GameObject go = ResLoadMgr.PTR.LoadGo(mercTbl.srPrefab);
		// A failed load adds nothing. A loaded model has its scripts removed before it is attached
		// under the model pivot.
		if ((bool)go)
		{
			Utils.RemoveScript(go);
			go.layer = 10;
			Utils.AddChild(_tfModelPivot.gameObject, go);
			go.transform.localPosition = Vector3.zero;
		}
	}

	private IEnumerator MakeGrade(int grade)
	{
		yield return new WaitForSeconds(0.5f);
		// Grades outside 1 to 5 show no stars. Nothing here deactivates stars of other grades.
		switch (grade)
		{
		case 1:
			ActionGrade1();
			break;
		case 2:
			ActionGrade2();
			break;
		case 3:
			ActionGrade3();
			break;
		case 4:
			ActionGrade4();
			break;
		case 5:
			ActionGrade5();
			break;
		}
	}

	private void ActionGrade1()
	{
		if (!m_star1.activeSelf)
		{
			m_star1.SetActive(value: true);
		}
		ActionUI.ActionScaleToOne(m_star1, Vector3.one, 0.5f, 0f);
	}

	private void ActionGrade2()
	{
		for (int i = 0; i < m_star2.Count; i++)
		{
			if (!m_star2[i].activeSelf)
			{
				m_star2[i].SetActive(value: true);
			}
			// Stars appear one after another: each scales over 0.5 seconds and starts 0.2 seconds
			// after the previous one, so three stars start at 0, 0.2 and 0.4 seconds.
			float tDelay = 0.2f * (float)i;
			ActionUI.ActionScaleToOne(m_star2[i], Vector3.one, 0.5f, tDelay);
		}
	}

	private void ActionGrade3()
	{
		for (int i = 0; i < m_star3.Count; i++)
		{
			if (!m_star3[i].activeSelf)
			{
				m_star3[i].SetActive(value: true);
			}
			float tDelay = 0.2f * (float)i;
			ActionUI.ActionScaleToOne(m_star3[i], Vector3.one, 0.5f, tDelay);
		}
	}

	private void ActionGrade4()
	{
		for (int i = 0; i < m_star4.Count; i++)
		{
			if (!m_star4[i].activeSelf)
			{
				m_star4[i].SetActive(value: true);
			}
			float tDelay = 0.2f * (float)i;
			ActionUI.ActionScaleToOne(m_star4[i], Vector3.one, 0.5f, tDelay);
		}
	}

	private void ActionGrade5()
	{
		for (int i = 0; i < m_star5.Count; i++)
		{
			if (!m_star5[i].activeSelf)
			{
				m_star5[i].SetActive(value: true);
			}
			float tDelay = 0.2f * (float)i;
			ActionUI.ActionScaleToOne(m_star5[i], Vector3.one, 0.5f, tDelay);
		}
	}

	public void ShowResultTransformerEvolve(TransformerInfo info, Action cb = null)
	{
        ObjectUtils.SetActive(_goEvolve, _on: true);
        ObjectUtils.SetActive(_goEnchant, _on: false);
        if (info == null)
        {
            return;
        }
        _pTransInfo = info;
        TransformerTbl transformerTbl = TransformerTblMgr.PTR.Find(_pTransInfo.iTableId);
        if (transformerTbl == null)
        {
            return;
        }
        StartCoroutine(MakeTransformerModel(transformerTbl));
        // Shares MakeGrade with the mercenary path, so both use the same 0.5-second wait and
        // staggered stars.
        StartCoroutine(MakeGrade(transformerTbl.iinfo_grade));
        StringMgr.PTR.GetChangeMonStr(transformerTbl.i_id, out string exp);
        _lbModelName.text = exp;
        _lbModelName.color = Const.GetGradeColor(transformerTbl.iinfo_grade);
        // Always replaces _cbClose, so passing null clears a callback set by an earlier Show.
        _cbClose = cb;
	}

	private IEnumerator MakeTransformerModel(TransformerTbl tbl)
	{
		yield return new WaitForSeconds(0.5f);
		GameObject go = ResLoadMgr.PTR.LoadGo(tbl.srPrefab);
		if ((bool)go)
		{
			Utils.RemoveScript(go);
			go.layer = 10;
			Utils.AddChild(_tfModelPivot.gameObject, go);
			go.transform.localPosition = Vector3.zero;
		}
	}

	private void PlayResultEffect()
	{
		ObjectUtils.SetActive(_goEffectA, _on: false);
		// Turning each effect off before turning it on makes its enable logic run again, even if
		// it was already active.
		ObjectUtils.SetActive(_goEffectA, _on: true);
		ObjectUtils.SetActive(_goEffectB, _on: false);
		ObjectUtils.SetActive(_goEffectB, _on: true);
	}

}
