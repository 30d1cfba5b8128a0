using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Effects shown on the body while the actor is in a state: entering a state shows its entry and
/// hides the others.
/// </summary>
public class BodyEffect : MonoBehaviour
{
	[System.Serializable]
	public class Entry
	{
		public StateType	eType;
		public GameObject	gFx;
	}

	public List<Entry> lsEffect = new List<Entry>();

	public void EffectSetting(StateType type)
	{
		for (int i = 0; i < lsEffect.Count; ++i)
		{
			Entry e = lsEffect[i];
			if (e == null || e.gFx == null)
				continue;
			e.gFx.SetActive(e.eType == type);
		}
	}
}
