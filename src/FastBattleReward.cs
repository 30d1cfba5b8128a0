/*
 * Fills a popup that lists what a fast battle on one stage gave out: experience for the account,
 * hero, mercenaries and supporters, plus up to four reward item slots. SetData is the single entry
 * point: it resolves the stage table, binds the labels and slots from the prefab hierarchy, then
 * runs SetExp, SetItem and SetItemType in that order. SetItem also writes the rewards into the
 * player's item data in InfoMgr before drawing them. The fourth reward slot is always filled from
 * the stage table's reward-4 amount, separate from the server item list.
 */
using UnityEngine;
using System.Collections.Generic;
using Nettention.Proud;

public class FastBattleReward : MonoBehaviour
{
    // private UI ///////////////////////////
    private UILabel _lbPopupTitle;

    // private UI - Reward //////////////////
    private Reward[] _arRewards = new Reward[4];

    // private UI - Exp /////////////////////
    private UILabel _lbUserExpTitle;
    private UILabel _lbHeroExpTitle;
    private UILabel _lbMercenaryExpTitle;
    private UILabel _lbSupporterExpTitle;

    private UILabel _lbUserExpValue;
    private UILabel _lbHeroExpValue;
    private UILabel _lbMercenaryExpValue;
    private UILabel _lbSupporterExpValue;


    /// <summary>
    /// Stage row resolved in SetData; SetExp and SetItem read its reward values, so it must be set
    /// before they run.
    /// </summary>
    private StageTbl _pStageTbl;

   
    /////////////////////////////////////////
    // private struct - Reward
    private struct Reward
    {
        /// <summary>
        /// Per-slot widgets: the icon slot that shows the item and the label that names its reward
        /// category.
        /// </summary>
        public ItemSlot _pItem;
        public UILabel _lbType;

        /// <summary>
        /// Creates an item slot under the given child at scale 0.4 and shows only a PLUS icon at
        /// 0.5 until SetItem assigns an item, then finds the child's "lbType" label.
        /// </summary>
        public void LoadObject(GameObject parent)
        {
            _pItem = ItemSlot.GetObject( parent.transform, 0.4f );
            _pItem.SetOnlyIcon( ItemSlot.eSlotType.PLUS, 0.5f );

            _lbType = Utils.GetGameObject( parent, "lbType" ).GetComponent<UILabel>();
        }
    }

    /////////////////////////////////////////


    // private method

    private void LoadObject()
    {
        // Every lookup goes through fixed paths, so renaming a node in the prefab breaks this
        // binding.
        _lbPopupTitle = Utils.GetGameObject( gameObject, "Base/MainTitle/lbTxt" ).GetComponent<UILabel>();


        // Exp
        _lbUserExpTitle = Utils.GetGameObject( gameObject, "Exp/AccountExp/lbTxt" ).GetComponent<UILabel>();
        _lbHeroExpTitle = Utils.GetGameObject( gameObject, "Exp/HeroExp/lbTxt" ).GetComponent<UILabel>();
        _lbMercenaryExpTitle = Utils.GetGameObject( gameObject, "Exp/MercenaryExp/lbTxt" ).GetComponent<UILabel>();
        _lbSupporterExpTitle = Utils.GetGameObject( gameObject, "Exp/SupporterExp/lbTxt" ).GetComponent<UILabel>();

        _lbUserExpValue = Utils.GetGameObject( gameObject, "Exp/AccountExp/lbValue" ).GetComponent<UILabel>();
        _lbHeroExpValue = Utils.GetGameObject( gameObject, "Exp/HeroExp/lbValue" ).GetComponent<UILabel>();
        _lbMercenaryExpValue = Utils.GetGameObject( gameObject, "Exp/MercenaryExp/lbValue" ).GetComponent<UILabel>();
        _lbSupporterExpValue = Utils.GetGameObject( gameObject, "Exp/SupporterExp/lbValue" ).GetComponent<UILabel>();

        // Item ( Reward )
        Transform pTr = Utils.GetGameObject( gameObject, "Item" ).transform;
        // One Reward is built per child of "Item", in hierarchy order; that order decides which
        // slot index each item in lsItemInfos lands in.
        int i = 0;
        foreach( Transform item in pTr )
        {
            _arRewards[i] = new Reward();
            _arRewards[i].LoadObject( item.gameObject );

            i++;
        }
    }

    // public method

