/*
 * On Awake, which also runs in edit mode, it gives every child ParticleSystem object a
 * ParticleScaler and sets that scaler's particleScale to fScale. Later changes to fScale take
 * effect only at the next Awake.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof (ParticleScaleChange))]
public class ParticleScaleChange : MonoBehaviour
{
	public float fScale = 1;

	void Awake()
	{
		ParticleSystem[] _parSystems = gameObject.GetComponentsInChildren<ParticleSystem>();
		foreach(ParticleSystem _iter in _parSystems)
		{
			if(_iter==null)
				continue;
			
			
			ParticleScaler _parS = _iter.gameObject.GetComponent<ParticleScaler>(); 
			if(_parS==null)
			    _parS = _iter.gameObject.AddComponent<ParticleScaler>();
			// Scalers that already hold fScale are left unchanged.
			if(_parS.particleScale==fScale)
				continue;
			_parS.particleScale = fScale;
		}
	}
}
