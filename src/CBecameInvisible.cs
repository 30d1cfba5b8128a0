/*
 * Forwards this renderer's visibility callbacks to _go as SmBecameInvisible and SmBecameVisible
 * messages; nothing is sent until Init sets _go.
 */
using UnityEngine;

[RequireComponent(typeof(Renderer))]
public class CBecameInvisible : MonoBehaviour
{
	public GameObject _go;
	
	//
	// methods
	//
	void OnBecameInvisible()
	{
		if (_go)
		{
			_go.SendMessage("SmBecameInvisible", SendMessageOptions.DontRequireReceiver);
		}
	} // OnBecameInvisible
	
	void OnBecameVisible()
	{
		if (_go)
		{
			_go.SendMessage("SmBecameVisible", SendMessageOptions.DontRequireReceiver);
		}
	} // OnBecameVisible
	
	//
	// setter
	//
	public void Init(GameObject go)
	{
		_go = go;
	} // Init
}
