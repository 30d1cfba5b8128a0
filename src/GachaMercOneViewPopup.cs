/*
 * Shows one summoned mercenary in two stages. onCreate looks up the scene objects and effects
 * first, and Init must come after it: Init starts loading the model and shows a summon egg whose
 * type depends on the grade (grade below 3 uses A1, otherwise A2). The first accepted tap on the
 * fade sprite runs the egg's open effect and animation, and locks touch for 1.5 s. Then the egg is
 * swapped for the character, the name and grade view, and the grade stars. A later tap, once a
 * further 3 s lock ends, closes the popup and fires the callback. Two coroutines share the
 * _isDontTouch flag to block taps during these stages.
 */
using System;
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

using LitJson;

public class GachaMercOneViewPopup : BaseBehaviour
{	
	// Mercenary
	private MercenaryTbl _pMercTbl = null;
	private GameObject _goCharacter;
	private GameObject m_modelPivot;
	private GameObject _go2DView;
	private GameObject _go3DView;
	/// <summary>
	/// Run on each accepted tap after the egg has opened. Init only replaces it when a non-null
	/// action is passed, so an earlier callback stays in place otherwise.
	/// </summary>
	Action m_event;

	private GameObject m_star1;
	/// <summary>
	/// onCreate fills each list from the children of its Grade group in hierarchy order, and that
	/// order sets the order of the staggered star animation.
	/// </summary>
	private List<GameObject> m_star2 = new List<GameObject>();
	private List<GameObject> m_star3 = new List<GameObject>();
	private List<GameObject> m_star4 = new List<GameObject>();
	private List<GameObject> m_star5 = new List<GameObject>();

	private UILabel _lbName;
	private GameObject _goEffectA;
	private GameObject _goEffectB;

	// Animation & Effect
	private GameObject _goSummonEgg = null;			// 소환알 전체를 담고있는 Group
	private GameObject _goSummonEgg_A1 = null;			// 소환알 A형
	private GameObject _goSummonEgg_A2 = null;			// 소환알 B형
	private GameObject _goSummonEgg_A1_Effect_Idle = null;	// 소환알 A형 Idle 이펙트
	private GameObject _goSummonEgg_A1_Effect_Open = null;	// 소환알 A형 결과 이펙트
	private GameObject _goSummonEgg_A2_Effect_Idle = null;	// 소환알 B형 Idle 이펙트
	private GameObject _goSummonEgg_A2_Effect_Open = null;	// 소환알 B형 결과 이펙트
	private Animation _aniSummonEgg_A1 = null;	// 소환알 A형 Animation List
	private Animation _aniSummonEgg_A2 = null;	// 소환알 B형 Animation List

	static bool isRegisterEvent = false;
	
	// 터치가 되는것임.
	bool _isTouchScreen = false;
	/// <summary>
	/// StartSummonOpenEffect sets this for 1.5 s and DontTouch sets it for 3 s; while it is true,
	/// OnClickOk ignores every tap.
	/// </summary>
	bool _isDontTouch = false;
	
	// 이게 중요함 ..
	// 현재 팝업이 떠 있다는 정보를 주는 Data Member입니다.
	// Gacha 관련 팝업은 터치를 하면 사라지므로 이를 처리하기 위해서 추가했습니다.
	bool _isShowing = false;
	public bool IsShowing { get { return _isShowing; } }
	
