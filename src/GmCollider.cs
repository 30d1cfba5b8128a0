using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the game's trigger colliders. It keeps the actor that owns it, hands trigger events to
/// _TriggerEnter/_TriggerStay and to the owner's callback, and remembers what it already hit.
/// </summary>
public class GmCollider : CCoroutine
{
	public Actor owner;

	protected Action<Collider, CTriggerType> _cbTrigger;

	// objects hit since the last Init, so one swing or shot hits each of them once
	protected List<GameObject> _lsCollision = new List<GameObject>();

	public void Init(Actor owner)
	{
		Init(owner, null);
	}

	public void Init(Actor owner, Action<Collider, CTriggerType> cb)
	{
		this.owner = owner;
		_cbTrigger = cb;
		_lsCollision.Clear();
	}

	/// <summary>
	/// False for the owner itself and for an object already hit since Init; otherwise the object is
	/// recorded and true is returned.
	/// </summary>
	protected bool _IsCollision(GameObject go)
	{
		if (go == null)
			return false;
		if (owner != null && go == owner.goMine)
			return false;
		if (_lsCollision.Contains(go))
			return false;

		_lsCollision.Add(go);
		return true;
	}

	public void ClearCollision()
	{
		_lsCollision.Clear();
	}

	void OnTriggerEnter(Collider c)
	{
		_TriggerEnter(c);
		if (_cbTrigger != null)
			_cbTrigger(c, CTriggerType.ENTER);
	}

	void OnTriggerStay(Collider c)
	{
		_TriggerStay(c);
		if (_cbTrigger != null)
			_cbTrigger(c, CTriggerType.STAY);
	}

	void OnTriggerExit(Collider c)
	{
		if (_cbTrigger != null)
			_cbTrigger(c, CTriggerType.EXIT);
	}

	protected virtual void _TriggerEnter(Collider c) { }
	protected virtual void _TriggerStay(Collider c) { }
}
