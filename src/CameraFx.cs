/*
 * Lazily adds _CameraShake to the main camera, then starts a shake with fixed parameters.
 */
using UnityEngine;

public class CameraFx
{
	public static _CameraShake _mbShake;

	public static void Shake()
	{
		if (!_mbShake)
		{
			_mbShake	= Camera.main.gameObject.AddComponent<_CameraShake>();
		}
		
		_CameraShake.Shake(2, Vector3.zero, new Vector3(0.4f, 0.4f, 0.4f), 0.1f, 50.0f, 0.2f, 0.0f, false);
	}
}