    public void SetData( int iStageId, List<ItemInfo> lsItemInfos, int index = 1 )
    {
        // A missing stage row returns before LoadObject runs, so the popup keeps no bound labels
        // and shows nothing for that call.
        _pStageTbl = StageTblMgr.PTR.Find( iStageId );
        if( _pStageTbl == null ) return;

        LoadObject();

        string strBattle = Localize.Get("txt_battle");
        _lbPopupTitle.text = string.Format( "{0} {1}", strBattle, index );


        // Exp 관련 ////////////////////////
        SetExp();

        // Item 관련 ///////////////////////
        SetItem(lsItemInfos);
        // Runs after SetItem so the category labels go on slots that already hold their items.
        SetItemType(lsItemInfos);
    }


    /// <summary>
    /// Titles are always set. Each value label is filled only when the stage row and the story team
    /// exist and that team has at least one member of that kind; otherwise the label keeps its
    /// earlier text.
    /// </summary>
    private void SetExp()
    {
        string userStr = Localize.Get("txt_user");
        string heroStr = Localize.Get("txt_hero");
        string mercenaryStr = Localize.Get("txt_mercenary");
        string supporterStr = Localize.Get("txt_supporter");

        // The bracketed hex codes are NGUI colour tags and "[-]" ends the colour, so only the name
        // and "EXP" words are tinted.
        _lbUserExpTitle.text        = string.Format( "[A07F80]{0}[-] [8692A0]EXP[-]", userStr );
        _lbHeroExpTitle.text        = string.Format( "[F8CE5E]{0}[-] [8692A0]EXP[-]", heroStr );
        _lbMercenaryExpTitle.text   = string.Format( "[527AA8]{0}[-] [8692A0]EXP[-]", mercenaryStr );
        _lbSupporterExpTitle.text   = string.Format( "[527AA8]{0}[-] [8692A0]EXP[-]", supporterStr );


        // SetData has already returned on a null stage, so this guard only matters if SetExp is
        // ever called from elsewhere.
        if (_pStageTbl == null)
        {
            return;
        }


        // The story team decides which experience lines apply; without one, only the titles are
        // shown.
        TeamInfo teamInfo = InfoMgr.PTR.GetStoryTeamInfo();
        if (teamInfo == null)
        {
            return;
        }

        // The "0" custom format prints the whole number, so 120 becomes "+120".
        _lbUserExpValue.text = string.Format("+{0:0}", _pStageTbl.iRewardAccountExp);

        // Hero experience is shown only when the team's hero id maps to a hero the player owns.
        HeroInfo heroInfo = InfoMgr.PTR.GetHeroInfo(teamInfo.iHero);
        if (heroInfo != null)
        {
            _lbHeroExpValue.text = string.Format("+{0:0}", _pStageTbl.iRewardHeroExp);
        }

        // The team has two mercenary slots, and either one being filled is enough to show
        // mercenary experience.
        MercenaryInfo mercenaryInfo01 = InfoMgr.PTR.GetMercenaryInfo(teamInfo.lsMercenary[0]);
        MercenaryInfo mercenaryInfo02 = InfoMgr.PTR.GetMercenaryInfo(teamInfo.lsMercenary[1]);

        if ( (mercenaryInfo01 != null) || (mercenaryInfo02 != null))
        {
            _lbMercenaryExpValue.text = string.Format("+{0:0}", _pStageTbl.iRewardMercExp);
        }

        // Supporters come from the three team-buff slots and are looked up as mercenaries; any one
        // of them being filled shows the line.
        MercenaryInfo supportInfo01 = InfoMgr.PTR.GetMercenaryInfo(teamInfo.lsTeamBuff[0]);
        MercenaryInfo supportInfo02 = InfoMgr.PTR.GetMercenaryInfo(teamInfo.lsTeamBuff[1]);
        MercenaryInfo supportInfo03 = InfoMgr.PTR.GetMercenaryInfo(teamInfo.lsTeamBuff[2]);

        if ((supportInfo01 != null) || (supportInfo02 != null) || (supportInfo03 != null))
        {
            _lbSupporterExpValue.text = string.Format("+{0:0}", _pStageTbl.iRewardSupportExp);
        }

    }


