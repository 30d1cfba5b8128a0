using System;

/// <summary>
/// Callback carrier: the receiver answers with its evade setting.
/// </summary>
public struct ActionEvade
{
	public Action<EvadeSetting> action;
}
