using UnityEngine;

/// <summary>
/// Moves a thrown shot in an arc from the thrower (player) to its target, or ten units ahead, and
/// returns it to the effect pool where it lands.
/// </summary>
public class ParabolaShotCollider : CComponent
{
	public GameObject	player;
	public float		fHeight = 3f;
	public float		fTime = 1f;

	private Vector3	_vStart;
	private Vector3	_vEnd;
	private float	_fElapsed;
	private bool	_bFly;

	public void Init()
	{
		_vStart = tfMine.position;
		_vEnd = _vStart + tfMine.forward * 10f;

		if (player != null)
		{
			Actor actor = player.GetComponent<Actor>();
			if (actor != null && actor._tTarget != null)
				_vEnd = actor._tTarget.position;
		}
		_vEnd.y = 0f;
		_fElapsed = 0f;
		_bFly = true;
	}

	protected override void _Update()
	{
		if (!_bFly) return;

		_fElapsed += Time.deltaTime;
		float t = Mathf.Clamp01(_fElapsed / fTime);
		Vector3 pos = Vector3.Lerp(_vStart, _vEnd, t);
		pos.y += fHeight * 4f * t * (1f - t);
		tfMine.position = pos;

		if (t >= 1f)
		{
			_bFly = false;
			EffectPool.Inst.Return(goMine);
		}
	}
}
