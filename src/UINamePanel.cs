/*
 * Keeps floating NGUI name labels over up to four 3D characters: a hero, a transformer and two
 * mercenaries. Each set call builds a bundle holding the character's Point_Top anchor, its info
 * record, the slot's label and an event sink. show stores the camera that renders the characters
 * and enables the component so Unity runs Update. Every frame Update passes each non-null bundle
 * to updateName, which projects the anchor into NGUI space and rewrites the label text. Click and
 * drag handlers forward input to the bundle's sink tagged with a CharType, and hide clears all
 * bundles and deactivates the labels.
 */
using System;
using UnityEngine;

public class UINamePanel : BaseBehaviour
{
	#region member
	[SerializeField] UILabel mLbHero;
	[SerializeField] UILabel mLbTrans;
	[SerializeField] UILabel mLbMerc1;
	[SerializeField] UILabel mLbMerc2;

	[SerializeField] HeroBundle mHero;
	[SerializeField] Bundle mTrans;
	[SerializeField] MercBundle mMerc1;
	[SerializeField] MercBundle mMerc2;

	/// <summary>
	/// Found lazily on the first updateName call and then kept; it turns screen points back into
	/// NGUI world space.
	/// </summary>
	Camera nguiCamera;
	/// <summary>
	/// Camera that renders the characters. show sets it and hide clears it, and updateName uses it
	/// for the world-to-screen step, so show must come before any bundle is updated.
	/// </summary>
	Camera mShowingCamera;
	#endregion

	#region mono
	protected override void Awake()
	{
		base.Awake();
	}

	protected override void Start()
	{
		base.Start();
	}

	protected override void onCreate()
	{
		base.onCreate();
	}
	#endregion

	public void show(Camera camera)
	{
		// Enabling the behaviour lets Unity call Update, which drives the per-frame label
		// placement.
		enabled = true;
		mShowingCamera = camera;
	}

	public void hide()
	{
		enabled = false;
		mShowingCamera = null;

		// With the bundles dropped, Update and OnLocalize skip these slots and the click and drag
		// handlers do nothing.
		mHero = null;
		mTrans = null;
		mMerc1 = null;
		mMerc2 = null;

		mLbHero.cachedGameObject.SetActive(false);
		mLbTrans.cachedGameObject.SetActive(false);
		mLbMerc1.cachedGameObject.SetActive(false);
		mLbMerc2.cachedGameObject.SetActive(false);
	}

	public void setHero(long heroId, GameObject obj, OnCharacterEvent ev)
	{
		mHero = new HeroBundle();
		mHero.ev = ev;
		// The anchor is searched among all descendants. If it is absent, nameRoot stays null and
		// updateName keeps the label hidden.
		GameObject nameRoot = ObjectUtils.FindAllChild(obj, "Point_Top");
		if (nameRoot != null)
		{
			mHero.nameRoot = nameRoot.transform;
		}
		mHero.label = mLbHero;
		// The long id is narrowed to int before the lookup. setData fills the level and name only
		// if the lookup returns a record.
		mHero.setData(InfoMgr.PTR.GetHeroInfo((int)heroId));
	}

	public void setTrans(long transId, GameObject obj, OnCharacterEvent ev)
	{
		mTrans = new Bundle();
		mTrans.ev = ev;
		GameObject nameRoot = ObjectUtils.FindAllChild(obj, "Point_Top");
		if (nameRoot != null)
		{
			mTrans.nameRoot = nameRoot.transform;
		}
		mTrans.label = mLbTrans;
		// Bundle.setData does not call getLv, so charLv stays null and updateName shows the name
		// without a level prefix.
		mTrans.setData(InfoMgr.PTR.GetTransInfo((int)transId));
	}

