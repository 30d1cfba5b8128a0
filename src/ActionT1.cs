using System;
using UnityEngine;

/// <summary>
/// Callback carrier: the receiver answers with one Transform.
/// </summary>
public class ActionT1
{
	public Action<Transform> action;
}
