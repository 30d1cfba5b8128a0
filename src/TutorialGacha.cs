/*
 * Runs the gacha tutorial: layers 0 to 2 in order, closing layers 1 and 2 after their waits, then
 * saves completion and ends.
 */
using UnityEngine;
using System.Collections;

public class TutorialGacha : TutorialController
{
    public override void showTutorial(TutorialOrder group)
    {
        base.showTutorial(group);

        if (_bIsPlaying == true)
            return;

        StartCoroutine(ShowTutorial());
        _bIsPlaying = true;
    }
    private IEnumerator ShowTutorial()
    {
        ShowLayer(0);
        yield return StartCoroutine(WaitingLoop());

        ShowLayer(1);
        yield return StartCoroutine(WaitingLoop());
        // Layer 1 is closed and one more wait runs before layer 2 appears.
        CloseLayer(1);
        yield return StartCoroutine(WaitingLoop());

        ShowLayer(2);
        yield return StartCoroutine(WaitingLoop());
        CloseLayer(2);
        
        TutorialMgr.PTR.SaveComplateTutorial(TutorialOrder.Gacha);
        EndTutorial();
    }
}
