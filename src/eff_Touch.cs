/*
 * Plays a touch effect: Start fills a four-slot array with the children's particle systems in
 * order, and ActionTouch moves the effect to a point and restarts each system from time zero.
 */
using UnityEngine;

public class eff_Touch : MonoBehaviour
{
    ParticleSystem[] particles = new ParticleSystem[4];

	void Start ()
    {
        int i = 0;
        foreach ( Transform child in transform )
        {
            particles[i] = child.GetComponent<ParticleSystem>();
            ++i;
        }
    }
	
    public void ActionTouch( Vector3 pos )
    {
        transform.position = pos;

        for ( int i = 0; i < particles.Length; ++i )
        {
            particles[i].Simulate( 0.0f );
            particles[i].Play();
        }
    }
}
