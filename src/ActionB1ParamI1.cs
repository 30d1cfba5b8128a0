using System;

/// <summary>
/// Callback carrier: the asker sends an int and the receiver answers with one bool.
/// </summary>
public class ActionB1ParamI1
{
	public int i;
	public Action<bool> action;
}
