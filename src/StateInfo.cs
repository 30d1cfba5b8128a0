using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// What an actor shows in one state: its clip (and variants), the clip that moves the body, the
/// sound and the timed effects.
/// </summary>
[System.Serializable]
public class StateInfo
{
	public StateType			eType;
	public AnimationClip		Ani;
	public AnimationClip		AniMove;
	public List<StateAni>		lsAni = new List<StateAni>();
	public float				fAnimSpd = 1f;
	public AudioClip			acSound;
	public float				fSoundVolume = 1f;
	public List<StateEffect>	lsFx = new List<StateEffect>();
}
