using System;

/// <summary>
/// Callback carrier: the asker sends a bool and the receiver answers with one bool.
/// </summary>
public class ActionB1ParamB1
{
	public bool b;
	public Action<bool> action;
}