	public void setMerc1(long mercId, GameObject obj, OnCharacterEvent ev)
	{
		mMerc1 = new MercBundle();
		mMerc1.ev = ev;
		GameObject nameRoot = ObjectUtils.FindAllChild(obj, "Point_Top");
		if (nameRoot != null)
		{
			mMerc1.nameRoot = nameRoot.transform;
		}
		mMerc1.label = mLbMerc1;
		mMerc1.setData(InfoMgr.PTR.GetMercenaryInfo((int)mercId));
	}

	public void setMerc2(long mercId, GameObject obj, OnCharacterEvent ev)
	{
		mMerc2 = new MercBundle();
		mMerc2.ev = ev;
		GameObject nameRoot = ObjectUtils.FindAllChild(obj, "Point_Top");
		if (nameRoot != null)
		{
			mMerc2.nameRoot = nameRoot.transform;
		}
		mMerc2.label = mLbMerc2;
		mMerc2.setData(InfoMgr.PTR.GetMercenaryInfo((int)mercId));
	}

	void Update()
	{
		if (mHero != null)
		{
			updateName(mHero);
		}

		if (mTrans != null)
		{
			updateName(mTrans);
		}

		if (mMerc1 != null)
		{
			updateName(mMerc1);
		}

		if (mMerc2 != null)
		{
			updateName(mMerc2);
		}
	}

	public void updateName(BaseBundle bundle)
	{
		if (bundle == null)
		{
			return;
		}

		if (bundle.label == null)
		{
			return;
		}

		// With no anchor to follow, the label is hidden and positioning is skipped on every frame
		// while the bundle stays set.
		if (bundle.nameRoot == null)
		{
			ObjectUtils.SetActive(bundle.label, false);
			bundle = null;
			return;
		}

		if (!bundle.label.cachedGameObject.activeInHierarchy)
		{
			bundle.label.cachedGameObject.SetActive(true);
		}

		if (nguiCamera == null)
		{
			nguiCamera = ObjectUtils.FindInParents<Camera>(trf);
		}

		// Two-step mapping: the anchor's world position goes to screen pixels through the
		// character camera, then back to world space through the NGUI camera, so the label sits
		// over the character on screen.
		Vector3 screenPos = mShowingCamera.WorldToScreenPoint(bundle.nameRoot.position);
		Vector3 nguiPos = nguiCamera.ScreenToWorldPoint(screenPos);
		// Depth from the screen point is dropped so the label lies on the UI plane. Local z is
		// zeroed as well, so the label sits at its parent's depth.
		nguiPos.z = 0f;
		bundle.label.cachedTransform.position = nguiPos;

		Vector3 localPos = bundle.label.cachedTransform.localPosition;
		localPos.z = 0f;
		bundle.label.cachedTransform.localPosition = localPos;

        // The level string comes from getLv. For example, level 12 gives "LV.12 " followed by the
        // name inside an NGUI color tag. Transformer bundles have no level and take the else
        // branch.
        if (bundle.charLv != null)
        {
            bundle.label.text = string.Format("LV.{0} [93CDE4]{1}[-]", bundle.charLv, bundle.charName);
        }
        else
        {
        bundle.label.text = string.Format("[93CDE4]{0:S}[-]", bundle.charName);
        }
		
	}
	#region event
	void onClickEvent(GameObject btn)
	{
		// Routes by the clicked GameObject's name. Names outside the four cases are ignored.
		switch (btn.name)
		{
			case "lb_hero":
				if (mHero != null && mHero.ev != null)
				{
					mHero.ev.onClickCharacter(CharType.Hero);
				}
				break;

			case "lb_trans":
				if (mTrans != null && mTrans.ev != null)
				{
					mTrans.ev.onClickCharacter(CharType.Trans);
				}
				break;

			case "lb_merc1":
				if (mMerc1 != null && mMerc1.ev != null)
				{
					mMerc1.ev.onClickCharacter(CharType.Merc1);
				}
				break;

			case "lb_merc2":
				if (mMerc2 != null && mMerc2.ev != null)
				{
					mMerc2.ev.onClickCharacter(CharType.Merc2);
				}
				break;
		}
	}

