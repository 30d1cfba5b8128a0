/*
 * Shows a single shop card with a mercenary's slot, its name and the stone count against the
 * required amount. SetData checks whether the player owns any mercenary in the same base line and
 * whether the row is grade 5, and dims the card when both are true. Ownership also picks the
 * required count: the upgrade cost when owned, the purchase cost otherwise. The icon is placed
 * after the amount label is filled.
 */
using UnityEngine;
using System.Collections.Generic;

public class MercCard : BaseBehaviour
{
    [SerializeField]    MercenaryTbl _pTbl;     // Debug field

    ItemSlot _pMercSlot;
    UILabel _lbName;
    UILabel _lbMahonAmount;
    UISprite _spMahonIcon;
    UISprite _spSelected;
    UISprite _spDim;

    bool _isHavingMerc = false;
    bool _isMaxGrade = false;

    protected override void onCreate()
    {
        base.onCreate();

        Transform pivot = Utils.GetGameObject(obj, "ItemSlotPivot").transform;
        _pMercSlot = ItemSlot.GetObject(pivot, 0.6f);
        _pMercSlot.SetDepth(10);
        _pMercSlot.SetActiveBoxColider(false);

        _lbName = Utils.GetGameObject(obj, "lbName").GetComponent<UILabel>();
        _lbMahonAmount = Utils.GetGameObject(obj, "MahonAmount/lbAmount").GetComponent<UILabel>();
        _spMahonIcon = Utils.GetGameObject(_lbMahonAmount.gameObject, "spIcon").GetComponent<UISprite>();
        _spSelected = Utils.GetGameObject(obj, "spSelected").GetComponent<UISprite>();
        _spDim = Utils.GetGameObject(obj, "spDim").GetComponent<UISprite>();
    }

    public void SetData(MercenaryTbl tbl)
    {
        if (tbl == null) return;
        _pTbl = tbl;
        // The slot shows this row's own id, not a next stage.
        _pMercSlot.SetSlotMercenary(_pTbl.i_id);

        // 업그레이드가 가능한 몬스터인가?
        _isHavingMerc = CheckHavingMerc(tbl);
        // Only exactly grade 5 counts as max here.
        _isMaxGrade = _pTbl.iinfo_grade == 5;

        // 최대 진화상태 몬스터가 존재할 경우 Dim처리
        if (_isHavingMerc && _isMaxGrade) ObjectUtils.SetActive(_spDim, true);
        else ObjectUtils.SetActive(_spDim, false);

        string srName;
        string srDesc;
        StringMgr.PTR.GetMercenaryStr(tbl.i_id, out srName, out srDesc);

        _lbName.text = srName;
        // Called after _isHavingMerc is set, because SetMahonAmount reads it to choose the
        // required count.
        SetMahonAmount();

        // 앵커를 재설정한 후에 마혼수 위치를 텍스트 길이에 맞춰서 재설정.
        Vector3 vPos = ObjectUtils.GetTextForwardPositionAnchorRight(_spMahonIcon, _lbMahonAmount);
        _spMahonIcon.transform.localPosition = vPos;
    }

    void SetMahonAmount()
    {
        if (_pTbl == null) return;
        int iMaxHave = 0;
        int iMaxCnt = 0;

        if (_isHavingMerc)
            iMaxHave = _pTbl.iinfo_need_mahon;      // 업그레이드 필요 마혼수
        else
            iMaxHave = _pTbl.iInfoBuyMahonCnt;      // 구매 필요 마혼수

        ItemInfo item = InfoMgr.PTR.GetItemInfoFromItemId(_pTbl.iEvoStoneId);
        // An unowned stone item leaves the count at 0, e.g. "0/20".
        if (item != null) iMaxCnt = item.iCount;

        _lbMahonAmount.text = string.Format("{0:0}/{1:0}", iMaxCnt, iMaxHave);
    }
    
    bool CheckHavingMerc(MercenaryTbl mercTbl)
    {
        if (mercTbl == null) return false;

        // Read fresh from InfoMgr on each call, not cached on the card.
        List<MercenaryInfo> pMercInfos = InfoMgr.PTR.MercenaryInfos;
        for (int j = 0; j < pMercInfos.Count; j++)
        {
            MercenaryTbl pTbl = MercenaryTblMgr.PTR.Find(pMercInfos[j].iTableId);
            if (pTbl == null) continue;
            // Matching is by base id, so owning any stage of the same line counts as owning it.
            if (mercTbl.iinfo_base_id == pTbl.iinfo_base_id) return true;
        }

        return false;
    }
}
