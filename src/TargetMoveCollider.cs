/*
 * A pooled homing projectile: while m_tTarget lies within maxLeght it steers straight at the
 * target, and otherwise it flies on along its heading toward a height of 3. It returns to
 * EffectPool when its lifetime or range runs out, when it reaches ground height, when it leaves
 * the camera view, or after hitting m_nPassCnt bodies.
 */
using UnityEngine;

public class TargetMoveCollider : GmCollider
{
	private SphereCollider _sphere;
	public float _fSpeed = 40;			//╝╬╣÷═╤Ø╞Ý╝Ó
	public float _fLife = 1;			//┼¤ú¸
	public int m_nPassCnt = 1;			//Ú¼▓ø╚¬Çñ┤╬╝ó
	public float shotRadius;
	public float maxDist = 50;
	
	public Transform m_tTarget;
	public float maxLeght;
	private Vector3 startPos = Vector3.zero;
	//
	// ╤¿╚À╔ÕáìÀÂË¦
	//
	protected float _fElapsed;          // ┴¢╝âę³╩¿╩▒╝õ
	
	public void SmBecameInvisible()
	{
		Init();

		EffectPool.Inst.Return(goMine);
	} // SmBecameInvisible
	
	public void Init()
	{
		_fElapsed = 0f;
		_fLife = 1.0f;
		maxDist = 50f;
		
		if (_sphere == null) _sphere = collider as SphereCollider;
		if (shotRadius != 0)
		{
			_sphere.radius = shotRadius;
		}
	} // Init
	
	private void Awake()
	{
		Renderer ren = goMine.GetComponentInChildren<Renderer>();
		if (ren)
		{
			CBecameInvisible inv = ren.gameObject.AddComponent<CBecameInvisible>();
			inv.Init(goMine);
		}
		
		_sphere = collider as SphereCollider;
		
		// A target already beyond maxLeght when the object wakes is dropped before the first
		// frame.
		if (m_tTarget)
		{
			float fSqr = (m_tTarget.position - tfMine.position).sqrMagnitude;

			if (fSqr > maxLeght*maxLeght)
			{
				m_tTarget = null;
			}
		}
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
		
		--m_nPassCnt;
		if (m_nPassCnt <= 0)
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
			startPos = tfMine.position;
		}
		bool bDead = false;
		
		_fElapsed += Time.deltaTime;            // ╝ýŠÐ│¯ú« ▒¸ú±Üù╔¤╗ôý¸Ú¼÷£╩¯╩▒╝õ
		if (_fElapsed >= _fLife) bDead = true;  // ╩¯╩▒ú¡¾Õ▓╗ăñ┴¿▓éæ¦á´à¡
		// A maxDist of 0 disables the range check; Init sets it back to 50.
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
			
			return false;
		}
		
		return true;
	}
	
	protected virtual void _Move()
	{
		float fDelta = _fSpeed * Time.deltaTime;
		
		Vector3 tempDire;
		bool bIsTarget = false;
		if (m_tTarget != null)
		{
			Vector3 temp = m_tTarget.position - tfMine.position;
			if ((temp[0] * temp[0] + temp[1] * temp[1] + temp[2] * temp[2]) < (maxLeght * maxLeght))
			{
				bIsTarget = true;
			}
			else
			{
				// Once cleared, m_tTarget is not set again here, so a shot that loses its target
				// keeps flying untargeted.
				m_tTarget = null;
			}
		}
		
		if (bIsTarget)
		{
			// Aims at the target's Point_Center child when it has one, and otherwise at the
			// target's own pivot.
			Transform tTarget = m_tTarget.FindChild("GeneralPosition/Point_Center");
			if (!tTarget) tTarget = m_tTarget;
			
			tempDire = tTarget.position - tfMine.position;
		}
		else
		{
			// Example: at height 5 facing +Z, the aim point is 10 units ahead at height 3, giving
			// the direction (0, -2, 10) normalized, so the shot eases toward height 3 frame by
			// frame.
			Vector3 temppos = tfMine.position + (tfMine.forward * 10f);
			temppos.y = 3;
			tempDire = temppos - tfMine.position;
		}
		tempDire.Normalize();
		tfMine.forward = tempDire;
		tfMine.position += tfMine.forward * fDelta;
		
		if (tfMine.position.y <= 0)
		{
			Init();
			
			EffectPool.Inst.Return(goMine);
		}
	} // _Move
}
