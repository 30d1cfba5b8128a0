using System;

/// <summary>
/// Callback carrier: the asker sends two ints and the receiver answers with one bool.
/// </summary>
public class ActionB1ParamI2
{
	public int i1;
	public int i2;
	public Action<bool> action;
}
