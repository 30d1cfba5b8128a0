using System;

/// <summary>
/// Callback carrier: the receiver answers with one bool.
/// </summary>
public class ActionB1
{
	public Action<bool> action;
}
