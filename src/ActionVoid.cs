using System;

/// <summary>
/// Callback carrier: the receiver calls back when it is done.
/// </summary>
public class ActionVoid
{
	public Action action;
}
