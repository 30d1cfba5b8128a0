/*
 * Runs the inventory tutorial: when its mission check passes it walks layers 0 to 13 with a wait
 * after each, and in either case finishes by showing the world map guide and ending the tutorial.
 * This method saves no completion.
 */
using UnityEngine;
using System.Collections;

public class TutorialInven : TutorialController
{
    public override void showTutorial(TutorialOrder group)
    {
        base.showTutorial(group);

        if (_bIsPlaying == true)
            return;

        StartCoroutine(ShowTutorial());
        // The flag is set after the coroutine has started, so base.showTutorial runs on every call
        // but the sequence starts only once.
        _bIsPlaying = true;
    }

    private IEnumerator ShowTutorial()
    {
        // Layers 0–13 run only when mission 178 is Complete; otherwise only the world map guide
        // is shown.
        if (MissionMgr.PTR.GetResultMissionList(178) == MissionStateType.Complete)
        {
            ShowLayer(0);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(1);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(2);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(3);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(4);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(5);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(6);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(7);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(8);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(9);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(10);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(11);
            yield return StartCoroutine(WaitingLoop());
            // Layer 11 is closed, then one more wait runs before layer 12 appears.
            CloseLayer(11);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(12);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(13);
            yield return StartCoroutine(WaitingLoop());
        }

        ShowWorldmapGuide();

        EndTutorial();
    }
}
