using UnityEngine;

/// <summary>
/// The object that UI sounds and the background music play from. It is made on first use and
/// kept across scenes.
/// </summary>
public class SoundSpeaker : MonoBehaviour
{
    private static SoundSpeaker _Inst = null;
    private string _strBgmName = null;

    public static SoundSpeaker Inst
    {
        get
        {
            if (_Inst == null)
            {
                GameObject go = new GameObject("SoundSpeaker");
                DontDestroyOnLoad(go);
                _Inst = go.AddComponent<SoundSpeaker>();
            }
            return _Inst;
        }
    }

    public void Play(string path)
    {
        SoundMgr.PTR.Play(gameObject, SoundType.EFFECT, path, false);
    }

    /// <summary>
    /// One music plays at a time: the one before is stopped.
    /// </summary>
    public void PlayBGM(string path)
    {
        if (_strBgmName != null)
            SoundMgr.PTR.Stop(_strBgmName);
        _strBgmName = System.IO.Path.GetFileName(path);
        SoundMgr.PTR.Play(gameObject, SoundType.BGM, path, true);
    }

    /// <summary>
    /// The sound table row with the sound's number names the file.
    /// </summary>
    public void PlayUISound(UIEffectSound eSound)
    {
        SoundTbl tbl = SoundTblMgr.PTR.Find((int)eSound);
        if (tbl != null)
            Play(tbl.srFile_Name);
    }
}
