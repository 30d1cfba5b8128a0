using UnityEngine;

/// <summary>
/// Shows the reward of one claimed mission: its title and the reward slot.
/// </summary>
public class MissionRewardPopup : BaseBehaviour
{
	private UILabel _lbName;
	private ItemSlot _pItemSlot;

	protected override void onCreate()
	{
		base.onCreate();

		_lbName = Utils.GetGameObject(obj, "lbName").GetComponent<UILabel>();
		_pItemSlot = ItemSlot.GetObject(Utils.GetGameObject(obj, "ItemSlot").transform);
	}

	/// <summary>
	/// A reward id of 0 has no item row, so only the mission's icon sprite is shown.
	/// </summary>
	public void show(NetMissionData data)
	{
		SwitchPopup(true);

		string strMissionName;
		StringMgr.PTR.GetMissionNewTitleStr(data.iTableID, out strMissionName);
		_lbName.text = strMissionName;

		if (data.rewardTblId == 0)
			_pItemSlot.SetOnlyIcon(data.srIcon, 1, data.rewardCnt);
		else
			_pItemSlot.SetSlotItem(data.rewardTblId, data.rewardCnt);
	}

	public void SwitchPopup(bool isActive)
	{
		ObjectUtils.SetActive(obj, isActive);
	}
}
