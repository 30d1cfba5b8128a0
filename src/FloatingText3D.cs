/*
 * Drifts the object along an accelerating path: a target point moves by PositionDirection per
 * second, PositionDirection grows by PositionMult, and the transform eases halfway toward the
 * point each frame.
 */
using UnityEngine;

public class FloatingText3D : MonoBehaviour
{
	private void Start()
	{
		this.positionTemp = base.transform.position;
	}

	private void Update()
	{
		this.positionTemp += this.PositionDirection * Time.deltaTime;
		this.PositionDirection += this.PositionMult * Time.deltaTime;
		base.transform.position = Vector3.Lerp(base.transform.position, this.positionTemp, 0.5f);
	}

	public Vector3 PositionMult;

	public Vector3 PositionDirection;

	private Vector3 positionTemp;
}
