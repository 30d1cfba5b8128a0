/*
 * Holds a wing effect object and four hidden integer ids; Start and Update do nothing.
 */
using UnityEngine;

public class ActorWingEffect : MonoBehaviour
{
	public GameObject gWingEffect;

	[HideInInspector]
	public int coonHelmId = 11500752;
	[HideInInspector]
	public int coonArmorId = 12500751;
	[HideInInspector]
	public int nooHelmId = 21500754;
	[HideInInspector]
	public int nooArmorId = 22500753;

	void Start()
	{
	}

	void Update()
	{
	}

}
