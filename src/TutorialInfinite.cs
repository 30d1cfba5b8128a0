/*
 * Runs the infinite-mode tutorial: sends a start signal, steps through layers 0 to 9 with a wait
 * after each, then shows layer 10 and at once saves completion and ends.
 */
using UnityEngine;
using System.Collections;

public class TutorialInfinite : TutorialController
{
    public override void showTutorial(TutorialOrder group)
    {
        base.showTutorial(group);

        // A repeat call while playing still runs the base showTutorial but starts no new sequence.
        if (_bIsPlaying == true)
            return;

        StartCoroutine(ShowTutorial());
        _bIsPlaying = true;
    }
    private IEnumerator ShowTutorial()
    {
        // 신호 전송
        TutorialMgr.PTR.C2STutorialStartSign(TutorialOrder.INFINITE);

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

        // Layer 10 gets no WaitingLoop, so saving and EndTutorial run in the same frame it is
        // shown.
        ShowLayer(10);

        TutorialMgr.PTR.SaveComplateTutorial(TutorialOrder.INFINITE);
        EndTutorial();
    }
}
