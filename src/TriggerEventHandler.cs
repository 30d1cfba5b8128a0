/*
 * Forwards trigger enter, stay and exit events to one callback, but only for colliders that pass
 * an optional single-collider filter and an optional layer list. Every SetCb overload starts with
 * Reset, so each call replaces the callback and all filters.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TriggerEventHandler : BaseBehaviour
{
	public void Reset()
	{
		this._cbEvent = null;
		this._cTargetCollider = null;
		this._lsTargetLayer.Clear();
	}

	public void SetCb(Action<CTriggerType, Collider> cb)
	{
		this.Reset();
		this._cbEvent = cb;
	}

	public void SetCb(Action<CTriggerType, Collider> cb, Collider targetCollider)
	{
		this.SetCb(cb);
		this._cTargetCollider = targetCollider;
	}

	public void SetCb(Action<CTriggerType, Collider> cb, int targetLayer)
	{
		this.SetCb(cb);
		// Negative layers and layers already listed are skipped.
		if (!this._lsTargetLayer.Contains(targetLayer) && targetLayer >= 0)
		{
			this._lsTargetLayer.Add(targetLayer);
		}
	}

	public void SetCb(Action<CTriggerType, Collider> cb, List<int> liTargetLayer)
	{
		this.SetCb(cb);
		int count = liTargetLayer.Count;
		for (int i = 0; i < count; i++)
		{
			if (!this._lsTargetLayer.Contains(liTargetLayer[i]) && liTargetLayer[i] >= 0)
			{
				this._lsTargetLayer.Add(liTargetLayer[i]);
			}
		}
	}

	private bool _IsTarget(Collider c)
	{
		// A set target collider rejects every other collider before layers are checked.
		if (this._cTargetCollider != null && this._cTargetCollider != c)
		{
			return false;
		}
		// An empty list accepts any layer; e.g. with {8}, a collider on layer 8 passes and one on
		// layer 0 does not.
		if (this._lsTargetLayer.Count == 0)
		{
			return true;
		}
		for (int i = 0; i < this._lsTargetLayer.Count; i++)
		{
			if (this._lsTargetLayer[i] == c.gameObject.layer)
			{
				return true;
			}
		}
		return false;
	}

	private Action<CTriggerType, Collider> _cbEvent { get; set; }

	private void OnTriggerEnter(Collider c)
	{
		// Nothing fires until a SetCb call supplies a callback.
		if (this._cbEvent == null)
		{
			return;
		}
		if (!this._IsTarget(c))
		{
			return;
		}
		this._cbEvent(CTriggerType.ENTER, c);
	}

	private void OnTriggerStay(Collider c)
	{
		if (this._cbEvent == null)
		{
			return;
		}
		if (!this._IsTarget(c))
		{
			return;
		}
		this._cbEvent(CTriggerType.STAY, c);
	}

	private void OnTriggerExit(Collider c)
	{
		if (this._cbEvent == null)
		{
			return;
		}
		if (!this._IsTarget(c))
		{
			return;
		}
		this._cbEvent(CTriggerType.EXIT, c);
	}

	[SerializeField]
	private Collider _cTargetCollider;

	[SerializeField]
	private List<int> _lsTargetLayer = new List<int>();
}
