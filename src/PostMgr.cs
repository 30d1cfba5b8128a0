/*
 * Keeps the player's mail list, merges server packets into it by server id, and mirrors the count
 * on a lobby alarm icon. The instance is found by name, or created and kept across scene loads.
 * Clear drops the static reference and destroys the object, so the next PTR access rebuilds it.
 */
using UnityEngine;
using System.Collections.Generic;

public class PostMgr : MonoBehaviour
{
    static PostMgr _Mgr;

    public static PostMgr PTR
    {
        get
        {
            if (null == _Mgr)
            {
                GameObject _goPostMgr = GameObject.Find("PostMgr");

                if (_goPostMgr != null)
                {
                    _Mgr = _goPostMgr.GetComponent<PostMgr>();
                }
                else
                {
                    _goPostMgr = Utils.NewGameObject("PostMgr");
                    _Mgr = _goPostMgr.AddComponent<PostMgr>();
                    Utils.DontDestroyOnLoad(_goPostMgr);
                }                            
            }
            return _Mgr;
        }
    }

    public GameObject _goLobbyAlarmIcon;

    public List<NetPostData> _lsPostData = new List<NetPostData>();

    public void Clear() 
    {
        if( (  null != _Mgr ) )
        {
            _Mgr = null;
        }
        Destroy(this.gameObject);
    }

    public void cbPostInfo(object Packet)
    {
        // The packet must be a List<NetPostData>; any other type throws InvalidCastException.
        List<NetPostData> _lsInPostData = (List<NetPostData>)Packet;

        bool bFind = false;

        for (int i = 0; i < _lsInPostData.Count; i++)
        {
            // The inner loop does not stop at a match, so every stored entry with that id is
            // refreshed. Example: incoming ids 5 and 9 against a stored id 5 refresh entry 5 and
            // append entry 9.
            for (int j = 0; j < _lsPostData.Count; j++)
            {
                if( _lsInPostData[i]._ServerID == _lsPostData[j]._ServerID )
                {
                    _lsPostData[j].Init(_lsInPostData[i]);   
                    bFind = true;
                }
            }

            if( !bFind )
            {
                _lsPostData.Add(_lsInPostData[i]);
            }

            // Reset for each incoming item so that one match does not hide later new items.
            bFind = false;
        }


        if (null != _goLobbyAlarmIcon)
        {
            SetAlarmCount();
        }
    }

    public void RemovePost(int serverId)
    {
        for (int i = 0; i < _lsPostData.Count; ++i)
        {
            if (_lsPostData[i]._ServerID == serverId)
            {
                // Only the first entry with that id is removed.
                _lsPostData.RemoveAt(i);
                SetAlarmCount();
                break;
            }
        }
    }

    public void SetAlarmCount()
    {
        if (_goLobbyAlarmIcon == null)
        {
            return;
        }
        // Expects a child named lbTxt holding a UILabel under the icon.
        UILabel label = Utils.GetGameObject(_goLobbyAlarmIcon, "lbTxt").GetComponent<UILabel>();
        if (_lsPostData.Count != 0)
        {
            SoundSpeaker.Inst.Play("Sound/UI/sound_take_post");

            ObjectUtils.SetActive(_goLobbyAlarmIcon, true);

            label.text = string.Format("{0}",  _lsPostData.Count);
            OperatorController.Inst.EventPost(_lsPostData.Count);
        }
        else
        {
            OperatorController.Inst.EventPost(0);
            ObjectUtils.SetActive(_goLobbyAlarmIcon, false);
        }
    }
}
