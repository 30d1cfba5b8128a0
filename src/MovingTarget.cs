/*
 * Pushes its navmesh agent forward at _fSpeed units per second each frame, then snaps its position
 * to the stage step in LateUpdate.
 */
using UnityEngine;

public class MovingTarget : CCoroutine
{
	public float			_fSpeed		= 3.0f;
	private CNavMeshAgent	_pNma		= new CNavMeshAgent();

	protected override void _Start()
	{
		_pNma.InitNma(goMine, 1.0f, 0.5f);
	}

	private void Update()
	{
		if (_pNma != null)
			_pNma.Move(tfMine.forward * _fSpeed * Time.deltaTime);
	}

	private void LateUpdate()
	{
		StageMgr.PTR.SnapPosStep(tfMine);
	}
}
