using System;

/// <summary>
/// Callback carrier: the receiver answers with the length of the animation it plays.
/// </summary>
public class ActionAniTime
{
	public Action<float> actionAniTime;
}
