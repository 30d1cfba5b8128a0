using UnityEngine;

/// <summary>
/// Base for the game's components. It caches gameObject and transform as goMine and tfMine, and
/// subclasses put their setup in _Awake, _Start and _Update instead of the engine messages.
/// </summary>
public class CComponent : MonoBehaviour
{
	private GameObject _goMine;	// cache for this.gameObject
	private Transform _tfMine;	// cache for this.transform

	public GameObject goMine
	{
		get
		{
			// The lazy fill covers access before Awake has run.
			if (_goMine == null) _InitTf();
			return _goMine;
		}
	}

	public Transform tfMine
	{
		get
		{
			if (_tfMine == null) _InitTf();
			return _tfMine;
		}
	}

	protected void _InitTf()
	{
		_goMine = gameObject;
		_tfMine = transform;
	}

	void Awake()
	{
		_InitTf();
		_Awake();
	}

	void Start()
	{
		_Start();
	}

	void Update()
	{
		_Update();
	}

	protected virtual void _Awake() { }
	protected virtual void _Start() { }
	protected virtual void _Update() { }
}
