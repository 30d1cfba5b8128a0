using System;
using UnityEngine;

/// <summary>
/// Callback carrier: the receiver answers with a Transform and a distance.
/// </summary>
public class ActionT1F1
{
	public Action<Transform, float> action;
}
