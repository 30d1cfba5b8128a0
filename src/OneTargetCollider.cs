using UnityEngine;

/// <summary>
/// A hit on the chosen target's spot: a sphere of the given range that lasts the given seconds.
/// </summary>
public class OneTargetCollider : AtkCollider
{
	private float _fLife;

	public void setInit(float range, float time)
	{
		SphereCollider sphere = GetComponent<SphereCollider>();
		if (sphere == null) sphere = gameObject.AddComponent<SphereCollider>();
		sphere.isTrigger = true;
		if (range > 0f) sphere.radius = range;

		_fLife = time;
	}

	void Update()
	{
		_fLife -= Time.deltaTime;
		if (_fLife <= 0f)
			Destroy(goMine);
	}
}
