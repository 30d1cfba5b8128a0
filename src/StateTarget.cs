using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Sits on a model's "State" child and holds the StateInfo of each state the model has.
/// </summary>
public class StateTarget : MonoBehaviour
{
	public List<StateInfo> lsState = new List<StateInfo>();

	public StateInfo GetStateInfo(StateType type)
	{
		for (int i = 0; i < lsState.Count; ++i)
		{
			if (lsState[i] != null && lsState[i].eType == type)
				return lsState[i];
		}
		return null;
	}

	/// <summary>
	/// Length of the state's clip in seconds at its speed; a DAMAGE reaction lasts at least
	/// hitStiffen seconds.
	/// </summary>
	public float GetClipLength(StateType type, float hitStiffen = 0)
	{
		StateInfo si = GetStateInfo(type);
		if (si == null || !si.Ani)
			return 0;

		float len = si.Ani.length / (si.fAnimSpd > 0 ? si.fAnimSpd : 1f);
		if (type == StateType.DAMAGE && hitStiffen > len)
			len = hitStiffen;
		return len;
	}
}
