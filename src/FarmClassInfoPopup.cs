/*
 * Builds a popup with the player's farm class, experience and VIP level, plus two reward tables
 * for the farm map stored in FarmLobbyPanel.Inst.SelectMapIdx. show fills the labels, then builds
 * a left table of farm levels 1 to 15 and a right table of VIP 15 down to 1. Both tables get their
 * gold from GetFarmRewardCost. JJInit must run before show, because it resolves every label and
 * grid the other methods write to.
 */
using UnityEngine;
using SyriLix;

public class FarmClassInfoPopup : JJPopupBase
{
	UILabel _lbClassNameAndExp;
	UILabel _lbVipLv;
	
	UIGrid _grGridLeft;
	UIGrid _grGridRight;
	GameObject _goListWidget;

	static readonly int VIP_LIST_COUNT = 15;	//사용할 vip레벨

	public override void JJInit()
	{
		base.JJInit();

		_lbClassNameAndExp = Utils.GetGameObject(obj, "lbClassAndExp").GetComponent<UILabel>();
		_lbVipLv = Utils.GetGameObject(obj, "lbVIPLv").GetComponent<UILabel>();

		_grGridLeft = Utils.GetGameObject(obj, "ScrollViewL/Grid").GetComponent<UIGrid>();
		_grGridRight = Utils.GetGameObject(obj, "ScrollViewR/Grid").GetComponent<UIGrid>();
		_goListWidget = Utils.GetGameObject(obj, "Child/InfoWidget");
	}

	public void show()
	{
		int vipLv = InfoMgr.PTR._VIPInfo._byVIPLv;
		this._lbVipLv.text = string.Format("{0}", vipLv);

		// Denominator in the EXP label; it stays 9999 when there is no farm user table or no
		// matching ExpTbl row.
		int exp = 9999;
		if (FarmLobbyPanel.Inst._pFarmUserTbl != null)
		{
			ExpTbl _pTable = ExpTblMgr.PTR.Find(FarmLobbyPanel.Inst._pFarmUserTbl.iFarmExp);
			if (_pTable != null)
			{
				exp = _pTable.iFarmLevelExp;
			}
		}				
		
        string className = FarmLobbyPanel.GetFarmClassName(InfoMgr.PTR._pFarmUserInfo._Level);
        _lbClassNameAndExp.text = string.Format("{0}(EXP {1}/{2})", className, InfoMgr.PTR._pFarmUserInfo._Exp, exp);                

        MakeFarmResultListItems();
        MakeFarmVIPResultListItems();
	}

	public override void hide()
	{
		// While the FARM tutorial group is active, closing the popup advances the tutorial one
		// step before the base hide runs.
		if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.FARM) TutorialMgr.PTR.TutorialNextStep();
		base.hide();
	}

	public void MakeFarmResultListItems()
	{
		// Clears old rows first so calling show again does not stack duplicates in the left grid.
		Utils.RemoveChild(_grGridLeft.transform);

        for (int i = 0; i < VIP_LIST_COUNT; ++i)
        {
            GameObject item = GameObject.Instantiate(_goListWidget) as GameObject;
            // A failed instantiate stops the loop, keeps the rows already added and skips
            // Reposition.
            if (item == null)
                return;

            int level = i + 1;
            SetFarmResultData(item, level);
            Utils.AddChild(_grGridLeft.gameObject, item);
        }

		_grGridLeft.Reposition();
	}

	public void MakeFarmVIPResultListItems()
	{
        // Counts down so VIP 15 is added first and VIP 1 last.
        for (int i = VIP_LIST_COUNT; i > 0; --i)
        {
            GameObject item = GameObject.Instantiate(_goListWidget) as GameObject;
            if (item == null)
                return;

            int vipLv = i;
            SetFarmVIPResultData(item, vipLv);
			Utils.AddChild(_grGridRight.gameObject, item);
		}

        _grGridRight.Reposition();
	}

    public void SetFarmResultData(GameObject item, int level)
    {
        UILabel lbClass = Utils.GetGameObject(item, "lbClass").GetComponent<UILabel>(),
                lbBonus = Utils.GetGameObject(item, "lbBonus").GetComponent<UILabel>();
        if (lbClass == false && lbBonus == false) return;

        lbClass.text = FarmLobbyPanel.GetFarmClassName(level);        
        
        int reward = GetFarmRewardCost(level);
        lbBonus.text = string.Format("{0:0}", reward);
    }

    public void SetFarmVIPResultData(GameObject item, int vipLv)
    {
        UILabel lbClass = Utils.GetGameObject(item, "lbClass").GetComponent<UILabel>(),
                lbBonus = Utils.GetGameObject(item, "lbBonus").GetComponent<UILabel>();
        if (lbClass == false && lbBonus == false) return;

        lbClass.text = string.Format("VIP {0}", vipLv);

        //vip리스트의 경우 자신의 파밍레벨기준, 해당vip레벨일때의 값을 보여준다.
        int baseRewardGold = GetFarmRewardCost(InfoMgr.PTR._pFarmUserInfo._Level);
        int vipRewardGold = GetFarmVipRewardCost(baseRewardGold, vipLv);
        lbBonus.text = string.Format("+{0:0}", vipRewardGold);
    }

    protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
    {
        base.JJClickEvent(ButtonObj, sound);
    }

    /// <summary>
    /// Multiplier = 1 + fFarmLevelAddReward / 100 × (level − 1). With iRewardGold 1000, a value of
    /// 10 and level 3, the multiplier is 1.2 and the result 1200. Level 1 yields the base gold, a
    /// non-positive multiplier keeps the base gold, and a missing map row returns 0.
    /// </summary>
    private int GetFarmRewardCost(int level)
    {
        FarmMapDataTbl pTable = FarmMapDataTblMgr.PTR.Find(FarmLobbyPanel.Inst.SelectMapIdx);
        if (pTable != null)
        {
            int reward = pTable.iRewardGold;
            float rewardBonus = 1.0f + pTable.fFarmLevelAddReward / 100.0f * (level - 1);
            if (rewardBonus > 0)
                reward = (int)(reward * rewardBonus);

            return reward;
        }

        return 0;
    }

    /// <summary>
    /// Returns only the bonus: rewardGold × fFarmResultAddGold / 100, truncated. With 1200 gold and
    /// a ratio of 5 this gives 60, and an unknown VIP level gives 0.
    /// </summary>
    private int GetFarmVipRewardCost(int rewardGold, int vipLv)
    {
        VipTbl vipTbl = GetVipTblFromVipLevel(vipLv);
        if (vipTbl == null)
            return 0;

        float baseRatio = (float)vipTbl.fFarmResultAddGold;
        float vipReward = (float)rewardGold * (baseRatio / 100.0f);
        return (int)vipReward;
    }

    /// <summary>
    /// Scans a copy of the VipTbl values and returns the first row whose iVipLv matches, or null.
    /// </summary>
    private VipTbl GetVipTblFromVipLevel(int vipLv)
    {
        var itemList = new System.Collections.Generic.List<VipTbl>();
        itemList.AddRange(VipTblMgr.PTR.LISTS.Values);

        for (int i = 0; i < itemList.Count; ++i)
        {
            if (itemList[i].iVipLv == vipLv)
            {
                return itemList[i];
            }
        }

        return null;
    }
}
