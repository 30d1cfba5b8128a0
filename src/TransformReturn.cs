using UnityEngine;

/// <summary>
/// Sits on a transformed monster. After fReturnTime seconds the original monster is shown again
/// in its place with the end effect, and the transformed one is removed (Actor.SendmgrTransformEnd).
/// A return time of 0 keeps the monster in its transformed form.
/// </summary>
public class TransformReturn : MonoBehaviour
{
	public GameObject gReturnGameObj;	// the hidden original
	public GameObject gReturnEffect;	// played where the original comes back
	public float fReturnTime;

	void Update()
	{
		if (fReturnTime <= 0f)
			return;

		fReturnTime -= Time.deltaTime;
		if (fReturnTime > 0f)
			return;

		fReturnTime = 0f;
		if (!gReturnGameObj)
			return;

		gReturnGameObj.transform.position = transform.position;
		gReturnGameObj.SetActive(true);

		GameObject eff = EffectPool.Inst.Get(gReturnEffect);
		if (eff)
			eff.transform.position = transform.position;

		gReturnGameObj.SendMessage("SendmgrTransformEnd", gameObject);
	}
}
