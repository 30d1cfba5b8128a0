/*
 * Shows the up-to-three items of one theme treasure reward and, when allowed, claims it from the
 * server. show stores the theme, reward kind, claim flag and callback, then fills the slots. It
 * shows either OK or Receive according to the flag. Receive starts a request with the loading
 * indicator shown. The reply's treasure states are copied into the cached theme info. On success a
 * completion message is shown whose button runs the stored callback, and then the popup hides.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class StageRewardPopup : BaseUI 
{
	public enum eREWARD_TYPE
	{
		NONE = 0,
		STAGE_REWARD_1, 				// 스테이지 진행도 4스테이지 보상
		STAGE_REWARD_2, 				// 스테이지 진행도 8스테이지 보상
		STAR_REWARD_1, 					// 공략 보상 10개 달성 보상
		STAR_REWARD_2, 					// 공략 보상 20개 달성 보상
		STAR_REWARD_3, 					// 공략 보상 30개 달성 보상
	};

	[SerializeField]
	private int m_iThemeId;

	[SerializeField]
	private eREWARD_TYPE m_eRewardType;

	private UILabel m_lbCategory;
	/// <summary>
	/// RewardGrid needs exactly three children: a fourth would index past this array, and a missing
	/// one leaves a null entry that SetRewardSlot calls into.
	/// </summary>
	private ItemSlot[] m_arrItemSlots = new ItemSlot[3];
	private bool m_isReceive;

	private GameObject m_goBtnOk;
	private GameObject m_goBtnReceive;

	/// <summary>
	/// Passed on success as the button callback of the completion message, not called directly.
	/// </summary>
	public Action m_cb;

	protected override void onCreate()
	{
		base.onCreate();

		m_lbCategory = Utils.GetGameObject(obj, "Category/lbTxt").GetComponent<UILabel>();

		Transform grid = Utils.GetGameObject(obj, "RewardGrid").transform;
		int i = 0;
		foreach (Transform child in grid)
		{
			ItemSlot itemSlot = ItemSlot.GetObject(child, 0.7f);
			itemSlot.SetDepth(10);
			m_arrItemSlots[i] = itemSlot;
			++i;
		}

		m_goBtnOk = Utils.GetGameObject(obj, "Buttons/btnOk");
		UIEventListener.Get(m_goBtnOk).onJJClick = onJJSoundClick;

		m_goBtnReceive = Utils.GetGameObject(obj, "Buttons/btnReceive");
		UIEventListener.Get(m_goBtnReceive).onJJClick = onJJSoundClick;

		GameObject spFade = Utils.GetGameObject(obj, "Base/spFade");
		UIEventListener.Get(spFade).onJJClick = onJJSoundClick;
	}

	public void show(int iThemeId, eREWARD_TYPE eRewardType, bool isReceive, Action cb)
	{
		base.show();
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");

		m_iThemeId = iThemeId;
		m_eRewardType = eRewardType;
		m_isReceive = isReceive;
		m_cb = cb;

		SetRewardSlot();

		// With isReceive true only the Receive button shows; otherwise only OK.
		ObjectUtils.SetActive(m_goBtnOk, !isReceive);
		ObjectUtils.SetActive(m_goBtnReceive, isReceive);
	}

	public override void hide()
	{
		base.hide();
		SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
	}

	void SetRewardSlot()
	{
		// Slots start as BAN, then are overwritten below from the package list where it has rows.
		m_arrItemSlots[0].SetOnlyIcon(ItemSlot.eSlotType.BAN, 0.5f);
		m_arrItemSlots[1].SetOnlyIcon(ItemSlot.eSlotType.BAN, 0.5f);
		m_arrItemSlots[2].SetOnlyIcon(ItemSlot.eSlotType.BAN, 0.5f);

		// One treasure row per theme holds the package group id for each of the five reward kinds.
		StageTreasureRewardTbl olStar = StageTreasureRewardTblMgr.PTR.Find(m_iThemeId);
		List<PackageItemTbl> olPackageItem = new List<PackageItemTbl>();

		switch(m_eRewardType)
		{
			case eREWARD_TYPE.STAGE_REWARD_1:
			m_lbCategory.text = Localize.Get("txt_stage_progress_reward");
				olPackageItem = GetPackageItemTbl(olStar.iStage4Item);
				break;

			case eREWARD_TYPE.STAGE_REWARD_2:
            m_lbCategory.text = Localize.Get("txt_stage_progress_reward");
				olPackageItem = GetPackageItemTbl(olStar.iStage8Item);
				break;

			case eREWARD_TYPE.STAR_REWARD_1:
            m_lbCategory.text = Localize.Get("txt_star_obtain_reward");
				olPackageItem = GetPackageItemTbl(olStar.iStar10Item);
				break;

			case eREWARD_TYPE.STAR_REWARD_2:
            m_lbCategory.text = Localize.Get("txt_star_obtain_reward");
				olPackageItem = GetPackageItemTbl(olStar.iStar20Item);
				break;

			case eREWARD_TYPE.STAR_REWARD_3:
            m_lbCategory.text = Localize.Get("txt_star_obtain_reward");
				olPackageItem = GetPackageItemTbl(olStar.iStar30Item);
				break;

			default:
				break;
		}

		// Slots without a row stay BAN. Only the first three are shown, in table
		// enumeration order. With NONE the list stays empty.
		for (int i = 0; i < olPackageItem.Count && i < m_arrItemSlots.Length; ++i)
		{
			m_arrItemSlots[i].SetSlotItem(olPackageItem[i].iItem_Id, olPackageItem[i].iItem_Amount, 0, 0);
		}
	}

	List<PackageItemTbl> GetPackageItemTbl(int iGroupId)
	{
		List<PackageItemTbl> OuList = new List<PackageItemTbl>();
		// Copies every package row, then keeps those in the requested group in the table's
		// enumeration order; an unknown group gives an empty list.
		OuList.AddRange(PackageItemTblMgr.PTR.LISTS.Values);

		List<PackageItemTbl> olPackageList = new List<PackageItemTbl>();

		for (int i = 0; i < OuList.Count; ++i)
		{
			if (OuList[i].iGroup_Id != iGroupId)
			{
				continue;
			}

			olPackageList.Add(OuList[i]);
		}

		return olPackageList;
	}

	public override void onJJSoundClick(GameObject go, UIEffectSound UISound)
	{
		base.onJJSoundClick(go, UISound);
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

		switch (go.name)
		{
			case "btnOk":
				hide();
				break;

			case "btnReceive":
				RequestStageUseTreasure();
				break;
		}

	}

	void RequestStageUseTreasure()
	{
		LobbyUIController.Inst.mLoading.show();
		// The reward kind is sent as its integer value, e.g. STAR_REWARD_1 goes as 3.
		NetworkMain.Instance.Stage_RequestStageUseTreasure(m_iThemeId, (int)m_eRewardType, CbRequestStageUseTreasure);
	}

	void CbRequestStageUseTreasure(int result, Nettention.Proud.ByteArray packet)
	{
		Networks.Log("_CbTreasureResult result : " + result);
		LobbyUIController.Inst.mLoading.hide();

		if (result != 0)
		{
			// A nonzero result is cast to eSE_TYPE and its enum name used as the localization key;
			// the popup stays open.
			string strErrMsg = Localize.Get(((eSE_TYPE)result).ToString());
			LobbyUIController.Inst.showMsgWithBtn(strErrMsg, null);
			return;
		}

		Nettention.Proud.Message message = new Nettention.Proud.Message(packet);

		ThemeInfo info;

		Epic.Marshaler.Read(message, out info);

		ThemeInfo themeInfo = InfoMgr.PTR.GetThemeInfo(m_iThemeId);

		// All five treasure states from the reply overwrite the cached theme's, not only the one
		// claimed.
		themeInfo.eStageTreasure1 = info.eStageTreasure1;
		themeInfo.eStageTreasure2 = info.eStageTreasure2;
		themeInfo.eStarTreasure1 = info.eStarTreasure1;
		themeInfo.eStarTreasure2 = info.eStarTreasure2;
		themeInfo.eStarTreasure3 = info.eStarTreasure3;

		string strMsg = Localize.Get("msg_receive_complete");
		LobbyUIController.Inst.showMsgWithBtn(strMsg, m_cb);

		hide();
	}
}
