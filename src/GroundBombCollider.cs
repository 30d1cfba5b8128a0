using UnityEngine;

/// <summary>
/// A ground attack: the move effect runs forward at _fSpeed for _fMaxRadius, carrying the hit
/// object with it; where it stops the bomb effect goes off and both go back to the effect pool.
/// </summary>
public class GroundBombCollider : GmCollider
{
	public float _fMaxRadius = 10f;
	public float _fSpeed = 10f;

	private Vector3		_vStart;
	private GameObject	_gBomb;
	private GameObject	_gHit;
	private bool		_bMove;

	public void Setting(GameObject pos, GameObject bombEffect, GameObject hitEffect)
	{
		_gBomb = bombEffect;
		_gHit = hitEffect;
		_vStart = tfMine.position;
		_bMove = true;
	}

	void Update()
	{
		if (!_bMove) return;

		float speed = _fSpeed > 0f ? _fSpeed : 10f;
		tfMine.position += tfMine.forward * speed * Time.deltaTime;
		if (_gHit != null && _gHit.activeSelf)
			_gHit.transform.position = tfMine.position;

		if (Vector3.Distance(_vStart, tfMine.position) < _fMaxRadius)
			return;

		_bMove = false;
		if (_gBomb != null)
		{
			GameObject g = EffectPool.Inst.Get(_gBomb);
			if (g) g.transform.position = tfMine.position;
		}
		if (_gHit != null)
			EffectPool.Inst.Return(_gHit);
		_gHit = null;
		EffectPool.Inst.Return(goMine);
	}
}
