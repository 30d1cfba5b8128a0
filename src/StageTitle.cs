/*
 * Plays a stage-title banner: it fades in a background, fades the title, shows particles, pops the
 * title up in scale, then calls the end callback and hides itself. Action relies on a _cbEnd
 * assigned beforehand and puts the index and name into their labels; ActionWorldboss takes its
 * callback as an argument and fills the same labels with top and bottom text.
 */
using UnityEngine;
using System;
using System.Collections;

public class StageTitle : MonoBehaviour {

    public Action _cbEnd;

    public UILabel _lbStageIdx;
    public UILabel _lbName;

    public ParticleRenderQueue queue;

    public GameObject _goStageTitle;
    public GameObject _goParticle;
    public GameObject _goFadeBg;

    /// <summary>
    /// Queue 4000 is Unity's Overlay value, so every child mesh and the particles draw after
    /// ordinary transparent geometry.
    /// </summary>
    private void Awake()
    {
        MeshRenderer[] arRenderer = GetComponentsInChildren<MeshRenderer>();
        for (int i = 0; i < arRenderer.Length; ++i)
        {
            arRenderer[i].GetComponent<Renderer>().material.renderQueue = 4000;
        }

        queue.SetRenderQueue(4000);

        ObjectUtils.SetActive(_goParticle, false);
    }

    public void Action(string stageIdx, string stageName)
    {
        // With both strings empty, no animation plays: the callback fires and the object is hidden
        // at once.
        if (stageIdx == string.Empty && stageName == string.Empty)
        {
            _cbEnd();
            ObjectUtils.SetActive(gameObject, false);
            return;
        }

        _lbName.text = stageName;
        _lbStageIdx.text = stageIdx;

        StartCoroutine("SendCollback");
    }

    /// <summary>
    /// Timeline: 2 + 1.5 + 1.5 + 0.2 = 5.2 s before _cbEnd fires and the object is hidden.
    /// </summary>
    IEnumerator SendCollback()
    {
        ActionUI.SwitchActionAlpha(_goFadeBg, true, 0.5f, 4f);

        yield return new WaitForSeconds(2f);
        ActionUI.SwitchActionAlpha(_goStageTitle, false, 0.3f);

        yield return new WaitForSeconds(1.5f);
        ObjectUtils.SetActive(_goParticle, true);

        yield return new WaitForSeconds(1.5f);
        ActionUI.SwitchActionAlpha(_goStageTitle, true, 0.1f);
        ActionUI.ActionScale(_goStageTitle, Vector3.one, new Vector3(5f, 5f, 5f), 0.2f);

        yield return new WaitForSeconds(0.2f);

        _cbEnd();
        ObjectUtils.SetActive(gameObject, false);
    }

    public void ActionWorldboss(string topStr, string bottonStr, Action cbEnd)
    {
        if (topStr == string.Empty && bottonStr == string.Empty)
        {
            cbEnd();
            ObjectUtils.SetActive(gameObject, false);
            return;
        }

        _lbStageIdx.text = topStr;
        _lbName.text = bottonStr;
        // Stored so SendWorldbossCollback can call it.
        _cbEnd = cbEnd;

        StartCoroutine("SendWorldbossCollback");
    }

    /// <summary>
    /// Timeline: 2 + 2.5 + 2.5 = 7 s before the callback fires. Unlike SendCollback, the callback
    /// runs before the 0.2 s scale wait, and the object is hidden afterwards.
    /// </summary>
    IEnumerator SendWorldbossCollback()
    {
        yield return new WaitForSeconds(2f);
        ActionUI.SwitchActionAlpha(_goStageTitle, false, 0.5f);

        yield return new WaitForSeconds(2.5f);
        ObjectUtils.SetActive(_goParticle, true);

        yield return new WaitForSeconds(2.5f);
        ActionUI.SwitchActionAlpha(_goStageTitle, true, 0.1f);
        ActionUI.ActionScale(_goStageTitle, Vector3.one, new Vector3(5f, 5f, 5f), 0.2f);

        _cbEnd();

        yield return new WaitForSeconds(0.2f);
        ObjectUtils.SetActive(gameObject, false);
    }
}
