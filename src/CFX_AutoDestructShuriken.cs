/*
 * Every half second after enabling, tests the particle system and its children; once none is
 * alive, polling ends and the object is destroyed unless OnlyDeactivate is set.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(ParticleSystem))]
public class CFX_AutoDestructShuriken : MonoBehaviour 
{
	void OnEnable()
	{
		StartCoroutine("CheckIfAlive");	
	}
	
	IEnumerator CheckIfAlive ()
	{
		while(true) {
			yield return new WaitForSeconds(0.5f);
			if(!particleSystem.IsAlive(true))
			{
				if (OnlyDeactivate)
				{
				}
				else
				{
					Destroy(gameObject);
				}
				break;
			}
		}
	}

	public bool OnlyDeactivate;
}