	// -----------------------------------------
	// Functior ..
	protected override void onCreate()
	{
		base.onCreate();
		
		// UI Event ..
		GameObject go;
		// The full-screen fade sprite is the only tap target, and OnClickOk checks its name before
		// destroying the popup.
		go = Utils.GetGameObject(obj, "Base/spFade");
		UIEventListener.Get(go).onClick = OnClickOk;
		
		// Chracter Object ..
		_go2DView = Utils.GetGameObject(obj, "2dView"); // 2D View Group
		_go3DView = Utils.GetGameObject(obj, "3dView"); // 3D View Group
		
		// Kept inactive while the egg is shown; ShowSummonCharacter activates it, together with
		// the model that MakeModel placed under its Pivot child.
		_goCharacter = Utils.GetGameObject(gameObject, "3dView/CharacterCamera/Character");
		
		m_modelPivot = Utils.GetGameObject(gameObject, "3dView/CharacterCamera/Character/Pivot"); // Character Pos
		
		_lbName			= Utils.GetGameObject(gameObject, "2dView/lbMercName").GetComponent<UILabel>();
		
		m_star1	 = Utils.GetGameObject(obj, "2dView/GradeGroup/Grade1/star1");
		Transform t = Utils.GetGameObject(obj, "2dView/GradeGroup/Grade2").transform;
		foreach(Transform child in t) {
			m_star2.Add(child.gameObject);	
		}
		
		t = Utils.GetGameObject(obj, "2dView/GradeGroup/Grade3").transform;
		foreach(Transform child in t) {
			m_star3.Add(child.gameObject);	
		}
		
		t = Utils.GetGameObject(obj, "2dView/GradeGroup/Grade4").transform;
		foreach(Transform child in t) {
			m_star4.Add(child.gameObject);	
		}
		
		t = Utils.GetGameObject(obj, "2dView/GradeGroup/Grade5").transform;
		foreach(Transform child in t) {
			m_star5.Add(child.gameObject);	
		}
		
		go = Utils.GetGameObject(obj, "Effect");
		_goEffectA = ResourceMgr.PTR.GetEffect("Gacha_FX01_A", go);
		_goEffectB = ResourceMgr.PTR.GetEffect("Gacha_FX01_B", go);
		// Both result bursts sit 900 units below the Effect root.
		_goEffectA.transform.localPosition = new Vector3(0,-900,0);
		_goEffectB.transform.localPosition = new Vector3(0,-900,0);
		
		_goSummonEgg		= Utils.GetGameObject(obj, "3dView/CharacterCamera/SummonEgg");
		
		_goSummonEgg_A1 = Utils.GetGameObject(_goSummonEgg, "SummonEgg_A1");
		_goSummonEgg_A2	= Utils.GetGameObject(_goSummonEgg, "SummonEgg_A2");
		
		go = Utils.GetGameObject(_goSummonEgg_A1, "Model/Root");
		// Each egg's idle and open effects are parented under its Model/Root, so they follow the
		// egg model.
		_goSummonEgg_A1_Effect_Idle		= ResourceMgr.PTR.GetEffect("SummonEgg_A1_FX_Idle", go );
		_goSummonEgg_A1_Effect_Open		= ResourceMgr.PTR.GetEffect("SummonEgg_A1_FX_Opne", go );
		
		go = Utils.GetGameObject(_goSummonEgg_A2, "Model/Root");
		_goSummonEgg_A2_Effect_Idle		= ResourceMgr.PTR.GetEffect("SummonEgg_A2_FX_Idle", go );
		_goSummonEgg_A2_Effect_Open		= ResourceMgr.PTR.GetEffect("SummonEgg_A2_FX_Opne", go );
		
		// If either egg lacks an Animation component, PlaySummonOpenAnimation plays no animation,
		// but the 1.5 s open timing still runs.
		_aniSummonEgg_A1	= Utils.GetGameObject(_goSummonEgg_A1, "Model").GetComponent<Animation>();
		_aniSummonEgg_A2	= Utils.GetGameObject(_goSummonEgg_A2, "Model").GetComponent<Animation>();
	}

	public void Init(MercenaryTbl mercTbl, Action _event = null)
	{
		if (_event != null) m_event = _event;
		
		_pMercTbl = mercTbl;
		
		// The model loads 0.2 s later in a coroutine, while the name and the egg are set up at
		// once; the model therefore lands under the pivot while the character group is still
		// hidden.
		StartCoroutine(MakeModel());
		
		SetName();
		
		ShowSummonEgg();
		
		_isShowing = true;
	}
	
	IEnumerator MakeModel()
	{
		yield return new WaitForSeconds(0.2f);
		
		GameObject go = ResLoadMgr.PTR.LoadGo(_pMercTbl.srPrefab);
		// If the prefab fails to load, the popup goes on with the egg and name but shows no model.
		if(!go)
			yield break;
		
		Utils.RemoveScript(go);
		// Only the root object gets layer 10; child objects keep the layer they already have.
		go.layer = 10;
		
		Utils.AddChild(m_modelPivot, go);
		go.transform.localPosition = Vector3.zero;
	}
	
