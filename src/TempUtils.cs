/*
 * Two static helpers for UI code: one reads how many of an item the player holds, the other tints
 * a label by whether an amount is enough.
 */
using UnityEngine;

public class TempUtils
{
    /// <summary>
    /// Looks up by item table id, not server id; when the player holds none, 0 is returned.
    /// </summary>
    public static int GetItemCnt(int itemId)
    {
        ItemInfo itemInfo = InfoMgr.PTR.GetItemInfoFromItemId(itemId);
        if(itemInfo == null)
        {
            return 0;
        }

        return itemInfo.iCount;
    }

    /// <summary>
    /// Only the label colour changes; the caller decides whether the amount is enough.
    /// </summary>
    public static void SetEnoughColor(UILabel lb, bool isEnough)
    {
        if(isEnough)
        {
            lb.color = Const.COLOR_ENOUGH;
        }
        else
        {
            lb.color = Const.COLOR_NOT_ENOUGH;
        }
    }
}
