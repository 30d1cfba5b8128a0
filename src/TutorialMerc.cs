/*
 * Runs the mercenary tutorial: when its mission check passes it steps through layers 0 to 15, each
 * held until WaitingLoop finishes, and in either case then switches the lobby to Home and shows
 * the world map guide. This method saves no completion.
 */
using UnityEngine;
using System.Collections;

public class TutorialMerc : TutorialController
{
    public override void showTutorial(TutorialOrder group)
    {
        base.showTutorial(group);

        if (_bIsPlaying == true)
            return;
        
        // The flag is set after StartCoroutine returns, so a second call while playing runs only
        // the base showTutorial.
        StartCoroutine(ShowTutorial());
        _bIsPlaying = true;
    }
    private IEnumerator ShowTutorial()
    {
        // Layers 0–15 run only when mission 177 is Complete.
        if (MissionMgr.PTR.GetResultMissionList(177) == MissionStateType.Complete)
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

            ShowLayer(12);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(13);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(14);
            yield return StartCoroutine(WaitingLoop());

            ShowLayer(15);
            yield return StartCoroutine(WaitingLoop());
        }

        // Reached on both branches: Home opens with HideBackStack before the world map guide is
        // shown.
        LobbyUIController.Inst.setUI(UIKey.Home, StackOption.HideBackStack);

        ShowWorldmapGuide();
    }
}
