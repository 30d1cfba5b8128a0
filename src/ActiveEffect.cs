using UnityEngine;

/// <summary>
/// A pillar obstacle placed on a stage step (nStap).
/// </summary>
public class ActiveEffect
{
	public int			nStap;
	public GameObject	gActive;
}
