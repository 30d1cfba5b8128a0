using System;
using UnityEngine;

/// <summary>
/// Callback carrier: the asker sends its own Transform and the receiver answers with the target's.
/// </summary>
public class ActionT2
{
	public Transform owner;
	public Action<Transform> action;
}
