/*
 * Moves a projectile straight along its forward axis each frame. It is destroyed when its lifetime
 * runs out, when SmBecameInvisible is called, or when it hits a body of the opposing side. Init
 * copies the hit effect, sound and volume into the fields inherited from ProjectileCollider.
 */
using UnityEngine;

public class Arrow : ProjectileCollider
{
	/// <summary>
	/// How many enemy bodies a player or pet arrow passes through: with 0 the first hit destroys
	/// it, with 2 the third hit does.
	/// </summary>
	public				int				_iPassCnt	= 0;
	public				float			_fSpeed		= 5.0f;
	/// <summary>
	/// Seconds of flight before _Life destroys the arrow; at 60 frames per second the default 1.0
	/// lasts about 60 frames.
	/// </summary>
	public				float			_fLife		= 1.0f;

	protected			float			_fElapsed	= 0.0f;
	
	public				GameObject		_Fx;
	public				AudioClip		_Ac;

	
	public void Init(GameObject fx, AudioClip clip, float volume = 1)
	{
		_Fx					= fx;
		_Ac					= clip;

		NormalHitEffect		= _Fx;
		NormalHitSound		= _Ac;
		NormalHitVolume		= volume;
	}

	// 화살이 시야 밖으로 벗어나면 파괴되도록..
	private void Start()
	{
		// GetComponentInChildren also checks this object itself, so CBecameInvisible goes on the
		// first renderer found; with no renderer nothing is attached.
		Renderer renderer = gameObject.GetComponentInChildren<Renderer>();
		if (renderer)
		{
			CBecameInvisible becameInvisible = renderer.gameObject.AddComponent<CBecameInvisible>();
			becameInvisible.Init(gameObject);
		}
	}

	private void Update()
	{
		// Life is checked before moving, so an expired arrow does not take one more step.
		if (_Life() == false) return;
		_Move();
	}

	public void SmBecameInvisible()
	{
		Utils.Destroy(gameObject);
	}

	protected override void OnColliderEnter(ColliderBase other)
	{
		switch (TypeID)
		{
			case COLLIDERTYPE.COLL_PLAYERPROJECTILE:
			case COLLIDERTYPE.COLL_PETPROJECTILE:
               if (other.TypeID == COLLIDERTYPE.COLL_ENEMYBODY)
				{
					// The counter is decremented first and compared after, so destruction happens
					// only once it drops below zero.
					_iPassCnt--;
					if (_iPassCnt < 0)
					{
						Utils.Destroy(gameObject);
					}
				}
                break;

			case COLLIDERTYPE.COLL_ENEMYPROJECTILE:
               if (other.TypeID == COLLIDERTYPE.COLL_PLAYERBODY || other.TypeID == COLLIDERTYPE.COLL_MERCENARYBODY)
                  Utils.Destroy(gameObject);

               break;
		}
	}

	protected bool _Life()
	{
		_fElapsed	+= Time.deltaTime;
		if (_fElapsed >= _fLife)
		{
			Utils.Destroy (gameObject);
			return false;
		}
		return true;
	}

	protected virtual void _Move()
	{
		// Speed is in units per second, scaled by frame time: 5.0 over a 0.02 s frame moves 0.1
		// units.
		float distance = _fSpeed * Time.deltaTime;
		transform.position += transform.forward * distance;
	}
}
