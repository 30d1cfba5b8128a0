/*
 * On Android only, gets the current Unity activity and passes it to a static call method of a Java
 * plugin class; on other platforms Start does nothing.
 */
using UnityEngine;

public class EpicGCM : MonoBehaviour
{
	void Start ()
	{
		if (Application.platform != RuntimePlatform.Android)
			return;

		using (AndroidJavaClass playerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{
			using (AndroidJavaObject pluginClass = new AndroidJavaObject("com.epicgcm.EpicGCM"))
			{
				pluginClass.CallStatic("call", playerClass.GetStatic<AndroidJavaObject>("currentActivity"));
			}
		}
	}
}
