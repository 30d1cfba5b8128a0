/*
 * An NGUI on-screen joystick. A press in the left third of the screen moves the whole control to
 * the touch point and shows it; drags then move the sprController knob within ±40 units per axis,
 * and release recenters the knob and fades the control out. _JoyOffset exposes the knob position
 * scaled to -1..1 per axis. While one finger is down, presses from other fingers are ignored.
 */
using UnityEngine;
using Debug = UnityEngine.Debug;

public class JoysticHandler : BaseBehaviour
{
	const float MAX_OFFSET = 40;
	
	Transform _trfController;

	public Vector2 _JoyOffset
	{
		get
		{
			if (_trfController == null)
			{
				_trfController = ObjectUtils.GetChild(this, "sprController");
				_trfController.localPosition = Vector3.zero;
			}
			// Example: a knob at (20, -40) gives (0.5, -1).
			return (Vector2)_trfController.localPosition * (1.0f / MAX_OFFSET);
		}
	}

	protected override void onCreate()
	{
		base.onCreate();
		
		_trfController = ObjectUtils.GetChild(this, "sprController");
		_trfController.localPosition = Vector3.zero;
		// fallThrough makes NGUI send touches that no other widget handles to this object, which
		// is how OnPress and OnDrag get screen-wide input.
		UICamera.fallThrough = obj;
		_mWidget = ObjectUtils.AddComponent<UIWidget>(this);
		_mWidget.alpha = 0f;

		fPixelAdjustment = UIRoot.GetPixelSizeAdjustment(obj);
		UIRoot root = ObjectUtils.FindInParents<UIRoot>(obj);

		fPixelAdjustment = root.pixelSizeAdjustment;
	}

	public void SetEnabled(bool enabled)
	{
        this.enabled = enabled;
	}

	public void SetStop(bool isStop)
	{
		_isStop = isStop;
		_trfController.localPosition = Vector3.zero;
	}

	UIWidget _mWidget;
	TweenAlpha _mTween;
	int iFingerId;
	bool _bIsTouching;
	bool _bIsTouchOn = true;

	float fPixelAdjustment;

	bool _isStop;

	bool _CheckBounds()
	{
		if (!_bIsTouchOn) return false;		// ┴⌐╣¯ ░íâÑ├│╕« = ░í│¬°£

		// Screen.width / 3 is integer division; for example, a width of 1000 pixels gives 333.
		return UICamera.currentTouch.pos.x < Screen.width / 3;
	}

	public void SwitchTouchState(bool bIsTouchOn)
	{
		_bIsTouchOn = bIsTouchOn;
	}

	void _HandlePress()
	{
		bool bIsValidPos = _CheckBounds();
		if (false == bIsValidPos) return;

		if (_bIsTouching) return;		// Ú¼╩Ü╩šÚú

		_bIsTouching = true;

		iFingerId = UICamera.currentTouchID;
		
		if (iFingerId != UICamera.currentTouchID) return;
		
		if (_mTween != null)
		{
			_mTween.enabled = false;
		}

        _mWidget.alpha = 1f;

		_trfController.localPosition = Vector3.zero;
		Vector3 v3 = UICamera.GetTouch(iFingerId).pos;
		v3.z = 0;
		Vector3 a =  UICamera.currentCamera.ScreenToWorldPoint(v3);

		trf.position = a;
	}

	public void HandleRelease()
	{
		ActionUI.SwitchActionAlpha(this.obj, true);
	}

	void _HandleRelease()
	{
		if (iFingerId != UICamera.currentTouchID) return;

		_bIsTouching = false;
		
		_trfController.localPosition = Vector3.zero;
		
		// Fades alpha from its current value to 0 over one second; the next press disables this
		// tween before showing the control.
		_mTween = TweenAlpha.Begin(obj, 1f, 0f);
	}
	
	void OnPress(bool isPressed)
	{
		// Only presses are blocked while disabled, so a release still clears _bIsTouching and
		// recenters the knob.
		if (!enabled && isPressed) return ; //└┌╝¡═¼Í▀╝ý╩ž▓├└¸║┘Í▀
		
		if (isPressed) 
		{
			_HandlePress();
		}
		else
		{
			_HandleRelease();
		}
	}
	
	void OnDrag(Vector2 delta)
	{
		if (_isStop)
		{
            _trfController.localPosition = Vector3.zero;
			return;
		}

		if (!enabled) return ;//└┌╝¡═¼Í▀╝ý╩ž▓├└¸║┘Í▀

		if (!_bIsTouching) return;

		if (iFingerId != UICamera.currentTouchID)
		{
			return;
		}

		// Scales the screen-pixel drag delta into UI units so the ±40 limit holds at any
		// resolution.
		delta *= fPixelAdjustment;

		var newPosition = _trfController.localPosition;

		newPosition.x += delta.x;
		newPosition.y += delta.y;

		if (newPosition.x > MAX_OFFSET)
		{
			newPosition.x = MAX_OFFSET;
		}

		if (newPosition.y > MAX_OFFSET)
		{
			newPosition.y = MAX_OFFSET;
		}

		if (newPosition.x < -MAX_OFFSET)
		{
			newPosition.x = -MAX_OFFSET;
		}

		if (newPosition.y < -MAX_OFFSET)
		{
			newPosition.y = -MAX_OFFSET;
		}

		newPosition.x = Mathf.Min(newPosition.x, MAX_OFFSET);
		newPosition.y = Mathf.Min(newPosition.y, MAX_OFFSET);

		_trfController.localPosition = newPosition;
		
	}
}
