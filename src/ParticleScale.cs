/*
 * Scales every child particle system by fSacle, together with this object's uniform local scale.
 * Awake records the original size, speed, gravity and renderer scales into a flat list.
 * UpdateScale always multiplies those stored originals, so calling it again after changing fSacle
 * does not compound the scaling.
 */
using UnityEngine;
using System.Collections.Generic; // For List<>
 
public class ParticleScale : MonoBehaviour
{
 
 	/// <summary>
 	/// Each system stores 3 floats, or 5 when it has a ParticleSystemRenderer, in
 	/// GetComponentsInChildren order. UpdateScale must meet the same systems and renderers in the
 	/// same order, or the indexes misalign.
 	/// </summary>
 	List<float> initialSizes = new List<float>(); // The original scales of the meshes
 
 	public bool IsDisable;
	public float fSacle = 1;
	
	void Awake()
	{
	    // Get the initial size
 
  		ParticleSystem[] _particles = gameObject.GetComponentsInChildren<ParticleSystem>();
  		foreach(ParticleSystem _particle in _particles)
  		{
   			initialSizes.Add( _particle.startSize );
   			initialSizes.Add( _particle.startSpeed);
   			initialSizes.Add( _particle.gravityModifier);
			ParticleSystemRenderer _renderer = _particle.GetComponent<ParticleSystemRenderer>();
			if(_renderer)
			{
			    initialSizes.Add( _renderer.lengthScale);
   				initialSizes.Add( _renderer.velocityScale);
			}
  		}
  		
  		// When IsDisable is set, the object deactivates itself during its own Awake.
  		if(IsDisable==true)
  		{
  			gameObject.SetActive(false);
  		}
  		else
  		{
  			gameObject.SetActive(true);
  		}
		
		UpdateScale();
	}
	
	public void UpdateScale()
	{
		gameObject.transform.localScale = new Vector3(fSacle, fSacle, fSacle);

  		int size = 0;
  		ParticleSystem[] particles = gameObject.GetComponentsInChildren<ParticleSystem>();
  		foreach(ParticleSystem particle in particles)
  		{
   			// For example, a start size of 2 with fSacle 0.5 becomes 1. Each value read advances
   			// the shared index.
   			particle.startSize = initialSizes[size++] * fSacle;
 
   			if(fSacle < 1)
   			{
	    		particle.startSpeed = initialSizes[size] * fSacle;
	    		// The index advances past the stored speed so it stays aligned.
	    		size++;
   			}
   			else
   			{
    			particle.startSpeed = initialSizes[size++] * fSacle;
  			}
  			
   			particle.gravityModifier = initialSizes[size++] * fSacle;

			ParticleSystemRenderer renderer = particle.GetComponent<ParticleSystemRenderer>();
			if (renderer)
			{
			 renderer.lengthScale = initialSizes[size++] * fSacle;
			 renderer.velocityScale = initialSizes[size++] * fSacle;
			}
  		}
	}
}
