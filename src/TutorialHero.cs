/*
 * Runs the hero tutorial, stepping through its layers one wait at a time when a mission check
 * passes, then showing the world map guide and ending. showTutorial calls the base first and
 * starts the sequence only if _bIsPlaying is not already set.
 */
using UnityEngine;
using System.Collections;

public class TutorialHero : TutorialController
{
    public override void showTutorial(TutorialOrder group)
    {
        base.showTutorial(group);

        if (_bIsPlaying == true)
            return;

        StartCoroutine(ShowTutorial());
        // The flag is set only after StartCoroutine returns, by which time the coroutine has run
        // up to its first wait.
        _bIsPlaying = true;
    }
    private IEnumerator ShowTutorial()
    {
        // Layers 0–18 run only when mission 176 is Complete. Otherwise the sequence goes straight
        // to the world map guide. Completion is not saved in this method.
        if (MissionMgr.PTR.GetResultMissionList(176) == MissionStateType.Complete)
        {
            ShowLayer(0);
            // WaitingLoop runs as a nested coroutine and is yielded, so each layer waits for it to
            // finish before the next one is shown.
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

            ShowLayer(12);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(13);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(14);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(15);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(16);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(17);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(18);
            yield return StartCoroutine(WaitingLoop());
        }       

        // The guide and EndTutorial follow each other directly, with no wait between them.
        ShowWorldmapGuide();

        EndTutorial();
    }
}
