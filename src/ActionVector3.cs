using System;
using UnityEngine;

/// <summary>
/// Callback carrier: the asker sends its evade setting and the receiver answers with a position.
/// </summary>
public struct ActionVector3
{
	public EvadeSetting info;
	public Action<Vector3> action;
}
