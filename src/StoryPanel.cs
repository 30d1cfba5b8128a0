/*
 * Shows story cut scenes on first play only: at the tutorial stage and stage 1 before play, and
 * after clearing stages 10, 20, 30 and 40. Static helpers load that stage's prefab, read every
 * theme event string into a static cache, and keep only the texts of the chosen group. The panel
 * instance then fades in, scrolls its image and shows each line in turn. When the sequence ends,
 * or on any click, it calls the end callback and destroys itself.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;


public class StoryPanel : MonoBehaviour
{
    public Action _cbEnd;

    public GameObject _goImage;
    public GameObject _goFadeBg;

    private UILabel _lbText;

    /// <summary>
    /// Needs a child named "lbText". _vecStory must already hold the lines, since Action reads it.
    /// </summary>
    public void StartStory(Action cbEnd)
    {
        UIEventListener.Get(gameObject).onClick = onClickEvent;

        // 스토리 텍스트 라벨
        _lbText = Utils.GetGameObject(gameObject, "lbText").GetComponent<UILabel>();

        _cbEnd = cbEnd;
        StartCoroutine(Action());
    }

    /// <summary>
    /// Timing: 3 s of fade, then 0.8 s, then 17 s split evenly across the lines. Example: 4 lines
    /// show for 4.25 s each. With no lines, the loop is skipped. A final 5 s fade follows before
    /// the callback.
    /// </summary>
    IEnumerator Action()
    {
        ActionUI.ActionAlphaOn(_goFadeBg, 2.0f);

        yield return new WaitForSeconds(3f);
        ObjectUtils.SetActive(_goImage, true);
        ActionUI.SwitchActionAlpha(_goFadeBg, true, 1.0f);

        yield return new WaitForSeconds(0.8f);
        ActionUI.ActionPositionNoCurve(_goImage, 20f, Vector3.zero, new Vector3(-720f, 0f, 0f), 0f);
        ObjectUtils.SetActive(_lbText, true);

        float deleyTime = 17f / _vecStory.Count;
        for (int i = 0; i < _vecStory.Count; i++)
        {
            _lbText.text = _vecStory[i];
            yield return new WaitForSeconds(deleyTime);
        }

        ActionUI.ActionAlphaOn(_goFadeBg, 3.0f);
        yield return new WaitForSeconds(5f);

        _cbEnd();
        Destroy(gameObject);
    }

    /// <summary>
    /// A click ends the scene at once.
    /// </summary>
    void onClickEvent(GameObject go)
    {
        _cbEnd();
        Destroy(gameObject);
    }

    /// <summary>
    /// Static state shared by every panel; each cut-scene request overwrites it.
    /// </summary>
    static int _iStageId = 0;
    static int _iGroupId = 0;

    struct ThemeEventString
    {
        public int tabldId;
        public int groupId;
        public string text;
    }

    static List<ThemeEventString> _vecAllStory = new List<ThemeEventString>();
    static List<string> _vecStory = new List<string>();

    /// <summary>
    /// When it is not the first play, or the stage has no cut scene, cbEnd runs at once and nothing
    /// is shown.
    /// </summary>
    public static void ShowStageStartCutScene(int stageId, Action cbEnd)
    {
        if (InfoMgr.PTR._pWorldmapInfo.IsFirstPlay == false)
        {
            cbEnd();
            return;
        }

        GameObject finalPrefab = null;

        // 스토리 지문
        switch (stageId)
        {
            // The tutorial stage uses text group 1 and stage 1 uses group 2.
            case Const.TUTORIAL_STAGE_ID:
                finalPrefab = ResourceMgr.PTR.LoadGo("Prefab/UI/StoryPanel00");
                _iGroupId = 1;
                break;
            case 1:
                finalPrefab = ResourceMgr.PTR.LoadGo("Prefab/UI/StoryPanel01");
                _iGroupId = 2;
                break;

            default:
                cbEnd();
                return;
        }

        _iStageId = stageId;
        LoadAllStory();
        CollectStory(_iGroupId);

        if (finalPrefab == null)
        {
            return;
        }

        Utils.AddChild(StageMgr.PTR._gIngameUi, finalPrefab);
        finalPrefab.transform.localPosition = Vector3.zero;

        StoryPanel sp = finalPrefab.GetComponent<StoryPanel>();
        if (sp == null)
        {
            return;
        }

        sp.StartStory(cbEnd);
    }

    public static void ShowStageClearCutScene(int stageId, Action cbEnd)
    {
        if (InfoMgr.PTR._pWorldmapInfo.IsFirstPlay == false)
        {
            cbEnd();
            return;
        }

        GameObject finalPrefab = null;

        // 스토리 지문
        switch (stageId)
        {
            // Clear scenes: stage 10 uses group 3, 20 uses 4, 30 uses 5 and 40 uses 6.
            case 10:
                finalPrefab = ResourceMgr.PTR.LoadGo("Prefab/UI/StoryPanel02");
                _iGroupId = 3;
                break;
            case 20:
                finalPrefab = ResourceMgr.PTR.LoadGo("Prefab/UI/StoryPanel03");
                _iGroupId = 4;
                break;
            case 30:
                finalPrefab = ResourceMgr.PTR.LoadGo("Prefab/UI/StoryPanel04");
                _iGroupId = 5;
                break;
            case 40:
                finalPrefab = ResourceMgr.PTR.LoadGo("Prefab/UI/StoryPanel05");
                _iGroupId = 6;
                break;

            default:
                cbEnd();
                return;
        }

        _iStageId = stageId;
        LoadAllStory();
        CollectStory(_iGroupId);

        if (finalPrefab == null)
        {
            return;
        }

        Utils.AddChild(StageMgr.PTR._gIngameUi, finalPrefab);
        finalPrefab.transform.localPosition = Vector3.zero;

        StoryPanel sp = finalPrefab.GetComponent<StoryPanel>();
        if (sp == null)
        {
            return;
        }

        sp.StartStory(cbEnd);
    }

    /// <summary>
    /// Reads theme event ids 1, 2, 3 and so on until GetThemeEventName returns null, so ids must be
    /// contiguous: the first gap ends the scan. The cache is cleared and rebuilt on each cut scene.
    /// </summary>
    static void LoadAllStory()
    {
        int dummy = 1;
        _vecAllStory.Clear();

        while (true)
        {
            ThemeEventString element = new ThemeEventString();
            element.tabldId = dummy;
            string str = StringMgr.PTR.GetThemeEventName(dummy, out element.text, out element.groupId);
            if (str == null)
            {
                break;
            }

            _vecAllStory.Add(element);
            ++dummy;
        }
    }

    /// <summary>
    /// Keeps the texts of one group in table-id order, which is the order they are shown.
    /// </summary>
    static void CollectStory(int groupId)
    {
        _vecStory.Clear();
        for (int i = 0; i < _vecAllStory.Count; i++)
        {
            if (_vecAllStory[i].groupId != groupId)
            {
                continue;
            }

            string stAdd = _vecAllStory[i].text;
            _vecStory.Add(stAdd);
        }
    }
}
