using UnityEngine;

/// <summary>
/// Account tab of the option popup: the nickname and the coupon entry.
/// </summary>
public class AccountSetting : BaseBehaviour
{
	public CouponPanel _Coupon;
	private UILabel _lbNickName;

	protected override void onCreate()
	{
		base.onCreate();

		_lbNickName = Utils.GetGameObject(obj, "lbNickName").GetComponent<UILabel>();
		UIEventListener.Get(Utils.GetGameObject(obj, "btnInputCode")).onClick = onClickEvent;
	}

	public void Show()
	{
		ObjectUtils.SetActive(obj, true);
		_lbNickName.text = InfoMgr.PTR.strNickName;
	}

	void onClickEvent(GameObject btn)
	{
		SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
		_Coupon.show();
	}
}
