using UnityEngine;

/// <summary>
/// A running damage or heal over time: fPersent of max HP in total over fTime, one tick every
/// fRepeatTime, the first after fFrame seconds.
/// </summary>
public class DotInfo
{
	public float		fTime;
	public float		fRepeatTime;
	public float		fPersent;
	public float		fFrame;
	public DotType		type;
	public GameObject	gEffect;

	public void Clear()
	{
		fTime = 0f;
		fRepeatTime = 0f;
		fPersent = 0f;
		fFrame = 0f;
		type = (DotType)0;
		gEffect = null;
	}
}
