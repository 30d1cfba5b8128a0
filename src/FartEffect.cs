/*
 * Moves the object forward from the position recorded in Init until it is fDist away, then holds
 * it there while its sphere collider grows each frame up to _fMaxRadius. Every frame first adds to
 * the elapsed time and destroys the object once _fLife seconds have passed. Init must run before
 * the first Update so the start point is set.
 */
using UnityEngine;

public class FartEffect : GmCollider {
    public GameObject _goEffect;
    private SphereCollider      _sphere;
    protected float             _fElapsed;
    public float                _fSizeSpeed = 90;//반지름 증가하는 속도
    public float                _fMaxRadius = 3;//최대 반지름 길이


    private Vector3             InitPos;
    public float               _fSpeed = 40;//이동속도
    public float               _fLife = 3;//유지시간
    public float                fDist = 1.0f;//유지 거리

    public void SmBecameInvisible() {
        Utils.Destroy(goMine);
    }

    /// <summary>
    /// Records the current transform position as the travel origin and sets the travel distance to
    /// 5.
    /// </summary>
    public void Init( Actor owner , Vector3 pos ,float speed ) {
        base.Init(owner);

        InitPos = tfMine.position;
        _fSpeed = speed;
        fDist = 5.0f;
    }

    void Start() {
        Utils.RemoveScript(goMine, typeof(FartEffect));
        Renderer r = goMine.GetComponentInChildren<Renderer>();
        if ( r ) {
            CBecameInvisible BecameInvisible = r.gameObject.AddComponent<CBecameInvisible>();
            BecameInvisible.Init(goMine);
        }

        _sphere = collider as SphereCollider;
    }

    void Update() {
        // The lifetime check comes before movement, so a destroyed object does no more work this
        // frame.
        if (_Life() == false) return;
        if ( _Move() ) {
            if ( !_sphere ) {
                return;
            }

            float fDeltaTime = Time.deltaTime;
            float fMoveSizeWithSpeed = _fSizeSpeed * fDeltaTime;
            if(fMoveSizeWithSpeed == 0.0f) return;
            //고정 원 크기를 벗어나면 리턴
            if (_sphere.radius >= _fMaxRadius)
                return;
            // Growth only stops once the radius reaches _fMaxRadius, so the last step can go past
            // it: at 90 per second and 60 fps each step is 1.5, so a radius of 2 becomes 3.5.
            _sphere.radius += fMoveSizeWithSpeed;
        }
    }
    protected bool _Life() {
        _fElapsed += Time.deltaTime;
        if (_fElapsed >= _fLife) {
            Utils.Destroy(gameObject);
            return false;
        }
        return true;
    }

    protected bool _Move() {

        // This local hides the field and holds the distance travelled so far.
        float fDist = Vector3.Distance(InitPos, tfMine.position);
        if (fDist >= this.fDist) {

            // Once the full distance is reached, the position is snapped to exactly fDist along
            // the current forward direction, and the true result lets the collider grow.
            tfMine.position = InitPos + tfMine.forward * this.fDist;
            return true;
        }

        float fDelta = _fSpeed * Time.deltaTime;
        tfMine.position += tfMine.forward * fDelta;
        return false; 
    }
}
