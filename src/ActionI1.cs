using System;

/// <summary>
/// Callback carrier: the receiver answers with one int.
/// </summary>
public class ActionI1
{
	public Action<int> action;
}
