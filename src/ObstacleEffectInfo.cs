/*
 * Obstacle warning or type effect with a maximum radius. On trigger entry it resolves the entering
 * body's owner and runs the shared collision check, then returns either way.
 */
using UnityEngine;


public class ObstacleEffectInfo : GmCollider
{
    SphereCollider          _sphere;

    public GameObject CautionEffect;
    public GameObject TypeEffect;

    public int nKind;
    public int nType;


    public float _fMaxRadius = 6.0f;

    void Awake()
    {
        var childRnd = goMine.GetComponentInChildren<Renderer>();
        if (childRnd)
        {
            var cbi = childRnd.gameObject.AddComponent<CBecameInvisible>();
            cbi.Init(goMine);
        }

        // Stays null when the collider is not a sphere.
        _sphere = collider as SphereCollider;
    }

    void Update()
    {
    }

    protected override void _TriggerEnter(Collider c)
    {
        var bc = c.GetComponent<BodyCollider>();
        if (!bc)
            return;

        var e = bc.owner.goMine;

        if (!_IsCollision(e))
            return;
    }
}
