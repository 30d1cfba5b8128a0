using UnityEngine;

/// <summary>
/// A blast: its sphere grows at _fSizeSpeed a second up to _fMaxRadius, then it goes back to the
/// effect pool after _fLife seconds. While locked it stays as it is.
/// </summary>
public class BompCollider : AtkCollider
{
	public float	_fMaxRadius = 5f;
	public float	_fSizeSpeed = 30f;
	public float	_fLife = 1f;
	public bool		bBomp;

	private SphereCollider	_sphere;
	private float			_fElapsed;
	private bool			_bLock;

	public void InitBomp(float maxRadius)
	{
		if (maxRadius > 0f) _fMaxRadius = maxRadius;
		_Reset();
	}

	public void updateLock(bool b)
	{
		_bLock = b;
	}

	void OnEnable()
	{
		_Reset();
	}

	void _Reset()
	{
		_fElapsed = 0f;
		if (_sphere == null) _sphere = GetComponent<SphereCollider>();
		if (_sphere == null) _sphere = gameObject.AddComponent<SphereCollider>();
		_sphere.isTrigger = true;
		_sphere.radius = 0.1f;
	}

	void Update()
	{
		if (_bLock || _sphere == null) return;

		if (_sphere.radius < _fMaxRadius)
			_sphere.radius = Mathf.Min(_fMaxRadius, _sphere.radius + _fSizeSpeed * Time.deltaTime);

		_fElapsed += Time.deltaTime;
		if (_fElapsed >= _fLife)
		{
			_Reset();
			EffectPool.Inst.Return(goMine);
		}
	}
}
