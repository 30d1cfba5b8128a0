/*
 * InitSetting stores a delay and starts a coroutine. After that many seconds, the coroutine sends
 * SendmgrRanmdomDisappear with this transform to the components on this game object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ObjDestroyTimeSetting : CCoroutine {
    float fDisappearsTime;

    public ObjDestroyTimeSetting() {

    }

    public void InitSetting(float disTime) {

        fDisappearsTime = disTime;

        StartCoroutine( "DisappearsMon", fDisappearsTime);

    }

    IEnumerator DisappearsMon(float time) {
        
        yield return new WaitForSeconds(time);

        SendMessage("SendmgrRanmdomDisappear", transform );
    }

}
