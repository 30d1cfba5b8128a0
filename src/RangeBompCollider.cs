using UnityEngine;

/// <summary>
/// A blast that flies from a start point to an end point at _fSpeed with a sphere of _fMaxRadius,
/// and goes back to the effect pool on arrival. With no end point it flies forward.
/// </summary>
public class RangeBompCollider : AtkCollider
{
	public float _fMaxRadius = 3f;
	public float _fSpeed = 20f;

	private Vector3	_vEnd;
	private bool	_bMove;

	public void Init(Actor owner, Vector3 start, Vector3 end)
	{
		base.Init(owner, null);

		SphereCollider sphere = GetComponent<SphereCollider>();
		if (sphere == null) sphere = gameObject.AddComponent<SphereCollider>();
		sphere.isTrigger = true;
		sphere.radius = _fMaxRadius;

		tfMine.position = start;
		if (end == Vector3.zero)
			end = start + tfMine.forward * 10f;
		_vEnd = end;
		_bMove = true;
	}

	void Update()
	{
		if (!_bMove) return;

		float speed = _fSpeed > 0f ? _fSpeed : 20f;
		tfMine.position = Vector3.MoveTowards(tfMine.position, _vEnd, speed * Time.deltaTime);
		if ((tfMine.position - _vEnd).sqrMagnitude < 0.0001f)
		{
			_bMove = false;
			EffectPool.Inst.Return(goMine);
		}
	}
}
