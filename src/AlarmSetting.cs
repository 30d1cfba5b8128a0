using UnityEngine;

/// <summary>
/// Alarm tab of the option popup: the push alarm switch, saved to OptionMgr on each click.
/// </summary>
public class AlarmSetting : BaseBehaviour
{
	private UIToggle _tgPushAlarm;

	protected override void onCreate()
	{
		base.onCreate();

		_tgPushAlarm = Utils.GetGameObject(obj, "PushAlarm").GetComponent<UIToggle>();
		UIEventListener.Get(_tgPushAlarm.gameObject).onClick = onClickEvent;
	}

	public void Show()
	{
		ObjectUtils.SetActive(obj, true);
		_tgPushAlarm.value = OptionMgr.PTR._bActivePushAlarm;
	}

	void onClickEvent(GameObject btn)
	{
		OptionMgr.PTR._bActivePushAlarm = _tgPushAlarm.value;
		OptionMgr.PTR.Save();
	}
}