    /// <summary>
    /// Slot i shows lsItemInfos[i], so list order matches the Item children order bound in
    /// LoadObject. Null entries leave their slot untouched.
    /// </summary>
    private void SetItem(List<ItemInfo> lsItemInfos)
    {
        for( int i=0; i<lsItemInfos.Count; i++ )
        {
            ItemInfo pReward = lsItemInfos[i];
            if( pReward == null ) continue;

            

            // Matching is by server id. An item new to the player is stored and shown as a whole.
            ItemInfo pItemInfo = InfoMgr.PTR.GetItemInfoFromServerId( pReward.iServerId );
            if( pItemInfo == null )
            {
                InfoMgr.PTR.AddItemInfo( pReward );
                _arRewards[i]._pItem.SetSlotItem( pReward );
            }

            else
            {
                // For an item already held, the slot shows only the gain. Example: held count 5,
                // reward count 8 gives addCount 3, the stored count becomes 8 and the slot shows
                // 3.
                int addCount = pReward.iCount - pItemInfo.iCount;
                pItemInfo.iCount = pReward.iCount;
                _arRewards[i]._pItem.SetSlotItem( pReward.iTableID, addCount );
            }

            // Every non-null reward is also passed to AddNewItemInfo, whether it was new or
            // already held.
            InfoMgr.PTR.AddNewItemInfo(pReward);

        }

        // Slot 3 is set apart for table id 66, which GetRewardItemType names as gold, with the
        // amount taken from the stage row.
        _arRewards[3]._pItem.SetSlotItem( 66, _pStageTbl.ireward_4_item_amount );
    }

    /// <summary>
    /// Chooses a category label for each reward slot. Categories 98, 99 and 100 map straight
    /// through; any other item is labelled by its iuse_character value.
    /// </summary>
    private void SetItemType(List<ItemInfo> lsItemInfos)
    {
        for (int i = 0; i < lsItemInfos.Count; ++i)
        {
            ItemInfo pReward = lsItemInfos[i];
            if (pReward == null)
            {
                continue;
            }

            // Items missing from the item table keep their label hidden and untouched.
            ItemTbl pTbl = ItemTblMgr.PTR.Find(pReward.iTableID);
            if (pTbl == null)
            {
                continue;
            }

            // 98, 99 and 100 are passed as-is to GetRewardItemType, which maps them to material,
            // piece and consumable.
            if (pTbl.iinfo_category == 98)
            {
                _arRewards[i]._lbType.text = GetRewardItemType(98);
            }
            else if (pTbl.iinfo_category == 99)
            {
                _arRewards[i]._lbType.text = GetRewardItemType(99);
            }
            else if (pTbl.iinfo_category == 100)
            {
                _arRewards[i]._lbType.text = GetRewardItemType(100);
            }
            else
            {
                // iuse_character 1 or 2 gives hero or mercenary equipment; any other value falls
                // through to the no-reward text.
                _arRewards[i]._lbType.text = GetRewardItemType(pTbl.iuse_character);
            }

            ObjectUtils.SetActive(_arRewards[i]._lbType, true);
        }

        // Matches the fixed gold item that SetItem put in slot 3.
        _arRewards[3]._lbType.text = GetRewardItemType(66);
        ObjectUtils.SetActive(_arRewards[3]._lbType, true);
    }

    /// <summary>
    /// Turns a type key into display text. Keys 1 and 2 join a character word with the equipment
    /// word, each listed key maps to one localized word, and any other key gives the no-reward
    /// text.
    /// </summary>
    private string GetRewardItemType(int typeIndex)
    {
        string typeStr = string.Empty;

        string equipmentStr = Localize.Get("txt_equipment");

        switch (typeIndex)
        {
            // 장비 (히어로)
            case 1:
                // Joined with no separator, so the result is the hero word followed directly by
                // the equipment word.
                typeStr = Localize.Get("txt_hero");
                return string.Format("{0}{1}", typeStr, equipmentStr);

            // 장비 (용병)
            case 2:
                typeStr = Localize.Get("txt_mercenary");
                return string.Format("{0}{1}", typeStr, equipmentStr);

            // 재료
            case 98:
                return Localize.Get("txt_material");

            // 조각 ( 영웅, 용병 )
            case 99:
                return Localize.Get("btn_piece");

            // 소모품
            case 100:
                return Localize.Get("txt_consumable");

            // 골드
            case 66:
                return Localize.Get("txt_gold");

            // 루비
            case 67:
                return Localize.Get("txt_ruby");

            // 보상 없음
            default:
                // Reached for any key that is not listed, including iuse_character values other
                // than 1 and 2.
                return Localize.Get("txt_farm_result_noreward");
        }
    }
}
