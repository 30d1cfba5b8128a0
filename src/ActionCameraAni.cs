using System;
using UnityEngine;

/// <summary>
/// Carrier of a camera animation: which one and how it wraps.
/// </summary>
public class ActionCameraAni
{
	public BossStageCameraAni aniType;
	public WrapMode mode;
}
