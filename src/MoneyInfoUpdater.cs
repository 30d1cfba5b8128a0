/*
 * Writes account figures from InfoMgr into the top bar's labels and experience slider, skipping
 * any that is not assigned. Start publishes the instance in the static Inst. PrintStaminaCnt
 * stores the level's stamina cap in InfoMgr._iMaxStamina, and DisplayStaminaTime compares against
 * that stored value, so the cap it uses is the one from the latest print.
 */
using UnityEngine;

public class MoneyInfoUpdater : BaseBehaviour
{
    [SerializeField]
    private UILabel m_lbKeyCount;

    [SerializeField]
    private UILabel m_lbGold;

    [SerializeField]
    private UILabel m_lbJewelry;

	[SerializeField]
	private UILabel m_lbPlayPointCount;

    public UILabel m_lbKeyTime;

    [SerializeField]
    private UILabel _lbVipLevel;

    [SerializeField]
    private UILabel _lbLevelName;

    [SerializeField]
    private UISlider _slAccountExp;

    public static MoneyInfoUpdater Inst;

    protected override void Start()
    {
        base.Start();
        MoneyInfoUpdater.Inst = this;
    }

    public void UpdateUserInfo()
    {
        PrintStaminaCnt();

        if (m_lbGold != null)
        {
            int gold = InfoMgr.PTR._kAccountInfo.iGold;
            m_lbGold.text = string.Format("{0:0}", gold);
        }

        if (m_lbJewelry != null)
        {
            int cash = InfoMgr.PTR._kAccountInfo.iCash;
            m_lbJewelry.text = string.Format("{0:0}", cash);
        }

		if (m_lbPlayPointCount != null)
		{
            int curPlayPoint = InfoMgr.PTR._kAccountInfo.iPlayPoint;
            // Play points are shown against a fixed 1000, e.g. "250/1000".
            m_lbPlayPointCount.text = string.Format("{0}/{1}", curPlayPoint, 1000);
		}

        if (_lbVipLevel != null)
        {
            int lvVIP = InfoMgr.PTR._VIPInfo._byVIPLv;
            _lbVipLevel.text = string.Format("{0:0}", lvVIP);
        }

        if (_lbLevelName != null)
        {
            int accountLevel = InfoMgr.PTR._kAccountInfo.iAccountLv;
            string nickName = InfoMgr.PTR.strNickName;
            _lbLevelName.text = string.Format("LV.{0} {1}", accountLevel, nickName);
        }

        if (_slAccountExp != null)
        {
            int lvAccount = InfoMgr.PTR._kAccountInfo.iAccountLv;
			ExpTbl pAccountLvInfo = ExpTblMgr.PTR.Find(lvAccount);
            int currentExp = InfoMgr.PTR._kAccountInfo.iAccountExp;
            // Fills the slider with the share of this level's required experience, e.g. 450 of 900
            // gives 0.5.
            _slAccountExp.value = (float)currentExp / (float)pAccountLvInfo.iAccountExp;
        }
    }

    private void PrintStaminaCnt()
    {
        if (m_lbKeyCount != null)
        {
            int current = InfoMgr.PTR._kAccountInfo.iStamina;

			int level = InfoMgr.PTR._kAccountInfo.iAccountLv;
			ExpTbl expTable = ExpTblMgr.PTR.Find(level);
			int Max = expTable.iAccountLvStaminaMax;

            // Side effect: the cap is cached here for DisplayStaminaTime's MAX check, and only
            // when the count label exists.
            InfoMgr.PTR._iMaxStamina = Max;
			m_lbKeyCount.text = string.Format ("{0:0}/{1:0}", current, Max);
        }
    }

    public void DisplayStaminaTime(int time)
    {
        // "MAX" replaces the countdown only at or above the cap while the game mode is OUT_GAME;
        // otherwise the timer is shown.
        if (InfoMgr.PTR._kAccountInfo.iStamina >= InfoMgr.PTR._iMaxStamina
            && InfoMgr.PTR.gameMode == GameMode.OUT_GAME)
        {
            if (m_lbKeyTime != null)
            {
                this.m_lbKeyTime.text = "MAX";
                this.m_lbKeyTime.color = new Color32(255, 143, 22, 255);
            }
        }
        else
        {
            // Splits the value into whole minutes and the remainder, e.g. 125 gives "02:05".
            int num = time / 60;
            int num2 = time % 60;

            if (m_lbKeyTime != null)
            {
                this.m_lbKeyTime.text = string.Format("{0:00}:{1:00}", num, num2);
                this.m_lbKeyTime.color = new Color32(134, 146, 160, 255);
            }

            // Reprints the count on each tick so it follows regeneration, and refreshes the cached
            // cap.
            PrintStaminaCnt();
        }
    }
}
