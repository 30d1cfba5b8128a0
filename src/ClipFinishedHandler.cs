/*
 * Adds an animation event at the end of a clip that calls a method named onAnimationFinished, and
 * passes that call on to a listener registered through setCallback. AddFinishedEvent builds the
 * event with CreateEvent. When the clip plays on an object that carries this component, the event
 * lands in the string overload, which forwards it to the listener.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class ClipFinishedHandler : BaseBehaviour {

	public interface OnFinished
	{
		 void onAnimationFinished();
	}

	private OnFinished mFinishedCallback = null;

	override protected  void onCreate() 
	{
		base.onCreate ();
		base.enabled = false;
	}
	
	public void setCallback(OnFinished finished)
	{
		mFinishedCallback = finished;
	}
	/// <summary>
	/// Target of the event built by CreateEvent, matched by its method name. The string parameter
	/// receives the clip name and is ignored. With no callback set, the event is dropped.
	/// </summary>
	public void onAnimationFinished(string parameter)
	{
		if(mFinishedCallback != null)
			mFinishedCallback.onAnimationFinished();                    
	}


	/// <summary>
	/// The parameter goes to the event field matching T. Any other T leaves every parameter field
	/// unset, and the event still fires at the given time.
	/// </summary>
	private static AnimationEvent CreateEvent<T>(object parameter, float time)
	{
		AnimationEvent evt = new AnimationEvent();
		
		evt.functionName = "onAnimationFinished";
		evt.time = time;
		
		if(typeof(string).Equals(typeof(T)))
        {
            evt.stringParameter = (string)parameter;
        }
		else if(typeof(int).Equals(typeof(T)))
        {
            evt.intParameter = (int)parameter;
        }
        else if (typeof(float).Equals(typeof(T)))
        {
            evt.floatParameter = (float)parameter;
        }
			
		return evt;
		
	}
	
	
	/// <summary>
	/// Places the event at clip.length, the clip's last moment. Each call adds another event, so
	/// two calls for one clip fire the callback twice.
	/// </summary>
	public static void AddFinishedEvent(AnimationClip clip)
	{
        AnimationEvent evt = CreateEvent<string>(clip.name, clip.length);
        clip.AddEvent(evt);        
	}
}
