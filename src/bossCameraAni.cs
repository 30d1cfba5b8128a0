/*
 * Plays camera clips found by name or index, once or looping; _InitAni runs in Awake so clips are
 * ready before either overload is called.
 */
using UnityEngine;

public class bossCameraAni : CAnimation
{
	private void Awake()
	{
		_InitAni();
	}

	public void CameraAniName(string name, bool loop = false)
	{
		AnimationClip clip	= _FindClipName(name);
		// An unknown clip makes the call do nothing.
		if (clip == null)
			return;

		WrapMode wrap		= WrapMode.Once;
		if (loop == true)
			wrap			= WrapMode.Loop;

		_PlayAni(clip, wrap);
	}

	public void CameraAniName(int index, bool loop = false)
	{
		AnimationClip clip	= _FindClip(index);
		if (clip == null)
			return;
		
		WrapMode wrap		= WrapMode.Once;
		if (loop == true)
			wrap			= WrapMode.Loop;

		_PlayAni(clip, wrap);
	}
}