	void SetName()
	{
		if (_pMercTbl == null) return;
		
		string tmpNameStr = "";
		StringMgr.PTR.GetMonsterStr(_pMercTbl.i_id, 0, out tmpNameStr);
		_lbName.text = tmpNameStr; 
		
		// 등급에 따라 이름 색 변경
		int tmpGradeType = _pMercTbl.iinfo_grade;
		// The name colour is taken from the same grade value that picks the egg type and the
		// number of stars.
		_lbName.color = (Color) Const.GetGradeColor(tmpGradeType);
	}
	
	/// <summary>
	/// Taps pass through three states. During a lock they are ignored. The first accepted tap opens
	/// the egg. Every later tap closes the popup and fires the callback. For example, a tap at 0 s
	/// opens the egg, the lock ends at 1.5 s, a new 3 s lock starts at once, so the closing tap is
	/// accepted from about 4.5 s.
	/// </summary>
	void OnClickOk(GameObject go)
	{
		if (_isDontTouch) {
			return;
		}
		
		if (!_isTouchScreen) {
			_isTouchScreen = true;
			
			PlaySummonOpenEffect();
		}
		else if(_isTouchScreen) {
			
			if (go.name == "spFade") {
				_isShowing = true;
				// Destroy takes effect at the end of the frame, so the callback and the tutorial
				// step below still run in this call.
				Destroy(gameObject);
			}
			
			if(m_event != null) {
				m_event();
			}
			
			// The tutorial moves on one step only while its current group is the Gacha group.
			if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Gacha)
			{
				TutorialMgr.PTR.TutorialNextStep();
			}
		}
	}
	
	/// <summary>
	/// Closes right away, without the callback or the tutorial step that a closing tap would run,
	/// and returns false.
	/// </summary>
	public virtual bool onBackPressed()
	{
		Destroy(gameObject);
		return false;
	}
	
	// 용병 등급에 따라 별 보여주거나 이펙트 처리하기
	IEnumerator MakeMercGrade()
	{
		// The stars start 0.5 s after the character appears.
		yield return new WaitForSeconds(0.5f);
		// A grade outside 1 to 5 matches no case, so no stars are shown.
		switch(_pMercTbl.iinfo_grade)
		{
		case 1:
			ActionGrade1 ();
			break;
		case 2:
			ActionGrade2 ();
			break;
		case 3:
			ActionGrade3 ();
			break;
		case 4:
			ActionGrade4 ();
			break;
		case 5:
			ActionGrade5 ();
			break;
		}
	}

	void ActionGrade1()
	{
		if(!m_star1.activeSelf)
			m_star1.SetActive(true);

		Vector3 pos = Vector3.one;

		// Grade 1 has a single star that scales to full size over 0.5 s with no delay.
		ActionUI.ActionScaleToOne(m_star1, pos, 0.5f, 0);
	}
	
	void ActionGrade2()
	{
		Vector3 pos = Vector3.one;
		for(int i = 0; i < m_star2.Count; i++)
		{
			if(!m_star2[i].activeSelf)
				m_star2[i].SetActive(true);
			// Each star starts 0.2 s after the one before it; with three stars the delays are 0,
			// 0.2 and 0.4 s.
			float delay = 0.2f * i;
			ActionUI.ActionScaleToOne(m_star2[i], pos, 0.5f, delay);
		}
	}
	
	void ActionGrade3()
	{
		Vector3 pos = Vector3.one;
		for(int i = 0; i < m_star3.Count; i++)
		{
			if(!m_star3[i].activeSelf)
				m_star3[i].SetActive(true);
			float delay = 0.2f * i;
			ActionUI.ActionScaleToOne(m_star3[i], pos, 0.5f, delay);
		}
	}
	
	void ActionGrade4()
	{
		Vector3 pos = Vector3.one;
		for(int i=0; i< m_star4.Count; i++)
		{
			if(!m_star4[i].activeSelf)
				m_star4[i].SetActive(true);
			float delay = 0.2f * i;
			ActionUI.ActionScaleToOne(m_star4[i], pos, 0.5f, delay);
		}
	}
	
	void ActionGrade5()
	{
		Vector3 pos = Vector3.one;
		for(int i = 0; i < m_star5.Count; i++)
		{
			if(!m_star5[i].activeSelf)
				m_star5[i].SetActive(true);
			float delay = 0.2f * i;
			ActionUI.ActionScaleToOne(m_star5[i], pos, 0.5f, delay);
		}
	}
	
	void PlayResultEffect()
	{
		// Switching each effect off before on restarts it from the beginning, even if it was
		// already active.
		ObjectUtils.SetActive(_goEffectA, false);
		ObjectUtils.SetActive(_goEffectA, true);
		
		ObjectUtils.SetActive(_goEffectB, false);
		ObjectUtils.SetActive(_goEffectB, true);
	}
	
	// 계란 보여주기 ..
	void ShowSummonEgg()
	{
		ObjectUtils.SetActive(_go2DView, false);
		ObjectUtils.SetActive(_go3DView, true);
		
		ObjectUtils.SetActive(_goCharacter, false);
		ObjectUtils.SetActive(_goSummonEgg, true);
		
		int tmpGradeType = _pMercTbl.iinfo_grade;
		
		// Grades 1 and 2 use egg A1; grade 3 and above use A2. PlaySummonOpenEffect and
		// PlaySummonOpenAnimation use the same test, so the egg that opens is the one shown here.
		if (tmpGradeType < 3) {
			ObjectUtils.SetActive(_goSummonEgg_A1, true);
			ObjectUtils.SetActive(_goSummonEgg_A2, false);
			
			ObjectUtils.SetActive(_goSummonEgg_A1_Effect_Idle, true);
			ObjectUtils.SetActive(_goSummonEgg_A2_Effect_Idle, false);
		} else {
			ObjectUtils.SetActive(_goSummonEgg_A1, false);
			ObjectUtils.SetActive(_goSummonEgg_A2, true);
			
			ObjectUtils.SetActive(_goSummonEgg_A1_Effect_Idle, false);
			ObjectUtils.SetActive(_goSummonEgg_A2_Effect_Idle, true);
		}
	}
	
	void PlaySummonOpenEffect()
	{
		int tmpGradeType = _pMercTbl.iinfo_grade;
		
		if (tmpGradeType < 3) {
			ObjectUtils.SetActive(_goSummonEgg_A1_Effect_Idle, false);
			ObjectUtils.SetActive(_goSummonEgg_A1_Effect_Open, true);
		} else {
			ObjectUtils.SetActive(_goSummonEgg_A2_Effect_Idle, false);
			ObjectUtils.SetActive(_goSummonEgg_A2_Effect_Open, true);
		}
		// The coroutine controls the touch lock and the change to the character; this method only
		// switches the effects.
		StartCoroutine(StartSummonOpenEffect());
	}
	
	IEnumerator StartSummonOpenEffect()
	{
		// Taps are blocked for the whole open animation.
		_isDontTouch = true;
		
		PlaySummonOpenAnimation();
		yield return new WaitForSeconds(1.5f);
		
		_isDontTouch = false;
		
		// Both open effects are switched off, whichever egg was used.
		ObjectUtils.SetActive(_goSummonEgg_A1_Effect_Open, false);
		ObjectUtils.SetActive(_goSummonEgg_A2_Effect_Open, false);	
		
		ShowSummonCharacter();
	}
	
	void ShowSummonCharacter()
	{
		PlayResultEffect();
		
		ObjectUtils.SetActive(_goSummonEgg, false);
		ObjectUtils.SetActive(_goCharacter, true);
		ObjectUtils.SetActive(_go2DView, true);
		
		StartCoroutine(MakeMercGrade());
		
		// The 3 s lock covers the 0.5 s star delay and the staggered star animations.
		StartCoroutine(DontTouch());
	}
	
	IEnumerator DontTouch()
	{
		_isDontTouch = true;
		
		yield return new WaitForSeconds(3.0f);
		
		_isDontTouch = false;
	}
	
	void PlaySummonOpenAnimation()
	{
		if (_aniSummonEgg_A1 == null || _aniSummonEgg_A2 == null) return;
		
		int tmpGradeType = _pMercTbl.iinfo_grade;
		
		if (tmpGradeType < 3) {
			// The open clip is set as the default clip, and Play then plays that default clip.
			_aniSummonEgg_A1.clip = _aniSummonEgg_A1.GetClip("SummonEgg_Open");
			_aniSummonEgg_A1.Play();
		} else {
			_aniSummonEgg_A2.clip = _aniSummonEgg_A2.GetClip("SummonEgg_Open");
			_aniSummonEgg_A2.Play();
		}
	}
}
