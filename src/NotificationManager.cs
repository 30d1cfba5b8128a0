/*
 * Abstract Unity component that routes OnApplicationPause into separate paused and resumed
 * handlers for subclasses.
 */
using UnityEngine;

public abstract class NotificationManager : MonoBehaviour {

	protected NotificationManager() {}

	protected abstract void OnApplicationPausedHandler();
	protected abstract void OnApplicationResumedHandler();

	public static NotificationManager Create(GameObject gameInstanceObject) {
		// Only looks up a component that is already attached; it returns null if none exists.
		return gameInstanceObject.GetComponent<NotificationManager>();
	}

	void OnApplicationPause(bool isPause) {
		if (isPause)
			OnApplicationPausedHandler();
		else
			OnApplicationResumedHandler();
	}

}
