/*
 * Plays a two-sided transform effect and schedules its follow-up. The left clip's length alone
 * sets both timers. 0.3 s before that length, the active play mode's manager is told to continue;
 * at the full length the object is hidden.
 */
using UnityEngine;
using System.Collections;

public class ChangeTransformerPanel : BaseBehaviour
{

	private Animation _mAnimationL;
	private Animation _mAnimationR;
	public ParticleSystem _mParticle;

	protected override void onCreate()
	{
		base.onCreate();

		_mAnimationL = Utils.GetGameObject(gameObject, "spTransformerL").GetComponent<Animation>();
		_mAnimationR = Utils.GetGameObject(gameObject, "spTransformerR").GetComponent<Animation>();

		ObjectUtils.SetActive(this, false);
	}

	public void show()
	{
		obj.SetActive(true);
		_mAnimationL.Play();
		_mAnimationR.Play();

		float length = _mAnimationL.clip.length;

		if(_mParticle != null)
		{
			// Simulate(0f) rewinds the system to its start, so a repeated show replays the burst
			// from the beginning.
			_mParticle.Simulate(0f);
			_mParticle.Play();
		}
	

		StartCoroutine(_FinishTransformCoroutine(length - 0.3f));
		StartCoroutine(_FinishCoroutine(length));
		
	}

	IEnumerator _FinishCoroutine(float length)
	{
		yield return new WaitForSeconds(length);
		obj.SetActive(false);
	}

	IEnumerator _FinishTransformCoroutine(float length)
	{
		yield return new WaitForSeconds(length);

		// Both checks are separate ifs, so if a stage flag and the PvP flag were both set, both
		// managers would be notified.
		if(PlayMode.bIsStage || PlayMode.bIsWorldboss || PlayMode.bIsInfinity)
		{
			TeamMgr.PTR.directionAfterTranform();
		}
		if(PlayMode.bIsPvp)
			PvpMgr.PTR.directionAfterTranform();
	}
}
