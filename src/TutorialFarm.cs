/*
 * Runs the farm tutorial as a coroutine: it sends a start signal, steps through layers 0 to 21 in
 * order, then saves completion and ends the tutorial. showTutorial checks _bIsPlaying so that only
 * the first call starts the sequence.
 */
using UnityEngine;
using System.Collections;

public class TutorialFarm : TutorialController
{
    public override void showTutorial(TutorialOrder group)
    {
        // The base call runs on every invocation, before the playing check.
        base.showTutorial(group);

        if (_bIsPlaying == true)
            return;

        StartCoroutine(ShowTutorial());
        // The flag is set after StartCoroutine returns; by then the coroutine has already run to
        // its first wait, so the start signal and layer 0 come first.
        _bIsPlaying = true;
    }
    private IEnumerator ShowTutorial()
    {
        // 신호 전송
        TutorialMgr.PTR.C2STutorialStartSign(TutorialOrder.FARM);

        ShowLayer(0);
        // Yielding the nested WaitingLoop holds each layer until it finishes before the next
        // ShowLayer.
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

        ShowLayer(19);
        yield return StartCoroutine(WaitingLoop());

        ShowLayer(20);
        yield return StartCoroutine(WaitingLoop());

        ShowLayer(21);
        yield return StartCoroutine(WaitingLoop());

        // Completion is saved only after layer 21's wait returns; stopping the coroutine earlier
        // leaves it unsaved.
        TutorialMgr.PTR.SaveComplateTutorial(TutorialOrder.FARM);
        EndTutorial();
    }
}
