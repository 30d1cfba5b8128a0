using System;

/// <summary>
/// Callback carrier: the receiver answers with one value of T.
/// </summary>
public class ActionGenerals<T>
{
	public Action<T> action;
}
