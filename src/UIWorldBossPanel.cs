/*
 * Keeps a single selection in the world boss exchange list. initExchangeListItems collects the
 * ExchangeItem children of "Grid" and gives each its array index and the list click callback.
 * Clicking an item toggles it and deselects any previous one. The exchange button needs a
 * selection, then asks for confirmation and clears the selection after any answer.
 */
using UnityEngine;

public class UIWorldBossPanel : UIBase.MainPanel
{
    [SerializeField] UIScrollView mExchangeScrollView;

    ExchangeItem[] mExchangeItemList;
    /// <summary>
    /// -1 means nothing is selected, and every handler checks for a negative value before indexing
    /// the array.
    /// </summary>
    int mSelectedExchangeItemIdx = -1;

    void initExchangeListItems()
    {
        Transform itemTable = mExchangeScrollView.transform.FindChild("Grid");
        mExchangeItemList = new ExchangeItem[itemTable.childCount];
        for(int i = 0; i < itemTable.childCount; ++i)
        {
            mExchangeItemList[i] = ObjectUtils.GetChild<ExchangeItem>(itemTable, i);
            // The stored index equals the array position, so handlers can use item.index directly
            // into mExchangeItemList.
            mExchangeItemList[i].index = i;
            mExchangeItemList[i].onClick = onClickExchangeList;
        }
    }

    void resetVariables()
    {
        mSelectedExchangeItemIdx = -1;
    }



    #region click event handler

    void onClickExchange(GameObject btn)
    {
        // if item is not selected, display message and exit 
        if(mSelectedExchangeItemIdx < 0)
        {
            mUIController.showMsg("Item is not selected", true, null);
            return;
        }

        // The callback clears the selection whichever option the player picks.
        mUIController.showYesNoQuestion(Localize.Get("wb_ask_exchange_msg"), (QuestionBox.Select obj) =>
            {
                clearSelected();
            }
        );

    }

    void onClickExchangeList(ExchangeItem item)
    {
        // clear selected
        if (mSelectedExchangeItemIdx == item.index)
            clearSelected();
        else
        {
            // clear previous selected item
            if(mSelectedExchangeItemIdx >= 0)
                mExchangeItemList[mSelectedExchangeItemIdx].setSelected(false);

            // selected new item
            mSelectedExchangeItemIdx = item.index;
            mExchangeItemList[mSelectedExchangeItemIdx].setSelected(true);
        }
    }

    void clearSelected()
    {
        if (mSelectedExchangeItemIdx < 0)
            return;

        mExchangeItemList[mSelectedExchangeItemIdx].setSelected(false);
        mSelectedExchangeItemIdx = -1;
    }



    #endregion

}
