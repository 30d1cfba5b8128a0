// Replacement for the NGUI library: the event camera's touch state and the per-object event listener (with the game's click sound).
using System.Collections.Generic;
using UnityEngine;

/// The camera that turns touches into OnPress/OnClick/OnDrag messages. Nothing is read from a
/// screen: the host sets the current touch and sends the messages.
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public Vector2 pos;
	}

	static List<UICamera> list = new List<UICamera>();
	static Dictionary<int, MouseOrTouch> mTouches = new Dictionary<int, MouseOrTouch>();

	/// Receives the events that hit no other object.
	public static GameObject fallThrough;
	public static Camera currentCamera;
	public static MouseOrTouch currentTouch;
	public static int currentTouchID = -100;

	/// The camera of the first enabled event camera.
	public static Camera mainCamera { get { return list.Count > 0 ? list[0].GetComponent<Camera>() : null; } }

	public static MouseOrTouch GetTouch(int id)
	{
		MouseOrTouch touch;
		if (!mTouches.TryGetValue(id, out touch))
		{
			touch = new MouseOrTouch();
			mTouches.Add(id, touch);
		}
		return touch;
	}

	void OnEnable() { list.Add(this); }
	void OnDisable() { list.Remove(this); }
}

/// Calls the delegates set on it when its object gets OnClick, OnPress or OnDrag. onJJClick also
/// gets the sound the listener was made with (Get(go, sound)).
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);
	public delegate void VectorDelegate(GameObject go, Vector2 delta);
	public delegate void SoundDelegate(GameObject go, UIEffectSound sound);

	public VoidDelegate onClick;
	public BoolDelegate onPress;
	public VectorDelegate onDrag;
	public SoundDelegate onJJClick;
	UIEffectSound mSound = UIEffectSound.NONE;

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
		if (onJJClick != null) onJJClick(gameObject, mSound);
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null) onPress(gameObject, isPressed);
	}

	void OnDrag(Vector2 delta)
	{
		if (onDrag != null) onDrag(gameObject, delta);
	}

	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = go.GetComponent<UIEventListener>();
		if (listener == null) listener = go.AddComponent<UIEventListener>();
		return listener;
	}

	public static UIEventListener Get(GameObject go, UIEffectSound sound)
	{
		UIEventListener listener = Get(go);
		listener.mSound = sound;
		return listener;
	}
}
