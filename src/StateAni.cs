using UnityEngine;

/// <summary>
/// A variant clip of a state, played when the 1-100 roll falls inside (fStartPersent, fEndPersent).
/// </summary>
[System.Serializable]
public class StateAni
{
	public AnimationClip	Ani;
	public float			fStartPersent;
	public float			fEndPersent;
}
