using UnityEngine;

/// <summary>
/// Scales the particle system on its object by particleScale: size, speed and gravity follow
/// each change of the value, relative to the values the system had at scale 1.
/// </summary>
public class ParticleScaler : MonoBehaviour
{
	public float particleScale = 1f;

	private float _fScaled = 1f;	// the scale the system's values are at now

	void Update()
	{
		if (particleScale == _fScaled || _fScaled == 0f)
			return;

		ParticleSystem ps = GetComponent<ParticleSystem>();
		if (ps)
		{
			float f = particleScale / _fScaled;
			ps.startSize *= f;
			ps.startSpeed *= f;
			ps.gravityModifier *= f;
		}
		_fScaled = particleScale;
	}
}
