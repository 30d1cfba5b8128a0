/*
 * Fills one row of the plunder log from a NetFarmPlunderLog: the opponent's name, hero icon, time
 * and farm class icon, a win or lose caption, a background that differs between ATK_ and DEF_
 * results, and the gold and ruby change. The server's result code is cast to BattleResult, and
 * that value picks both the sprites and whether rewards are shown. GetObject clones this row's
 * GameObject under a parent, which is how the log popup builds its list.
 */
using UnityEngine;
using Nettention.Proud;

public class FarmBattleRecordItem : BaseBehaviour
{
    /// <summary>
    /// The values must match the codes in _Result. A code outside 1 to 4 matches no case, so the
    /// caption, background and reward labels keep whatever the cloned template had.
    /// </summary>
    public enum  BattleResult
    {
        ATK_WIN     = 1,   
        ATK_LOSE    = 2,
        DEF_LOSE    = 3,
        DEF_WIN     = 4,
    }

    NetFarmPlunderLog _pInfo;

    UISprite    _spResult;
    UISprite    _spBg;
    UISprite    _spClassIcon;
    UILabel     _lbName;
    UILabel     _lbTime;
    UISprite    _spHeroIcon;
    UISprite    _spRewardRuby;
    UISprite    _spRewardGold;
    UILabel     _lbRewardRuby;
    UILabel     _lbRewardGold;

	protected override void onCreate()
	{
		base.onCreate();

        _spResult           = Utils.GetGameObject(obj, "spResult").GetComponent<UISprite>();
        _spBg               = Utils.GetGameObject(obj, "spBg").GetComponent<UISprite>();
        _spClassIcon        = Utils.GetGameObject(obj, "spClassIcon").GetComponent<UISprite>();
        _lbName             = Utils.GetGameObject(obj, "lbName").GetComponent<UILabel>();
        _lbTime             = Utils.GetGameObject(obj, "lbTime").GetComponent<UILabel>();
        _spHeroIcon         = Utils.GetGameObject(obj, "spSlot").GetComponent<UISprite>();
        _spRewardRuby       = Utils.GetGameObject(obj, "spRewardRuby").GetComponent<UISprite>();
        _spRewardGold       = Utils.GetGameObject(obj, "spRewardGold").GetComponent<UISprite>();
        _lbRewardRuby       = Utils.GetGameObject(obj, "lbRewardRuby").GetComponent<UILabel>();
        _lbRewardGold       = Utils.GetGameObject(obj, "lbRewardGold").GetComponent<UILabel>();
    }

    public void SetData(NetFarmPlunderLog data)
    {
        if (data == null)
        {
            return;
        }

        _pInfo                  = data;

        _lbName.text            = data._TargetNick;
        // Only hero table ids 1 and 2 set an icon; any other id leaves the sprite as it was
        // cloned.
        if (data._TargetRepHeroTblID == 1)
        {
            _spHeroIcon.SetSpriteSet(Const.SPRITE_NOO);
        }
        else if (data._TargetRepHeroTblID == 2)
        {
            _spHeroIcon.SetSpriteSet(Const.SPRITE_COON);
        }
       
        SetRewardAndType();

        int month, day, hour, min;
        data.LogTime(out month, out day, out hour, out min);
        // For example, month 3, day 7, 9:05 gives "3/7 09:05"; hour and minute are padded to two
        // digits, month and day are not.
        string strtemp          = string.Format("{0}/{1} {2:00}:{3:00}", month, day, hour, min);
        _lbTime.text            = strtemp;

        _spClassIcon.spriteName = FarmLobbyPanel.GetFarmClassSpriteName(data._FarmLevel); 
    }

    void SetRewardAndType()
    {
        BattleResult tempResult = (BattleResult)_pInfo._Result;
        SetItemState(tempResult);
        // ATK_WIN and DEF_LOSE show amounts through SetReward. ATK_LOSE and DEF_WIN hide both
        // icons and the ruby label and reuse the gold label for the localized FarmNoReward text.
        switch(tempResult)
        {
            case BattleResult.ATK_WIN:
                SetReward(tempResult);
                break;
            case BattleResult.ATK_LOSE:
            case BattleResult.DEF_WIN:
                ObjectUtils.SetActive(_spRewardRuby, false);
                ObjectUtils.SetActive(_lbRewardRuby, false);
                ObjectUtils.SetActive(_spRewardGold, false);
                ObjectUtils.SetActive(_lbRewardGold, true);
                string strTemp       = Localize.Get("FarmNoReward");
                _lbRewardGold.text   = strTemp;
                break;
            case BattleResult.DEF_LOSE:
                SetReward(tempResult);
                break;
        }
    }

