using System;
using UnityEngine;

/// <summary>
/// Callback carrier: the receiver answers with a Transform and whether it was found.
/// </summary>
public class ActionT1B1
{
	public Action<Transform, bool> action;
}
