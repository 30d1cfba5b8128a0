/*
 * Wraps a legacy Animation component, found on the object or else in its children, and drives it
 * by clip name. Init caches every animation state and clip into two lists, and the lookup helpers
 * search those lists by exact name, by index or by lower-case substring. Play helpers stop
 * everything and start one clip, while cross-fade helpers blend into it; both record the active
 * name in _srAniName. Overloads that take a wrap mode set the component-wide wrap mode first.
 */
using UnityEngine;
using System.Collections.Generic;

public class CAnimation : CCoroutine
{
	public string  _srAniName;
	
	protected  Animation  _Ani;
	protected Animation MoveAni;
	public float _fAniSpeed = 1f;
	#region	getter & setter

    public List<AnimationState> _lsAniStates = new List< AnimationState>();
    public List<AnimationClip> _lsAniClips = new List<AnimationClip>();
	#endregion
	
	#region SendMessage self
	public void SmPlayRandomAni()
	{
		_PlayRandom();
	}
	
	/// <summary>
	/// Sets every state's speed and stores it in _fAniSpeed. The clip overload below changes one
	/// state only and leaves _fAniSpeed alone.
	/// </summary>
	public void SetAnimationSpeed(float speed)
	{
		if(false == _Ani)
		{
			return;
		}
		
		_fAniSpeed = speed;
		foreach(AnimationState anima in _Ani)
		{
			anima.speed = speed;
		}
	}
	
	public void SetAnimationSpeed(AnimationClip clip , float speed)
	{
		if(false == _Ani)
		{
			return;
		}
		
		if(false == clip)
		{
			return;
		}
		
		AnimationState anima = _Ani[clip.name];
		
		anima.speed = speed;
	}
	#endregion
	
	/// <summary>
	/// The lists are only appended to, so each further call adds another copy of every state and
	/// clip. The default name starts as the component's clip and is replaced by the last state
	/// whose name contains Idle; for example, states Run, Idle01 and Idle02 end on Idle02.
	/// </summary>
	public void InitAni()
	{
		_Ani = animation;
		if(false == _Ani)
		{
			_Ani = gameObject.GetComponentInChildren<Animation>();
		}
		
		if(_Ani.clip)
		{
			_srAniName = _Ani.clip.name;
		}
		
		foreach(AnimationState state in _Ani)
		{
            _lsAniStates.Add(state);
            _lsAniClips.Add(state.clip);
			if(state.name.Contains("Idle"))
			{
				_srAniName = state.name;
			}// if end
		}// foreach end
		
		_PlayAni(_srAniName);
	}// InitAni end
	
	/*
     * override
     */
    protected virtual void _InitAni()
    {
        // Uses the same lookup and caching as InitAni, but returns early when no Animation exists,
        // skips the Idle choice and starts nothing.
        _Ani = animation;
		if(null == _Ani)
		{
			_Ani = gameObject.GetComponentInChildren<Animation>();
		}
        if (null == _Ani) return;
        if (_Ani.clip != null)
        {
            _srAniName = _Ani.clip.name;
        }
        foreach (AnimationState state in _Ani)
        {
            _lsAniStates.Add(state);
			_lsAniClips.Add(state.clip);
        }
    } // _InitAni
	
       /// <summary>
       /// Looks for a child named Move and keeps its Animation in MoveAni; nothing changes if the
       /// child is absent.
       /// </summary>
       protected virtual void IniMoveAni()
       {
               var moverTrans = tfMine.Find("Move");
               if (null == moverTrans)
                   return;
               
               if (null != moverTrans.gameObject)
               {
                      MoveAni = moverTrans.gameObject.animation;
                       if (null == MoveAni)
                               MoveAni = moverTrans.gameObject.GetComponent<Animation>();
               }        
       }
    /*
     * methods
     */
    protected AnimationClip _FindClip(string s)
    {
        for (int i = 0; i < _lsAniClips.Count; ++i)
        {
            AnimationClip pClip = _lsAniClips[i];
            if (s == pClip.name) return pClip;
        }
        return null;
    } // _FindClip
	
	// find animation length.
	protected float _GetClipLength(string s)
	{
		for (int i = 0; i < _lsAniClips.Count; ++i)
		{
			AnimationClip pClip = _lsAniClips[i];
			if (s == pClip.name) return pClip.length;
		}
		// A name with no cached clip yields 0, the same result as a zero-length clip.
		return 0;
	}// _GetClipLength end
	
	protected AnimationClip _FindClip(int index)
	{
		int count = _lsAniClips.Count;
		
		if (count == 0) return null;
		
		if (index >= count) return null;
		
		AnimationClip clip = _lsAniClips[index];
		if(false == clip)
		{
			return null;
		}
		return clip;
	}// _FindClip end
	
