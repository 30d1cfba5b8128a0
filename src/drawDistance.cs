/*
 * Holds inspector settings for a sphere and a cube: flags, colors, cube size, sphere radius.
 */
using UnityEngine;

public class drawDistance : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public bool bSphere = false;

	public Color pSphereColor;

	public bool bCube = false;

	public Vector3 fCubeSize;

	public Color pCubeColor;

	public float fSphereRadius = 1f;
}
