using UnityEngine;

/// <summary>
/// A barrier placed on a stage step (nStap); it goes when a monster named in sBarrierDelObj dies.
/// </summary>
public class BarrierEffect
{
	public int			nStap;
	public GameObject	gBarrier;
	public string		sBarrierDelObj = string.Empty;
}
