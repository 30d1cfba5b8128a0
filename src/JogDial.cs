/*
 * Each frame, turns the joystick offset into a ground-plane direction relative to the main
 * camera's yaw and sends it, normalized, to the active hero as SmJogDial.
 */
using UnityEngine;

public class JogDial : CComponent
{
	protected Quaternion _qCameraEuler;
	protected Vector3 _v3ScreenForward;
	protected Vector3 _v3ScreenRight;
	protected JoysticHandler _mbJoystick;

	[SerializeField]
	protected Vector3 _v3 = Vector3.zero;

	protected override void _Start()
	{
		// Camera yaw is read only once here, so later camera rotation does not change the mapping;
		// at yaw 90, pushing the stick right maps to world -Z.
		_qCameraEuler = Quaternion.Euler(0.0f, Camera.main.transform.eulerAngles.y, 0.0f);
		_v3ScreenForward = _qCameraEuler * Vector3.forward;
		_v3ScreenRight = _qCameraEuler * Vector3.right;
	}

	public void SetJoyStick(JoysticHandler handler)
	{
		_mbJoystick = handler;
	}
	
	private void Update()
	{
		Hero hero = TeamMgr.PTR.GetActiveHero();
		if (hero == null || !hero.gameObject.activeSelf)
		{
			return;
		}

		_JogDial();

		if (PlayMode.eGameMode == GameMode.STAGE && StageMgr.PTR.gBossCamera.activeSelf)
		{
            _v3 = Vector3.zero;
		}

		hero.SendMessage("SmJogDial", _v3.normalized);
	}
	
	protected void _JogDial()
	{
		if (!_mbJoystick) {
			return;
		}
		
		_v3 = _mbJoystick._JoyOffset.x * _v3ScreenRight + _mbJoystick._JoyOffset.y * _v3ScreenForward;
	}
}
