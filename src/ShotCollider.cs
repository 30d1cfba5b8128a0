/*
 * A pooled projectile that flies straight along its forward axis at _fSpeed. It goes back to
 * EffectPool when its lifetime or range runs out, when it leaves the camera view, or after hitting
 * _iPassCnt bodies. Reaching ground height spawns a one-time impact effect, shakes the boss stage
 * camera and cuts the remaining life to 0.2 seconds. Init resets the timers before each return, so
 * the pooled object starts fresh on reuse.
 */
using UnityEngine;

public class ShotCollider : GmCollider
{
	private SphereCollider _sphere;

	public float _fSpeed = 40;			//╝╬╣÷═╤Ø╞Ý╝Ó
	public float _fLife = 1;			//┼¤ú¸
	public int _iPassCnt = 1;			//Ú¼▓ø╚¬Çñ┤╬╝ó
	public float shotRadius;
	public float maxDist = 100;
	private Vector3 startPos = Vector3.zero;
    //
    // ╤¿╚À╔ÕáìÀÂË¦
    //
    protected float _fElapsed;          // ┴¢╝âę³╩¿╩▒╝õ

    public GameObject gConflictEffect;  //│┌ú¡═╗Ë╬┘é┌╗üú¡
    public Vector3 gConflictEffectPos = Vector3.zero;     //│┌ú¡═╗Ë╬Íô├╦

    private bool bConflictEffectResult = false;

	public void SmBecameInvisible()
	{
		Init();

		EffectPool.Inst.Return(goMine);
	} // SmBecameInvisible

	public void Init()
	{
		_fElapsed = 0f;
		// Lifetime and range go back to 1 second and 100 units here, overwriting any other values
		// set before launch.
		_fLife = 1.0f;
		maxDist = 100f;
		bConflictEffectResult = false;

		if (_sphere == null) _sphere = collider as SphereCollider;
		// A shotRadius of 0 keeps the collider's own radius.
		if (shotRadius != 0)
		{
			_sphere.radius = shotRadius;
		}
	} // Init

	public void Init(Actor owner, int pass = 1)
	{
		base.Init(owner);

		_iPassCnt = pass;
	} // Init

	private void Awake()
	{
		Utils.RemoveScript(goMine, typeof(ShotCollider), false);
		Renderer ren = goMine.GetComponentInChildren<Renderer>();
		if (ren)
		{
			// Lets the renderer's visibility callback reach SmBecameInvisible on this object.
			CBecameInvisible inv = ren.gameObject.AddComponent<CBecameInvisible>();
			inv.Init(goMine);
		}

		_sphere = collider as SphereCollider;
	} // Awake

	private void Update()
	{
		if (false == _Life()) return;

		_Move();
	} // Update

	//
	// override
	//
	protected override void _TriggerEnter(Collider c)
	{
		BodyCollider pBodyCollider = c.GetComponent<BodyCollider>();
		if (!pBodyCollider) return;

		AtkCollider pAtkCollider = c.GetComponent<AtkCollider>();
		if (pAtkCollider != null) return;

		if (false == _IsCollision(pBodyCollider.owner.goMine)) return;

		// With the default pass count of 1, the first valid body hit retires the shot.
		--_iPassCnt;
		if (_iPassCnt <= 0)
		{
			Init();

			EffectPool.Inst.Return(goMine);
		}
	} // _TriggerEnter

    //
    // methods
    //
    protected bool _Life()
    {
		if (_fElapsed == 0f)
		{
			// _fElapsed is 0 only on the first frame after Init, so the start point is taken fresh
			// for each launch.
			startPos = tfMine.position;
		}
        bool bDead = false;

        _fElapsed += Time.deltaTime;            // ╝ýŠÐ│¯ú« ▒¸ú±Üù╔¤╗ôý¸Ú¼÷£╩¯╩▒╝õ
        if (_fElapsed >= _fLife) bDead = true;  // ╩¯╩▒ú¡¾Õ▓╗ăñ┴¿▓éæ¦á´à¡
		// A maxDist of 0 turns off the range check. With the defaults, 40 units per second for 1
		// second covers about 40 units, so lifetime ends the shot before the 100-unit range does.
		if (maxDist != 0)
		{
			float tempLength = Vector3.Distance(startPos, tfMine.position);
			if (tempLength > maxDist)
			{
				bDead = true;
			}
		}
        if (bDead)
        {
            Init();

            EffectPool.Inst.Return(goMine);
            bConflictEffectResult = false;

            return false;
        }

        return true;
    }

	protected virtual void _Move()
	{
        float fDelta = _fSpeed * Time.deltaTime;
        tfMine.position += tfMine.forward * fDelta;

        if (tfMine.position.y <= 0)//Ú³═Ô│í╗»▓ú¼ƒÓ
        {
			showConflictEffec();
        }		
	} // _Move

    private void showConflictEffec()
    {
        if (bConflictEffectResult) return;

        GameObject obj = ResLoadMgr.PTR.LoadGo(gConflictEffect);
        if (!obj) return;

        // The effect is placed at gConflictEffectPos flattened to y 0, not at the shot's own
        // position.
        gConflictEffectPos.y = 0.0f;
        obj.transform.position = gConflictEffectPos;

        bConflictEffectResult = true;

		BossStageMgr.PTR.StageCameraAni(BossStageCameraAni.CAMERA_ANI_SHAKE_SS, WrapMode.Once);
		_fLife = _fElapsed + 0.2f;
    }
}
