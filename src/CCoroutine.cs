using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Component that switches its coroutines and invokes on and off by name. Switching one on stops
/// the running one of the same name first, so it starts over.
/// </summary>
public class CCoroutine : CComponent
{
	// running coroutines started from an IEnumerator, by the name of the method that made them
	private Dictionary<string, IEnumerator> _dicRoutines = new Dictionary<string, IEnumerator>();

	public void _SwitchCoroutine(string name, bool on)
	{
		_SwitchCoroutine(name, null, on);
	}

	public void _SwitchCoroutine(string name, object param, bool on = true)
	{
		StopCoroutine(name);
		if (!on) return;

		if (param == null) StartCoroutine(name);
		else StartCoroutine(name, param);
	}

	public void _SwitchCoroutine(IEnumerator routine, bool on = true)
	{
		// An iterator's type stands for the method that made it, so a fresh one stops the running one.
		string name = routine.GetType().Name;
		IEnumerator running;
		if (_dicRoutines.TryGetValue(name, out running))
		{
			StopCoroutine(running);
			_dicRoutines.Remove(name);
		}
		if (!on) return;

		_dicRoutines[name] = routine;
		StartCoroutine(routine);
	}

	public void _SwitchInvoke(string name, bool on, float time = 0f)
	{
		CancelInvoke(name);
		if (on) Invoke(name, time);
	}

	public void _StopAllCoroutines()
	{
		StopAllCoroutines();
		_dicRoutines.Clear();
	}
}
