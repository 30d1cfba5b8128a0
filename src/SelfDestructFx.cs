/*
 * Returns a spawned effect object to EffectPool once it has run its course. _Start, which Init
 * also calls to rearm a reused object, makes a capsule collider a trigger and picks how the end is
 * found: a set _fTime, the longest particle delay plus lifetime, a non-looping child Animation
 * watched by _LifeCoroutine, or a 2 second timer. Each frame Update counts the chosen time down,
 * returning the object once it expires with no particle playing, and separately counts
 * fCollActiveTime down before turning the sphere collider off.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 파보는 이펙트에 설정하는 스크립트
/// </summary>
public class SelfDestructFx : CCoroutine
{
	protected enum FxType
	{
		NONE,
		PARTICLE,	// 파티클 타입
		ANI,		// 애니 타입
		TIME,		// 알수 없다..?
	}

	
	public float _fTime; // 오브젝트 지우는 시간
	private float fTempTime = 0;
	
	public float fCollActiveTime = 0;

	protected FxType _eType;
	protected ParticleSystem[] _Particle;
	protected Animation _Ani;
	
	private CapsuleCollider cap;
	private SphereCollider coll;
	
	// 이펙트 루프 여부
	public bool pLoop = false;
	
	/// <summary>
	/// 시작. 
	/// </summary>
	protected override void _Start()
	{
		// The same collider is cast to both types, so at most one of cap and coll is non-null.
		cap = base.collider as CapsuleCollider;
		if(cap)	cap.isTrigger = true;
		
		coll = base.collider as SphereCollider;
		if(coll)	coll.gameObject.SetActive(true);
			
		// fTempTime is the working countdown; _fTime is kept so the countdown can be reset after
		// each return to the pool.
		fTempTime = _fTime;
		
		// 제한시간이 따로 설정이 안되었을때
		if(fTempTime == 0)
		{
			// 파티클 타입
			_Particle = goMine.GetComponentsInChildren<ParticleSystem>();

			if (_Particle.Length != 0)
			{
				// 파티클중 가장 긴놈 찾는다
				float fLongTime = 0;
				int count = _Particle.Length;
				for (int i = 0; i < count; i++)
				{
					ParticleSystem particle = _Particle[i];
					// Example: delay 0.5 with lifetime 2 gives 2.5, which beats delay 0 with
					// lifetime 2, so the countdown starts at 2.5.
					if (particle.startDelay + particle.startLifetime > fLongTime)
					{
						fLongTime = particle.startDelay + particle.startLifetime;
					}

					fTempTime = fLongTime;
				}
			}
			// 에니메이션 타입
			else if(_Ani = goMine.GetComponentInChildren<Animation>())	
			{
				_eType = FxType.ANI;
				if(_Ani.wrapMode != WrapMode.Loop)	StartCoroutine(_LifeCoroutine());
			}
			// 알수없는 타입..
			else	StartCoroutine(timeCoroutine(2));
		}
		else
		{
			StartCoroutine(timeCoroutine(fTempTime));	
		}
	}
	
	/// <summary>
	/// 초기화
	/// </summary>
	public void Init()
	{
		_Start();
	}
	
	/// <summary>
	/// 업데이트
	/// </summary>
	private void Update()
	{
		timeUpdate();
		
		CollTimeUpdate();
	}
		
	#region ETC

	/// <summary>
	/// 라이프 코루틴
	/// </summary>
	protected IEnumerator _LifeCoroutine()
	{
		while (true)
		{
			yield return null;

			// The PARTICLE branch returns the object only when no particle is non-null, active and
			// playing.
			switch (_eType)
			{
				case FxType.PARTICLE:
				{
					int count = _Particle.Length;
					bool bPlayParticle = false;
					for (int i = 0; i < count; i++)
					{
						ParticleSystem particle = _Particle[i];
						if (particle == null)			continue;
						if(!particle.gameObject.activeSelf)	continue;

						if (particle.isPlaying == false)	continue;

						bPlayParticle = true;
					}

					// 실행중인 파티클이 없으면 리턴~
					if (bPlayParticle == false)
					{
						EffectPool.Inst.Return(goMine);

						yield break;
					}
				}
				break;

				case FxType.ANI:
				{
					if (_Ani.isPlaying == false)
					{
						EffectPool.Inst.Return(goMine);

						yield break;
					}
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// 시간 코루틴
	/// </summary>
	protected IEnumerator timeCoroutine(float time)
	{
		yield return new WaitForSeconds(time);
		
		// After the wait the polling below can only return the object when _Particle has been
		// filled.
		if(cap)	cap.isTrigger = false;
		
		while (true)
		{
			yield return null;		

			if (_Particle != null)
			{
				bool result = false;
				int count = _Particle.Length;
				for (int i = 0; i < count; i++)
				{
					ParticleSystem particle = _Particle[i];
					if (particle == null)			continue;

					if (particle.isPlaying == true)
					{
						result = true;
					}
				}

				if (result == false)
				{
					EffectPool.Inst.Return(goMine);

					yield break;
				}
			}
		}
	}

	/// <summary>
	/// 시간 업데이트
	/// </summary>
	private void timeUpdate()
	{
		// 0 이면 잘못된거이다..
		if(fTempTime == 0)	return;
		
		// 갱신
		fTempTime -= Time.deltaTime;

		// 시간이 지났으면 리턴
		if(fTempTime <= 0)
		{
			if(cap)	cap.isTrigger = false;
			
			if(_Particle != null)
			{
				int count = _Particle.Length;
				for(int i = 0; i < count; i++)
				{
					ParticleSystem particle = _Particle[i];
					if(particle == null)	continue;

					// Any playing particle postpones the return; fTempTime stays at or below zero,
					// so the check repeats next frame.
					if(particle.isPlaying == true)
					{
						return;
					}
				}
			}
			
			if(coll)	coll.enabled = true;
			EffectPool.Inst.Return(goMine);
			// Resetting lets a reused pooled object count down again from _fTime.
			fTempTime = _fTime;
		}	
	}
	
	private void CollTimeUpdate()
	{
		// Zero means no timer; setting it back to 0 on expiry makes the collider turn off only
		// once.
		if(fCollActiveTime == 0)	return;
		
		if(coll == null)	return;
		
		fCollActiveTime -= Time.deltaTime;
		
		if(fCollActiveTime <= 0)
		{
			coll.enabled = false;
			fCollActiveTime = 0;
		}
	}

	#endregion
}
