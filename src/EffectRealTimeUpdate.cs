using UnityEngine;

/// <summary>
/// Runs an effect's particles on real time while the game is paused (Time.timeScale 0), and
/// returns the effect to EffectPool after fEndTime real seconds.
/// </summary>
public class EffectRealTimeUpdate : MonoBehaviour
{
	public float fEndTime;

	private float _fElapsed;
	private ParticleSystem[] _arrParticles;

	public void Init()
	{
		_fElapsed = 0f;
		_arrParticles = GetComponentsInChildren<ParticleSystem>();
	}

	void Update()
	{
		if (_arrParticles == null)
			return;

		float dt = Time.unscaledDeltaTime;
		for (int i = 0; i < _arrParticles.Length; i++)
		{
			if (_arrParticles[i])
				_arrParticles[i].Simulate(dt);
		}

		_fElapsed += dt;
		if (_fElapsed < fEndTime)
			return;

		_arrParticles = null;
		EffectPool.Inst.Return(gameObject);
	}
}