	protected AnimationClip _FindClipName(string name)
	{
		int count = _lsAniClips.Count;
		
		if (count == 0) return null;

		for(int i=0;i<count;i++)
		{
			if(_lsAniClips[i].name != name)
			{
				continue;
			}// if end
			
			AnimationClip clip = _lsAniClips[i];
			if(clip)
			{
				return clip;
			}// if end
		}// for end
		
		return null;
	}// _FindClipName end

    protected AnimationClip _FindClipContains(string s)
    {
        for (int i = 0; i < _lsAniClips.Count; ++i)
        {
            AnimationClip pClip = _lsAniClips[i];
            // Only the clip name is lowered, so s must already be lower case to match: "idle"
            // finds "Attack_Idle", but "Idle" never matches.
            if (pClip.name.ToLower().Contains(s)) return pClip;
        }
        return null;
    } // _FindClipContains

    protected void _PlayAni(string s)
    {
        if (false == _Ani) return;
       
		// Stopping first ends every other state at once, with no blend.
		_Ani.Stop();
        _Ani.Play(s);
        _srAniName = s;
    } // _PlayAni
	
	protected void _PlayAni(AnimationClip c, WrapMode w)
	{
		if (false == _Ani || false == c) return;
		_Ani.wrapMode = w;
		_Ani.clip = c;
		_PlayAni(c.name);
	}
	
	protected void _PlayAni(string s, WrapMode w)
    {
        if (false == _Ani) return;
        if (string.IsNullOrEmpty(s)) return;
		
		_Ani.wrapMode = w;
        _PlayAni(s);
    } // _PlayAni

    protected void _CrossFade(string s)
    {
        if (false == _Ani) return;
        // A state that is already playing is restarted through _PlayAni instead of cross-fading
        // into itself; otherwise the blend lasts 0.3 seconds.
        if (_Ani.IsPlaying(s))
        {
            _PlayAni(s);
            return;
        }
        _Ani.CrossFade(s, 0.3f);
        _srAniName = s;
    } // _CrossFade
	
	protected void _CrossFade(string s, WrapMode w)
    {
        if (false == _Ani) return;
        _Ani.wrapMode = w;
        _CrossFade(s);
    }
	
	protected void _CrossFade(string s, float fadeLength)
	{
		if (false == _Ani) return ;
		if (_Ani.IsPlaying(s))
		{
			_PlayAni(s);
			return ;
		}
	
		_Ani.CrossFade(s, fadeLength);
		_srAniName = s;
	}
	
	protected void _CrossFade(string s, WrapMode w, float fadeLength)
	{
		if (false == _Ani) return ;
		_Ani.wrapMode = w;
		_CrossFade(s, fadeLength);
	}
	
	protected void _CrossFade(AnimationClip c)
	{
		if (c) _CrossFade(c.name);
	}
	
	protected void _CrossFade(AnimationClip c, WrapMode w)
	{
		if (c) _CrossFade(c.name, w);
	}
	
	protected void _CrossFade(AnimationClip c, float fadeLength)
	{
		if (c) _CrossFade(c.name, fadeLength);
	}
	
	protected void _CrossFade(AnimationClip c, WrapMode w, float fadeLength)
	{
		if (null == c) return ;
		if (false == _Ani) return ;
		// Unlike the other clip overloads, this one also makes c the component's default clip.
		_Ani.clip = c;
		_CrossFade(c.name, w, fadeLength);
	}
	
	protected void _PlayRandom()
	{
		if (_lsAniStates.Count == 0) return;
		
		int iRandIdx = Utils.Random(_lsAniStates.Count);

		AnimationState state = _lsAniStates[iRandIdx];
		_PlayAni(state.name);

		// Schedules _CbEndRandom after the state's clip length in seconds, which does not account
		// for any speed set on the state.
		Invoke("_CbEndRandom", state.length);
	} // _PlayRandom

	protected void _CbEndRandom()
	{
		for (int i = 0; i < _lsAniStates.Count; ++i)
		{
			AnimationState state = _lsAniStates[i];
			// Each state whose name contains Idle is played in turn, and each _PlayAni stops the
			// one before, so the last such state in the list stays playing.
			if (false == state.name.Contains("Idle")) continue;
			
			_PlayAni(state.name);
		}
	} // _CbEndRandom
	
	#region mercenary

	public Animation GetAni()
	{
		return _Ani;
	}
	
	public void _PlayDirectAni(AnimationClip c, WrapMode w)
	{
		if (false == _Ani || false == c)
			return;
		_Ani.wrapMode = w;
		_Ani.clip = c;
		_PlayAni(c.name);
	}//_PlayDirectAni end
	
	#endregion

}
