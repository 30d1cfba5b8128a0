using UnityEngine;

/// <summary>
/// One effect of a state: spawned iFrame frames into the state's clip at tPos (attached to it when
/// isAttach), with its sound.
/// </summary>
[System.Serializable]
public class StateEffect
{
	public int			iFrame;
	public GameObject	gFx;
	public Transform	tPos;
	public bool			isAttach;
	public AudioClip	ac;
	public float		fVolume = 1f;
}