    /// <summary>
    /// Gold comes from a tenth of iRewardGold in FarmLobbyPanel's current farm table, not from the
    /// log entry, truncated toward zero: 1234 gives "+123" for ATK_WIN and "-123" for DEF_LOSE.
    /// Ruby uses the log's _RubyGain with the same sign prefix.
    /// </summary>
    void SetReward(BattleResult result)
    {
        string reward5Temp = string.Empty;

        //gold
        if (result == BattleResult.ATK_WIN)
        {
            reward5Temp = string.Format("+{0}", (int)(FarmLobbyPanel.Inst._pFarmUserTbl.iRewardGold * 0.1f));
        }
        else if (result == BattleResult.DEF_LOSE)
        {
            reward5Temp = string.Format("-{0}", (int)(FarmLobbyPanel.Inst._pFarmUserTbl.iRewardGold * 0.1f));
        }
        _lbRewardGold.text = reward5Temp;

        Utils.SetSpriteLabelPosition(_spRewardGold, _lbRewardGold);

        float GoldXpos  = Utils.SetSpriteLabelPosition(_spRewardGold, _lbRewardGold);

        //ruby
        int rewardRuby  = _pInfo._RubyGain;
        // A ruby gain of 0 hides both the ruby icon and its label.
        if(rewardRuby != 0)
        {
            ObjectUtils.SetActive(_spRewardRuby, true);
            ObjectUtils.SetActive(_lbRewardRuby, true);
            Vector3 lablePos    = _lbRewardRuby.transform.localPosition;
            // The second position call is there only to capture the returned x; the ruby label is
            // placed 20 units to the left of it.
            lablePos.x          = GoldXpos - 20f;
            _lbRewardRuby.transform.localPosition = lablePos;

            string rewardTemp = string.Empty;
            if (result == BattleResult.ATK_WIN)
            {
                rewardTemp = string.Format("+{0}", rewardRuby);
            }
            else if (result == BattleResult.DEF_LOSE)
            {
                rewardTemp = string.Format("-{0}", rewardRuby);
            }
            _lbRewardRuby.text = rewardTemp;
            Utils.SetSpriteLabelPosition(_spRewardRuby, _lbRewardRuby);
        }
        else
        {
            ObjectUtils.SetActive(_spRewardRuby, false);
            ObjectUtils.SetActive(_lbRewardRuby, false);
        }
    }

    /// <summary>
    /// ATK_ results use background 01 and DEF_ results use 02, while the caption follows win or
    /// lose.
    /// </summary>
    void SetItemState(BattleResult state)
    {
        switch(state)
        {
            case BattleResult.ATK_WIN:
                _spResult.spriteName = "ui_farm_imgtxt_win";
                _spBg.spriteName     = "ui_farm_info_bg_01";
                break;
            case BattleResult.ATK_LOSE:
                _spResult.spriteName = "ui_farm_imgtxt_lose";
                _spBg.spriteName     = "ui_farm_info_bg_01";
                break;
            case BattleResult.DEF_LOSE:
                _spResult.spriteName = "ui_farm_imgtxt_lose";
                _spBg.spriteName     = "ui_farm_info_bg_02";
                break;
            case BattleResult.DEF_WIN:
                _spResult.spriteName = "ui_farm_imgtxt_win";
                _spBg.spriteName     = "ui_farm_info_bg_02";
                break;
        }
    }

	public	FarmBattleRecordItem	GetObject(GameObject parent)
	{
		// Instantiate copies this row's whole object, including its current texts and sprites; the
		// caller then overwrites them with SetData.
		GameObject	go	= Instantiate( obj ) as GameObject;
		Utils.AddChild( parent, go );
		FarmBattleRecordItem item	= go.GetComponent<FarmBattleRecordItem>();
		return	item;
	}
}
