using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Shakes the camera it sits on. Shake moves and turns every active one back and forth around its
/// rest pose, a number of times, the amounts decaying each time, then puts it back.
/// </summary>
public class _CameraShake : MonoBehaviour
{
	private static List<_CameraShake> _lsShakes = new List<_CameraShake>();

	void OnEnable()	{ _lsShakes.Add(this); }
	void OnDisable()	{ _lsShakes.Remove(this); }

	public static void Shake(int numberOfShakes, Vector3 shakeAmount, Vector3 rotationAmount, float distance, float speed, float decay, float uiShakeModifier, bool multiplyByTimeScale)
	{
		for (int i = 0; i < _lsShakes.Count; ++i)
		{
			_CameraShake s = _lsShakes[i];
			s.StopAllCoroutines();
			s.StartCoroutine(s._ShakeCorutn(numberOfShakes, shakeAmount, rotationAmount, distance, speed, decay));
		}
	}

	private Vector3 _vRestPos;
	private Quaternion _qRestRot;
	private bool _bShaking;

	IEnumerator _ShakeCorutn(int count, Vector3 amount, Vector3 rotation, float distance, float speed, float decay)
	{
		if (!_bShaking)
		{
			_vRestPos = transform.localPosition;
			_qRestRot = transform.localRotation;
			_bShaking = true;
		}

		float time = distance / Mathf.Max(speed, 0.0001f);
		for (int i = 0; i < count; ++i)
		{
			float sign = (i % 2 == 0) ? 1f : -1f;
			transform.localPosition = _vRestPos + Vector3.Scale(amount, Random.insideUnitSphere) * sign;
			transform.localRotation = _qRestRot * Quaternion.Euler(rotation * sign);
			yield return new WaitForSeconds(time);

			amount *= (1f - decay);
			rotation *= (1f - decay);
		}

		transform.localPosition = _vRestPos;
		transform.localRotation = _qRestRot;
		_bShaking = false;
	}
}
