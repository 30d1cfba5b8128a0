/*
 * Turns touches on a UI object into messages sent by name to a listener object, with tap and
 * long-press handling. SetClick names the listener and its method, and each notification passes
 * this object so the receiver can tell which element was touched. A long press repeats the message
 * every frame after 0.1 seconds until the press moves or ends. It also turns on a shared
 * input-blocker object kept across scene loads.
 */
using UnityEngine;
using System.Collections;

public class TouchEventHandler : MonoBehaviour
{
	private static TouchEventHandler _Instance = null;

	public GameObject goListener;
	public string functionPressed;

	GameObject ApplicationPauseHandler;
	string PauseHandleFunc;


	void Awake()
	{
		// Only one handler is kept in the static slot: a newly awakened one destroys the previous
		// one's component and takes its place.
		if (_Instance != null)
		{
			Destroy(_Instance);
		}

		_Instance = this;
		_CreateApplicationHandler();
	}

	void OnDestory()
	{
		if (_Instance == this)
		{
			_Instance = null;
		}
	}

	void OnClick()
	{
		_SendNotifyEvent();
	}

	bool _isDontTouch = false;
	bool _isCheckpoint = false;

	public void OnLongPressStart()
	{		
		// Long presses act only on the handler in the static slot, and not during a tutorial.
		if (_Instance == this)
		{
			if (TutorialMgr.PTR.IsTutorialPlaying ()) {
				return;
			}

			_isDontTouch = false;
			_isCheckpoint = false;
			StartCoroutine (PressAction());
		}		
	}
	
	public void OnLongPressMove(Vector2 moveDelta)
	{
		_isDontTouch = true;
	}

	public void OnLongPressEnd()
	{
		if (_Instance == this)
		{
			_isDontTouch = true;
		}		
	}

	IEnumerator PressAction()
	{
		// If the press moves or ends within 0.1 seconds, no repeat starts. A single notification
		// is sent instead, unless a repeat already ran.
		yield return new WaitForSeconds(0.1f);
		if (_isDontTouch == false) {
			while (true) {
				// Each frame's notification also activates the blocker. After the press stops, one
				// more notification is sent without it.
				_SendNotifyEvent (true);
				_isCheckpoint = true;
				yield return 0;

				if (_isDontTouch) {
					break;
				}
			}

			_SendNotifyEvent (false);
		} else if (_isCheckpoint == false) {
			_SendNotifyEvent ();
		}
	}

	void _CreateApplicationHandler()
	{
		GameObject go = UITouchblocker.GetInstance();
        ApplicationPauseHandler = go;
        PauseHandleFunc = "onClickEvent";
        // The blocker survives scene loads and starts hidden until Show or a long press activates
        // it.
        GameObject.DontDestroyOnLoad(go);
		go.SetActive(false);
	}

    void _ApplicationPauseHandler()
    {
		Hide();
        if (ApplicationPauseHandler != null)
        {
			ApplicationPauseHandler.SendMessage(PauseHandleFunc, gameObject, SendMessageOptions.DontRequireReceiver);			
        }        
    }

	public void SetClick(GameObject go, string func, bool useSelf = false)
	{
		goListener = go;
		functionPressed = func;

		if (useSelf)
        {
            // With useSelf, the listener object itself is the one toggled by Show and Hide and
            // sent the pause message.
            ApplicationPauseHandler = go;
            PauseHandleFunc = func;            
        }
        else
        {
            // With useSelf false, the pause handler is the input blocker object.
            ApplicationPauseHandler = UITouchblocker.GetInstance();
            PauseHandleFunc = "onClickEvent";
        }
	}

	void _SendNotifyEvent(bool showBlockInput = false)
	{
		if (goListener == null)
            return; 

		if (showBlockInput && ApplicationPauseHandler != null)
        {
			ApplicationPauseHandler.SetActive(true); 
        }
		goListener.SendMessage(functionPressed, gameObject, SendMessageOptions.DontRequireReceiver);
    }

	public void Show()
	{
		if (_Instance != null)
		{
			if (ApplicationPauseHandler != null)
	        {
				// Activation is skipped during the first ten frames after start.
				if (Time.frameCount > 10)
				{
					ApplicationPauseHandler.SetActive(true); 
				}				
	        }
		}
	}

	public void Hide()
	{
        if (_Instance != null)
        {
            if (ApplicationPauseHandler != null)
            {
                ApplicationPauseHandler.SetActive(false);
            }
        }
	}
	
}