	void onDragHero(Vector2 delta)
	{
		if (mHero != null && mHero.ev != null)
		{
			mHero.ev.onDragCharacter(CharType.Hero, delta);
		}
	}

	void onDragTrans(Vector2 delta)
	{
		if (mTrans != null && mTrans.ev != null)
		{
			mTrans.ev.onDragCharacter(CharType.Trans, delta);
		}
	}

	void onDragMerc1(Vector2 delta)
	{
		if (mMerc1 != null && mMerc1.ev != null)
		{
			mMerc1.ev.onDragCharacter(CharType.Merc1, delta);
		}
	}

	void onDragMerc2(Vector2 delta)
	{
		if (mMerc2 != null && mMerc2.ev != null)
		{
			mMerc2.ev.onDragCharacter(CharType.Merc2, delta);
		}
	}
	#endregion

	#region ui global thing
	/// <summary>
	/// 언어가 바꼈으면 놈들에게서 호출해줄 함수
	/// </summary>
	void OnLocalize()
	{
		// setName only refreshes the cached name string; the label shows it on the next Update.
		if (mHero != null)
		{
			mHero.setName();
		}
		if (mTrans != null)
		{
			mTrans.setName();
		}
		if (mMerc1 != null)
		{
			mMerc1.setName();
		}
		if (mMerc2 != null)
		{
			mMerc2.setName();
		}
	}
	#endregion

	#region class
	public enum CharType
	{
		Hero,
		Trans,
		Merc1,
		Merc2
	}

	public interface OnCharacterEvent
	{
		void onClickCharacter(CharType type);
		void onDragCharacter(CharType type, Vector2 delta);
	}

	/// <summary>
	/// Shared shape read by updateName: anchor, label and event sink, plus cached name and level
	/// strings that the subclasses fill.
	/// </summary>
	public abstract class BaseBundle
	{
		public Transform nameRoot = null;
		public OnCharacterEvent ev = null;
		public UILabel label = null;

		protected string sCharName;
		/// <summary>
		/// The level is held as a string. Null means no level, which updateName checks to choose
		/// the text format.
		/// </summary>
		protected string iLv;
		public string charName { get { return sCharName; } }
		public string charLv { get { return iLv; } }

		public abstract void setName();
		public abstract void getLv();
	}

	[Serializable]
	public class HeroBundle : BaseBundle
	{
		private HeroInfo mData;
		public HeroInfo data { get { return mData; } }

		public void setData(HeroInfo d)
		{
			mData = d;
			if (mData != null)
			{
				getLv();
				setName();
			}
		}

		public override void setName()
		{
			if (mData == null)
			{
				return;
			}
			sCharName = mData.GetHeroName();
		}

		public override void getLv()
		{
			if (mData == null)
			{
				return;
			}
			iLv = mData.iLv.ToString();
		}
	}

	[Serializable]
	public class MercBundle : BaseBundle
	{
		private MercenaryInfo mData;
		public MercenaryInfo data { get { return mData; } }

		public void setData(MercenaryInfo d)
		{
			mData = d;
			if (mData != null)
			{
				setName();
				getLv();
			}
		}

		public override void setName()
		{
			if (mData == null)
			{
				return;
			}
			sCharName = mData.GetMercName();
		}

		public override void getLv()
		{
			if (mData == null)
			{
				return;
			}
			iLv = mData.iLv.ToString();
		}
	}

	[Serializable]
	public class Bundle : BaseBundle
	{
		private TransformerInfo mData;
		public TransformerInfo data { get { return mData; } }

		public void setData(TransformerInfo d)
		{
			mData = d;
			if (mData != null)
			{
				setName();
			}
		}

		public override void setName()
		{
			if (mData == null)
			{
				return;
			}
			sCharName = mData.GetChangeMonName();
		}

		public override void getLv()
		{
			if (mData == null)
			{
				return;
			}
			// Only reached if called directly, since setData in this class never calls getLv.
			iLv = 0.ToString();
		}
	}
	#endregion
}
