/*
 * Destroys its own GameObject once its ParticleSystem stops playing, or, if it has none, once its
 * Animation stops; paused particles are left alone.
 */
using UnityEngine;

public class SelfDestructSkillEffect : MonoBehaviour 
{
	enum EffectType
	{
		None,
		Particles,				//파티클 타입
		AnimationObjects,		//애니메이션 타입
		MAX_
	}

	private EffectType effectType;
	private ParticleSystem particles;
	private Animation animations;
	
	[HideInInspector]
	public bool pause = false;
	
	void Start () 
	{
		particles = GetComponent<ParticleSystem>();
		if (particles)
		{
			effectType = EffectType.Particles;
		}
		else
		{
			animations = GetComponent<Animation>();
			if (animations)
			{
				effectType = EffectType.AnimationObjects;
			}
			else
			{
				// With neither component, effectType stays None and Update never destroys the
				// object.
				Debug.LogError("Wrong type!!");
			}
		}
	}

	void Update () 
	{
		switch(effectType)
		{
			case EffectType.Particles:
				if (particles.isPaused)
				{
					return;
				}
				if(particles.isPlaying == false)
				{
					Destroy(gameObject);
				}
			break;
			case EffectType.AnimationObjects:
				if (animations.isPlaying == false)
				{
					Destroy(gameObject);
				}
			break;
		}
	}

}
