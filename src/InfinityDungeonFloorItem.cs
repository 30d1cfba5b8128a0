/*
 * Renders one row of a reusable scroll list of infinite-dungeon floors. UpdateData takes an
 * ItemCellData, writes the floor name and a localized floor label, and marks the row as the
 * current floor (selection frame), a cleared floor (clear mark) or a later floor (neither). The
 * floor stored by SetNameAndFloor is the one GetItemPosY compares against when a caller asks for
 * the stored scroll position.
 */
using UnityEngine;

public class InfinityDungeonFloorItem : UIReuseScrollViewCell
{
    UILabel lbName;
    UILabel lbFloor;
	GameObject goClear;
    GameObject goSelFrame;

    public int iIdex;
    public int iFloor;

    public float _fScrollViewPosY = 0f;

    protected override void onCreate()
    {
        base.onCreate();

        this.lbName = Utils.GetGameObject(this.obj, "lbName").GetComponent<UILabel>();
        this.lbFloor = Utils.GetGameObject(this.obj, "lbFloor").GetComponent<UILabel>();
        this.goClear = Utils.GetGameObject(this.obj, "spClear");
        this.goSelFrame = Utils.GetGameObject(this.obj, "spSelFrame");
    }

    public override void UpdateData(IReuseCellData CellData)
    {
        ItemCellData pData = CellData as ItemCellData;
        // Cells fed any other data type keep showing their previous content.
        if (pData == null) return;

        iIdex = pData.Index;

        string srFlooreName = pData.m_srIntinityFloorName;
        int iFloorName = pData.m_iIntinityFloorIndex;        

        SetNameAndFloor(srFlooreName, iFloorName);

        // Each floor is compared with the current floor, e.g. with current floor 5: floor 5 gets
        // the frame, floor 3 the clear mark, and floor 7 neither.
        if (iFloorName == pData.m_iCurrentInfinityFloorIndex)
        {
            SwitchClear(false);
            SwitchSelFrame(true);
        }
        else if (iFloorName < pData.m_iCurrentInfinityFloorIndex)
        {
            SwitchClear(true);
            SwitchSelFrame(false);
        }
        else
        {
            SwitchClear(false);
            SwitchSelFrame(false);
        }
    }

    public void SetNameAndFloor(string name, int floor)
    {
        this.lbName.text = name;
        string sFloor = Localize.Get("txt_infinite_info_floor");

        Language language = OptionMgr.PTR.eLanguage;

        // Korean and Chinese put the number before the word, and English puts it after the word
        // with a space; any other language leaves the label text as it was, though iFloor is still
        // updated.
        switch (language)
        {
            case Language.Korean:
            case Language.Chinese:
                this.lbFloor.text = string.Format("{0}{1}", floor, sFloor);
                break;

            case Language.English:
                this.lbFloor.text = string.Format("{0} {1}", sFloor, floor);
                break;
        }

        iFloor = floor;
    }

    public float GetItemPosY(int floor)
    {
        // Only the cell holding the requested floor returns its stored position; every other cell
        // returns 0.
        if (floor != this.iFloor)
            return 0;

        return _fScrollViewPosY;
    }

    public void SwitchClear(bool isOn)
    {
        ObjectUtils.SetActive(this.goClear, isOn);
    }

    public void SwitchSelFrame(bool isOn)
    {
        ObjectUtils.SetActive(this.goSelFrame, isOn);
    }
}
