using System;
using UnityEngine;

/// <summary>
/// Callback carrier: the asker sends its target and the receiver answers whether stun or silence holds it.
/// </summary>
public struct ActionMecCheck
{
	public Transform target;
	public Action<bool> action;
}
