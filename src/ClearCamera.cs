using UnityEngine;

/// <summary>
/// The camera move played on a stage clear: it goes to the hero's clear spot and plays the clip
/// named after the hero.
/// </summary>
public class ClearCamera : MonoBehaviour
{
	private Animation _ani;

	void Awake()
	{
		_ani = GetComponentInChildren<Animation>();
	}

	public void OnClearCamera(HeroType type, Transform pos)
	{
		if (pos)
		{
			transform.position = pos.position;
			transform.rotation = pos.rotation;
		}

		gameObject.SetActive(true);

		if (_ani == null) return;

		string clip = type.ToString();
		if (_ani[clip] != null) _ani.Play(clip);
		else _ani.Play();
	}
}
