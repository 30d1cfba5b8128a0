/*
 * Notification manager whose paused and resumed handlers both do nothing.
 */
using UnityEngine;

public class NotificationManagerForDummy : NotificationManager {

	public NotificationManagerForDummy() : base() {}
	
	protected override void OnApplicationPausedHandler() {}
	
	protected override void OnApplicationResumedHandler() {}

}
