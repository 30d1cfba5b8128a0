/*
 * The toggles are looked up by child name once, in onCreate. Show copies the saved OptionMgr
 * values into them, and a click on any toggle writes all three values back and saves them.
 */
using UnityEngine;

/// <summary>
/// Game tab of the option popup: sound, vibration and skill direction, saved to OptionMgr on each
/// click.
/// </summary>
public class GameSetting : BaseBehaviour
{
	private UIToggle _tgSound;
	private UIToggle _tgVibration;
	private UIToggle _tgSkillDirection;

	protected override void onCreate()
	{
		base.onCreate();

		_tgSound = Utils.GetGameObject(obj, "Sound").GetComponent<UIToggle>();
		_tgVibration = Utils.GetGameObject(obj, "Vibration").GetComponent<UIToggle>();
		_tgSkillDirection = Utils.GetGameObject(obj, "SkillDirection").GetComponent<UIToggle>();
		UIEventListener.Get(_tgSound.gameObject).onClick = onClickEvent;
		UIEventListener.Get(_tgVibration.gameObject).onClick = onClickEvent;
		UIEventListener.Get(_tgSkillDirection.gameObject).onClick = onClickEvent;
	}

	public void Show()
	{
		ObjectUtils.SetActive(obj, true);
		// onCreate must run before Show, because the toggle fields are only set there.
		_tgSound.value = OptionMgr.PTR._bActiveSound;
		_tgVibration.value = OptionMgr.PTR._bActiveVibration;
		_tgSkillDirection.value = OptionMgr.PTR._bActiveSkillDirection;
	}

	/// <summary>
	/// The clicked button is not checked, so one handler serves all three toggles.
	/// </summary>
	void onClickEvent(GameObject btn)
	{
		OptionMgr.PTR._bActiveSound = _tgSound.value;
		OptionMgr.PTR._bActiveVibration = _tgVibration.value;
		OptionMgr.PTR._bActiveSkillDirection = _tgSkillDirection.value;
		OptionMgr.PTR.Save();
	}
}
