using System;

/// <summary>
/// Callback carrier: the receiver answers with one float.
/// </summary>
public class ActionF1
{
	public Action<float> action;
}
