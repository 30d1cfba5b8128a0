using System;

/// <summary>
/// Callback carrier: the asker sends a state and the receiver answers whether it holds.
/// </summary>
public class ActionState1B1
{
	public StateType state;
	public Action<bool> action;
}
