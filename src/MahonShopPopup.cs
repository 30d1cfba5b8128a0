/*
 * Lists the mercenaries whose table row has iinfo_get_way equal to 1 as cards, lets the player
 * pick one, and opens the trade popup for that pick. show stores the callback, takes the player's
 * mercenary list from InfoMgr and rebuilds the cards through MakeMercList. Before sorting, each
 * row is swapped for the player's owned row in the same base line, if there is one. Each card's
 * GameObject name is its index into _arrMercTbls, which is how a click maps back to a table row.
 * On select, the chosen row and the stored callback go to the trade popup, and this popup hides.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

public class MahonShopPopup : SyriLix.JJPopupBase
{
    // Client data
    List<MercenaryInfo> _vecMercInfos = new List<MercenaryInfo>();
    [SerializeField]    MercenaryTbl _pSelectedMercTbl;

    /// <summary>
    /// Sorted rows in card order, where index i matches the card named "i", so this array and the
    /// cards must always be rebuilt together.
    /// </summary>
    MercenaryTbl[] _arrMercTbls;
    
    UIScrollView _svList;
    UIGrid _gdList;
    MercCard _pMercCard;

    List<MercCard> _vecMercCards = new List<MercCard>();

    System.Action _cbUpdate;

    public override void JJInit()
    {
        base.JJInit();

        _svList = Utils.GetGameObject(obj, "ScrollView").GetComponent<UIScrollView>();
        _gdList = Utils.GetGameObject(_svList.gameObject, "Grid").GetComponent<UIGrid>();
        // The MercCard added to this template object is cloned once per list entry in MakeCard.
        _pMercCard = Utils.GetGameObject(_svList.gameObject, "Child/MercCard").AddComponent<MercCard>();

        JJButtonEvent("btnSelect", UIEffectSound.NONE);

        // Starts with no selection, so pressing select before picking a card shows the choose
        // message instead of opening the trade popup.
        _pSelectedMercTbl = null;
    }

    protected override void JJClickEvent(GameObject ButtonObj, UIEffectSound sound)
    {
        base.JJClickEvent(ButtonObj, sound);
        switch (ButtonObj.name)
        {
            case "btnSelect":
                {
                    if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.SoulStone) TutorialMgr.PTR.TutorialNextStep();
                    ShowMahonTradePopup();
                }
                break;
        }
    }

    public void show(System.Action cb)
    {
        base.show();
        // A null callback keeps the one stored by an earlier show.
        if (cb != null)
        {
            _cbUpdate = cb;
        }
        _vecMercInfos = InfoMgr.PTR.MercenaryInfos;
        MakeMercList();
    }

    void MakeCard(MercenaryTbl tbl, int index)
    {
        MercCard pCard = GameObject.Instantiate(_pMercCard) as MercCard;

        UIEventListener.Get(pCard.gameObject).onClick = OnClickMercCard;
        pCard.SetData(tbl);
        // The name is the list index, e.g. "3", which OnClickMercCard parses back into an index
        // into _arrMercTbls.
        pCard.name = string.Format("{0:0}", index);
        _vecMercCards.Add(pCard);
        Utils.AddChild(_gdList.gameObject, pCard.gameObject);
    }

    void OnClickMercCard(GameObject go)
    {
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.SoulStone) TutorialMgr.PTR.TutorialNextStep();

        // int.Parse throws on a non-numeric name, so only cards named by MakeCard should use this
        // handler.
        int index = int.Parse(go.name);
        _pSelectedMercTbl = _arrMercTbls[index];
    }

    void ShowMahonTradePopup()
    {
        if (_pSelectedMercTbl == null)
        {
            string ment = Localize.Get("txt_choose_to_receiving_mahon");
            LobbyUIController.Inst.showMsgWithBtn(ment, null);
            return;
        }

        if (_pSelectedMercTbl == null) return;
        LobbyUIController.Inst.ShowMahonTradePopup(_pSelectedMercTbl, _cbUpdate);
        hide();
    }

    void MakeMercList()
    {
        // 마혼상점에 팔 수 있는 아이템 정보.
		// 구매가능 플래그 데이터.
        Dictionary<int, MercenaryTbl> dicTemp = MercenaryTblMgr.PTR.LISTS.Where(data => data.Value.iinfo_get_way == 1).ToDictionary(kv => kv.Key, kv => kv.Value); 
        List<MercenaryTbl> listTemp = dicTemp.Values.ToList();

        // Each row becomes the player's owned row in the same base line when one exists, so a card
        // shows the owned stage rather than the listed entry.
        for (int i = 0; i < listTemp.Count; i++)
        {
            listTemp[i] = GetCompareTbl(listTemp[i]);
        }
        
        // Descending by iinfo_grade, ties by descending iinfo_base_id; e.g. (grade 3, base 10),
        // (5, 7), (3, 12) sort to (5, 7), (3, 12), (3, 10).
        listTemp.Sort(SortGrade);

        _arrMercTbls = new MercenaryTbl[listTemp.Count];
        listTemp.CopyTo(_arrMercTbls);

        // Old cards are removed before new ones are made, so the index names stay unique and match
        // the fresh array.
        _gdList.transform.ClearChilds();
        _vecMercCards.Clear();

        for (int i = 0; i < listTemp.Count; i++)
        {
            MakeCard(listTemp[i], i);
        }

        _gdList.Reposition();
    }

    MercenaryTbl GetCompareTbl(MercenaryTbl tbl)
    {
        if (tbl == null) return null;
        // With no owned mercenaries the row is used unchanged.
        if (_vecMercInfos.Count <= 0) return tbl;

        for (int i = 0; i < _vecMercInfos.Count; i++)
        {
            if (_vecMercInfos[i] == null) continue;
            MercenaryTbl pMercTbl = MercenaryTblMgr.PTR.Find(_vecMercInfos[i].iTableId);
            if (pMercTbl == null) continue;

            // The first owned mercenary whose row shares the base id wins and replaces the input
            // row.
            if (pMercTbl.iinfo_base_id == tbl.iinfo_base_id) return pMercTbl;
        }

        return tbl;
    }

    int SortGrade(MercenaryTbl before, MercenaryTbl after)
    {
        int iCompareBefore = before.iinfo_grade;
        int iCompareAfter = after.iinfo_grade;
        // Comparing after against before, not the other way round, makes the sort descending.
        int iResult = iCompareAfter.CompareTo(iCompareBefore);

        if (iResult == 0)
        {
            int iBefore = before.iinfo_base_id;
            int iAfter = after.iinfo_base_id;
            iResult = iAfter.CompareTo(iBefore);
        }

        return iResult;
    }
}
