using UnityEngine;
using System.Collections;

/// <summary>
/// Base for the game's scripts. It caches gameObject and transform, and subclasses put their setup
/// in onCreate instead of Awake.
/// </summary>
public class BaseBehaviour : MonoBehaviour {
	private GameObject mObject;	// cache for this.gameObject
	public GameObject obj {
		get {
			// The lazy fill covers access before Awake has run.
			if (mObject == null)
				mObject = gameObject;

			return mObject;
		}
	}

	private Transform mTransform;
	public Transform trf {
		get {
			if (mTransform == null)
				mTransform = transform;
			return mTransform;
		}
	}

	/// <summary>
	/// An override must call base, or onCreate never runs.
	/// </summary>
	protected virtual void Awake () {
		mObject = gameObject;	// call once, use many time
		mTransform = transform;	// ""
		onCreate();
	}

	public virtual void onJJSoundClick(GameObject go, UIEffectSound UISound) {
		onJJSoundPlay(UISound);
	}

	/// <summary>
	/// Plays the UI sound.
	/// </summary>
	/// <param name="UISound">Button click sound</param>
	protected void onJJSoundPlay(UIEffectSound UISound)
	{
		// NONE means silent; nothing is sent to the speaker.
		if(UISound == UIEffectSound.NONE)
			return;

		SoundSpeaker.Inst.PlayUISound(UISound);
	}

	protected virtual void onCreate() { }
	protected virtual void Start() {}
	protected virtual void OnDestroy() {}
	protected virtual void OnEnable() {}
	protected virtual void OnDisable() {}

	/// <summary>
	/// activeSelf reads only the object's own flag. Under an inactive parent this returns true
	/// while isActive returns false.
	/// </summary>
	public bool IsActive()
	{
		return obj.activeSelf;
	}

	public bool isInheritance<T>() where T : class {
		return this is T;
	}

	/// <summary>
	/// Gets a value indicating whether this instance is active.
	/// </summary>
	/// <value><c>true</c> if this instance is active; otherwise, <c>false</c>.</value>
	public bool isActive {
		// activeInHierarchy is false if this object or any parent is inactive.
		get { return obj.activeInHierarchy; }
	}

	/// <summary>
	/// Loads the async; Load prefab GameObject path into Resources, from cb callback.
	/// Use when not knows about prefab's parent and localPosition in Hierarchy.
	/// </summary>
	/// <param name="path">Resources prefab GameObject Path.</param>
	/// <param name="cb">Cb(GameObject created instance).</param>
	protected void LoadAsync(string path, System.Action<GameObject> cb)
	{
		// The coroutine runs on this component. If the object is deactivated or destroyed before
		// the load finishes, it stops and cb is never called.
		StartCoroutine(LoadAsyncCoroutine(path, null, Vector3.zero, cb));
	}

	/// <summary>
	/// Loads the async; Load prefab GameObject path into Resources, from cb callback.
	/// and create this instance in parent and localPosition.
	/// </summary>
	/// <param name="path">Resources prefab GameObject Path.</param>
	/// <param name="parent">Parent Hierarchy.</param>
	/// <param name="localPos">Local position in Hierarchy.</param>
	/// <param name="cb">Cb(GameObject created instance).</param>
	protected void LoadAsync(string path, Transform parent, Vector3 localPos, System.Action<GameObject> cb)
	{
		StartCoroutine(LoadAsyncCoroutine(path, parent, localPos, cb));
	}

	/// <summary>
	/// Loads the async; Load prefab GameObject path into Resources, from cb callback; T Type instance get component from loaded GameObject.
	/// Use when not knows about prefab's parent and localPosition in Hierarchy.
	/// </summary>
	/// <param name="path">Resources prefab GameObject Path.</param>
	/// <param name="cb">Cb(T created instance).</param>
	/// <typeparam name="T">BaseBehaviour.</typeparam>
	protected void LoadAsync<T>(string path, System.Action<T> cb) where T : Component
	{
		StartCoroutine(LoadAsyncCoroutine(path, null, Vector3.zero, cb));
	}

	/// <summary>
	/// Loads the async; Load prefab GameObject path into Resources, from cb callback; T Type instance get component from loaded GameObject.
	/// and create this instance in parent and localPosition.
	/// </summary>
	/// <param name="path">Resources prefab GameObject Path.</param>
	/// <param name="parent">Parent Hierarchy.</param>
	/// <param name="localPos">Local position in Hierarchy.</param>
	/// <param name="cb">Cb(T created instance).</param>
	/// <typeparam name="T">BaseBehaviour.</typeparam>
	protected void LoadAsync<T>(string path, Transform parent, Vector3 localPos, System.Action<T> cb) where T : Component
	{
		StartCoroutine(LoadAsyncCoroutine(path, parent, localPos, cb));
	}

	/// <summary>
	/// Loads the async coroutine.
	/// Use when not knows about prefab's parent and localPosition in Hierarchy.
	/// </summary>
	/// <returns>The async coroutine.</returns>
	/// <param name="path">Resources prefab GameObject Path.</param>
	/// <param name="cb">Cb(GameObject created instance).</param>
	protected IEnumerator LoadAsyncCoroutine(string path, Transform parent, Vector3 localPos, System.Action<GameObject> cb)
	{
		// resource load async.
		ResourceRequest operation = Resources.LoadAsync<GameObject>(path);
		// Yielding the request resumes this coroutine once loading has finished.
		yield return operation;

		// check callback is exist.
		if (cb == null) {
			Dbg.Error(2, "Async Load Completed but callback is Null");
			yield break;
		}
		
		// check operations.asset is exist.
		if (operation.asset == null)
		{
			// load failed. call callback function with null parameter. continue.
			Dbg.Error(2, "Async Load Failed(Path: " + path);
			// On failure the callback gets null, so callers must handle a null instance.
			cb(null);
			yield break;
		}		

		// create Instance from operation.asset(async loaded)
		GameObject prefab = operation.asset as GameObject;
		// The asset was loaded as a GameObject, so this cast succeeds whenever asset is non-null.
		GameObject result = ObjectUtils.CreateObject(prefab, parent, localPos);

		// call callback function with result gameObject.
		cb (result);
	}

	/// <summary>
	/// Loads the async coroutine; T Type instance get component from loaded GameObject.
	/// Use when not knows about prefab's parent and localPosition in Hierarchy.
	/// </summary>
	/// <returns>The async coroutine.</returns>
	/// <param name="path">Resources prefab GameObject Path.</param>
	/// <param name="cb">Cb(T created instance).</param>
	protected IEnumerator LoadAsyncCoroutine<T>(string path, Transform parent, Vector3 localPos, System.Action<T> cb) where T : Component
	{
		// resource load async.
		ResourceRequest operation = Resources.LoadAsync<GameObject>(path);
		yield return operation;

		// check callback is exist.
		if (cb == null) {
			Dbg.Error(2, "Async Load Completed but callback is Null");
			yield break;
		}
		
		// check operations.asset is exist.
		if (operation.asset == null)
		{
			// load failed. call callback function with null parameter. continue.
			Dbg.Error(2, "Async Load Failed(Path: " + path);
			// Same contract as the GameObject version: a failed load passes null.
			cb(null);
			yield break;
		}		

		// create Instance from operation.asset(async loaded)
		GameObject prefab = operation.asset as GameObject;
		T result = ObjectUtils.CreateObject<T>(prefab, parent, localPos);

		// call callback function with result gameObject.
		cb (result);
	}
}
