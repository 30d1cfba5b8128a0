/*
 * Returns its object to EffectPool once its ParticleSystem or Animation stops playing. The check
 * runs each frame, but only after SmStartCountTime enables the component.
 */
using UnityEngine;

public class SelfReturnAtEffectFinished : BaseBehaviour
{
    enum EffectType
    {
        None,
        Particles,
        AnimationObjects
    };

    EffectType _effectType;
    ParticleSystem particles;
    Animation animations;
    [HideInInspector]
    public bool pause;


    // Use this for initialization
    protected override void Awake()
    {
        base.Awake();
        
        // The assignment inside the if uses Unity's object-to-bool test; a ParticleSystem wins
        // when both components exist.
        if(particles = GetComponent<ParticleSystem>())
        {
            _effectType = EffectType.Particles;
        }
        else if(animations = GetComponent<Animation>())
        {
            _effectType = EffectType.AnimationObjects;
        }
        else
        {
            Debug.LogError("Wrong type!!");
        }

        // Disabled here so Update does not run until SmStartCountTime; otherwise an effect that
        // has not been played yet would be returned at once.
        enabled = false;
    }

    public void SmStartCountTime()
    {
        enabled = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (_effectType == EffectType.Particles)
        {
            // Paused particles count as still running, so pausing delays the return.
            if (particles.isPaused)
            {
                return;
            }
            else if (particles.isPlaying == false)
            {
                enabled = false;
                EffectPool.Inst.Return(this.obj);
            }
        }
        else if (_effectType == EffectType.AnimationObjects)
        {
            if (animations.isPlaying == false)
            {
                enabled = false;
                EffectPool.Inst.Return(this.obj);
            }
        }
    }
}
