/*
 * Each frame, adds frame time to the stage statistics' play time and shows its DPS in the label,
 * switching itself off for the rest of the scene in the infinite dungeon.
 */
using UnityEngine;

public class StageDpsUpdator : MonoBehaviour {

	public UILabel DpsLabel;
    public float lastUpdateValue;

	void Update () {
        if (Application.loadedLevelName == "Stage_InfiniteDungeon")
        {
            enabled = false;
            return;
        }
        if (StageMgr.PTR.pStatistics != null)
        {
            StageMgr.PTR.pStatistics.fPlayTime += Time.deltaTime;
            if (StageMgr.PTR.pStatistics.fPlayTime > float.Epsilon)
            {
                // The format pads to four integer digits and two decimals, so a DPS of 12.3 shows
                // as 0012.30.
                DpsLabel.text = string.Format("{0:0000.00}", StageMgr.PTR.pStatistics.fDps);
            }
            else
            {
                DpsLabel.text = "0000.00";
            }
        }
	}
}
