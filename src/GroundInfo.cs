using UnityEngine;

/// <summary>
/// A ground attack for CorGroundBomb: after fTime the move effect runs from gPos, and the bomb and
/// hit effects go off where it ends.
/// </summary>
public class GroundInfo
{
	public float		fTime;
	public int			nId;
	public float		fRadius;
	public float		fSpeed;
	public GameObject	gPos;
	public GameObject	gMoveEffect;
	public GameObject	gBombEffect;
	public GameObject	gHitEffect;

	public void Clear()
	{
		fTime = 0f;
		nId = 0;
		fRadius = 0f;
		fSpeed = 0f;
		gPos = null;
		gMoveEffect = null;
		gBombEffect = null;
		gHitEffect = null;
	}
}
