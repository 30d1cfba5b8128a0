/*
 * Plays clips on the AudioSource components of given objects and remembers each source it used,
 * with the sound's type and own volume. Play reuses or adds a source, records it, sets its volume
 * and starts it. Setting BgmVolume or EffectVolume walks those records to recompute every volume.
 * Stop and StopAll act on every remembered source, while IsPlaying checks only the object passed.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays clips through an AudioSource on the object given. The volume of each sound is its own
/// volume times this manager's volume for its type times the option volume (0 with sound off).
/// </summary>
public sealed class SoundMgr
{
    /// <summary>
    /// One remembered source; fVolume is kept so a later volume change is applied to the sound's
    /// own volume again.
    /// </summary>
    class Playing
    {
        public AudioSource src;
        public SoundType eType;
        public float fVolume;
    }

    private static SoundMgr _Mgr = null;
    private List<Playing> _lsPlaying = new List<Playing>();
    private float _fBgmVolume = 1f;
    private float _fEffectVolume = 1f;

    private SoundMgr() { }

    public static SoundMgr PTR
    {
        get
        {
            if (_Mgr == null)
                _Mgr = new SoundMgr();
            return _Mgr;
        }
    }

    public float BgmVolume
    {
        get { return _fBgmVolume; }
        set { _fBgmVolume = value; _UpdateVolumes(); }
    }

    public float EffectVolume
    {
        get { return _fEffectVolume; }
        set { _fEffectVolume = value; _UpdateVolumes(); }
    }

    public void Play(GameObject go, SoundType eType, string path, bool loop)
    {
        Play(go, eType, KSPlugins.KSResource.AssetBundleInstantiate<AudioClip>(path, false), loop, 1f);
    }

    public void Play(GameObject go, SoundType eType, AudioClip clip, bool loop = false, float volume = 1f)
    {
        if (go == null || clip == null)
            return;

        // A source already holding this clip, or an idle one, is reused before a new one is added.
        AudioSource src = null;
        // The first source that holds this clip or is idle wins, so a source already playing the
        // same clip is restarted instead of getting a second source beside it.
        foreach (AudioSource s in go.GetComponents<AudioSource>())
        {
            if (s.clip == clip || !s.isPlaying)
            {
                src = s;
                break;
            }
        }
        if (src == null)
            src = go.AddComponent<AudioSource>();

        // Each source has one record; reusing a source overwrites its type and volume.
        Playing p = _lsPlaying.Find(x => x.src == src);
        if (p == null)
        {
            p = new Playing();
            p.src = src;
            _lsPlaying.Add(p);
        }
        p.eType = eType;
        p.fVolume = volume;

        src.clip = clip;
        src.loop = loop;
        src.volume = volume * _TypeVolume(eType);
        src.Play();
    }

    public void Stop(string name)
    {
        // Sources destroyed with their objects compare equal to null and are dropped before their
        // clip is read.
        _lsPlaying.RemoveAll(p => p.src == null);
        foreach (Playing p in _lsPlaying)
        {
            if (p.src.clip != null && p.src.clip.name == name)
                p.src.Stop();
        }
    }

    public void StopAll()
    {
        _lsPlaying.RemoveAll(p => p.src == null);
        foreach (Playing p in _lsPlaying)
            p.src.Stop();
    }

    public bool IsPlaying(GameObject go, string name)
    {
        if (go == null)
            return false;

        foreach (AudioSource s in go.GetComponents<AudioSource>())
        {
            if (s.isPlaying && s.clip != null && s.clip.name == name)
                return true;
        }
        return false;
    }

    public void Clear()
    {
        StopAll();
        // After stopping, every source is forgotten, so later volume changes no longer reach them.
        _lsPlaying.Clear();
    }

    private float _TypeVolume(SoundType eType)
    {
        OptionMgr opt = OptionMgr.PTR;
        // With sound off every sound gets 0. Types other than BGM use the effect volumes; a BGM at
        // 0.5 with BgmVolume 0.8 and option volume 0.5 plays at 0.2.
        if (!opt._bActiveSound)
            return 0f;
        return eType == SoundType.BGM ? _fBgmVolume * opt.fBgmVolume : _fEffectVolume * opt.fEffVolume;
    }

    private void _UpdateVolumes()
    {
        _lsPlaying.RemoveAll(p => p.src == null);
        foreach (Playing p in _lsPlaying)
            p.src.volume = p.fVolume * _TypeVolume(p.eType);
    }
}
