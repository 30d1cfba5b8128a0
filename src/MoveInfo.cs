using UnityEngine;

/// <summary>
/// A bomb that flies from gStartPos to gEndPos, for MoveRangeBombCorutn.
/// </summary>
public class MoveInfo
{
	public int			id;
	public float		fRadius;
	public float		fSpeed;
	public GameObject	gStartPos;
	public GameObject	gEndPos;
	public GameObject	gEffect;

	public void Clear()
	{
		id = 0;
		fRadius = 0f;
		fSpeed = 0f;
		gStartPos = null;
		gEndPos = null;
		gEffect = null;
	}
}
