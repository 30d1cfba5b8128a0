using System;

/// <summary>
/// Callback carrier: the receiver answers with its current state.
/// </summary>
public struct ActionNowState
{
	public Action<StateType> actionState;
}
