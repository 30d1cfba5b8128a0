/*
 * Shows the player's PvP career: the hero icon with level and name, transformer and mercenary
 * thumbnails, and win and loss figures. Awake binds labels and slots by path, loads the
 * MonsterItem prefab once and fetches the PvP team info once, which every later Show reuses. Show
 * fills the hero section, which also spawns thumbnail clones into the slots, then the record
 * section, and plays a scale-in. Close hides the panel and destroys the spawned thumbnails, so the
 * next Show does not stack a second set into the same slots.
 */
using UnityEngine;
using System.Collections.Generic;

public class PvpCareerPanel : MonoBehaviour
{
	#region DecLaration
	protected TeamInfo _pTeamInfo;
	protected UISprite m_spHeroIcon;
	protected UILabel m_lbHeroNameLv;
	protected GameObject m_transformSlot;
	protected List<GameObject> m_mercSlot = new List<GameObject> ();
	protected GameObject m_monsterITem;
	protected GameObject m_objects;
	protected UILabel m_lbClass;
	protected UILabel m_lbRanking;
	protected UILabel m_lbWinningRate;
	protected UILabel m_lbCareerRate;
	protected UILabel m_lbWinningCount;
	protected UILabel m_lbLoseCount;
	protected UILabel m_lbVictoriesCount;

	static Dictionary<string, int> _s_dicEvent;
    #endregion

    #region 초기화

    void Awake()
    {
        // These lookups chain GetComponent directly, so if a lookup returns null, Awake throws
        // here.
        m_spHeroIcon = Utils.GetGameObject(gameObject, "Objects/spHeroIcon").GetComponent<UISprite>();
        m_lbHeroNameLv = Utils.GetGameObject(gameObject, "Objects/lbHeroLvAndIdTxt").GetComponent<UILabel>();
        m_transformSlot = Utils.GetGameObject(gameObject, "Objects/SlotTransformer/spSlotBg-3");
		m_objects = Utils.GetGameObject(gameObject, "Objects");
		// Slot order matters: index 0 is SlotMerc02 and index 1 is SlotMerc01, and
		// SetMercIconLvGrade puts mercenary i into m_mercSlot[i].
		m_mercSlot.Add(Utils.GetGameObject(gameObject, "Objects/SlotMerc02/spSlotBg-3"));
		m_mercSlot.Add(Utils.GetGameObject(gameObject, "Objects/SlotMerc01/spSlotBg-3"));
		m_lbClass = Utils.GetGameObject(m_objects, "lbClassValue").GetComponent<UILabel>();
		m_lbRanking = Utils.GetGameObject(m_objects, "lbRankValue").GetComponent<UILabel>();
		m_lbWinningRate = Utils.GetGameObject(m_objects, "lbWinningRateValue").GetComponent<UILabel>();
		m_lbCareerRate = Utils.GetGameObject(m_objects, "lbCareerRateValue").GetComponent<UILabel>();
		m_lbWinningCount = Utils.GetGameObject(m_objects, "lbWinningCountValue").GetComponent<UILabel>();
		m_lbLoseCount = Utils.GetGameObject(m_objects, "lbLoseCountValue").GetComponent<UILabel>();
		m_lbVictoriesCount = Utils.GetGameObject(m_objects, "lbVictoriesCountValue").GetComponent<UILabel>();

		// Loaded once here and cloned for each thumbnail by the transformer and mercenary methods.
		m_monsterITem = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/MonsterItem");

        GameObject go = Utils.GetGameObject(gameObject, "Objects/btnClose");
        if (go)
            UIEventListener.Get(go).onClick = onClick;

		_pTeamInfo = InfoMgr.PTR.GetPvpTeamInfo ();
		if (_pTeamInfo == null)
			return;
    }

	#endregion

    public void Show()
    {
        if (!gameObject.activeSelf)
        {
            gameObject.SetActive(true);
        }
		// The hero section runs first. It returns early when the team, the hero or its info is
		// missing, and in that case no thumbnails are spawned.
		SetHeroLvNameIcon();
		SetHeroCareerRate();
		ActionUI.ActionScaleToOne(m_objects);
    }

    public void Close()
    {
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);

        }
        // Removing the spawned thumbnails here is what keeps repeated Show calls from adding
        // duplicates to the slots.
        DestroyMonsterItemNew();
    }

    protected void onClick(GameObject go)
    {
        switch (go.name)
        {
            case "btnClose":
                {
                    Close();
                } break;
        }
    }

    protected void SetHeroCareerRate()
    {
        PvPRecordInfo pRecord = InfoMgr.PTR._kMatchRecord;
        if (pRecord == null)
            return;

        // With no record the method returns before touching the labels, so they keep whatever text
        // they had.
        int iWin = pRecord.iWin;
        int iLose = pRecord.iLose;
        int iTotal = iWin + iLose;
		int iRate = 0;
        if (iTotal != 0)
        {
            // The rate is truncated, not rounded. For example, 2 wins and 1 loss give 2/3*100 =
            // 66.67, shown as "66%". With zero games, iRate stays 0 and the division is skipped.
            float f = (float)iWin / (float)iTotal * 100f;
			iRate = (int)f;
        }

        m_lbWinningRate.text = iRate.ToString() + "%";
        // This label gets the total number of games played, not a percentage.
        m_lbCareerRate.text = iTotal.ToString();

        m_lbWinningCount.text = iWin.ToString();
        m_lbLoseCount.text = iLose.ToString();
		
	}

    protected void SetHeroLvNameIcon()
    {
        // 팀 정보
        if (_pTeamInfo == null)
            return;

        // 팀 가져오기
        HeroInfo pHero = InfoMgr.PTR.GetHeroInfo(_pTeamInfo.iHero);
        if (pHero == null)
            return;

        string hero, comments;
        StringMgr.PTR.GetHeroStr(pHero.iTableId, out hero, out comments);

        if (m_lbHeroNameLv)
            m_lbHeroNameLv.text = string.Format("Lv.{0}  {1}", pHero.iLv, hero);

		HeroTbl kHeroTbl = HeroTblMgr.PTR.Find (pHero.iTableId);
		if (kHeroTbl != null)
			m_spHeroIcon.SetSpriteSet (kHeroTbl.srIcon);


        // Both of these are reached only after the null checks on _pTeamInfo and the hero, so they
        // read _pTeamInfo without checking it again.
        SetTransformerIconLvGrade();
        SetMercIconLvGrade();

    }

    protected void SetTransformerIconLvGrade()
    {
        TransformerInfo pTrans = InfoMgr.PTR.GetTransInfo(_pTeamInfo.iTransformer);
        if (pTrans == null)
            return;

        TransformerTbl kTransTbl = TransformerTblMgr.PTR.Find(pTrans.iTableId);
        if (kTransTbl == null)
            return;

        // Each call adds a new clone under the transformer slot. Nothing removes it except
        // DestroyMonsterItemNew on Close.
        GameObject obj = Instantiate(m_monsterITem) as GameObject;
		obj.transform.localPosition = Vector3.zero;
        if (obj != null)
        {
            MonsterItem monsterItem = obj.AddComponent<MonsterItem>();
            monsterItem.SetDepth(20);
            Utils.AddChild(m_transformSlot, obj);
            monsterItem.SetThumbnail(kTransTbl.srIcon, kTransTbl.iinfo_grade, 0);
        }
    }

    protected void SetMercIconLvGrade()
    {
        List<int> mercTblList = new List<int>();
        mercTblList = _pTeamInfo.lsMercenary;

		// The loop stops at the first mercenary whose info, table entry or clone is missing, so
		// the mercenaries after it are not shown. Each index i needs a matching entry in the
		// two-element m_mercSlot.
		for(int i=0;i<mercTblList.Count;i++)
        {
            MercenaryInfo pMerc = InfoMgr.PTR.GetMercenaryInfo(mercTblList[i]);
            if (pMerc == null)
                return;

            MercenaryTbl kMercTbl = MercenaryTblMgr.PTR.Find(pMerc.iTableId);
            if (kMercTbl == null)
                return;

            GameObject obj = Instantiate(m_monsterITem) as GameObject;
            if (obj == null)
                return;

            MonsterItem monsterItem = obj.AddComponent<MonsterItem>();
			obj.transform.localPosition = Vector3.zero;
			// Mercenary thumbnails are scaled to 80 percent, while the transformer thumbnail keeps
			// its prefab scale.
			obj.transform.localScale = Vector3.one * 0.8f;

			Utils.AddChild(m_mercSlot[i], obj);

			monsterItem.SetDepth(20);
			monsterItem.SetThumbnail(kMercTbl.srIcon, kMercTbl.iinfo_grade, 0);
        }
    }
    protected void DestroyMonsterItemNew()
    {
        // Unity's Destroy is deferred to the end of the frame, so removing children while
        // iterating the transform does not disturb the loop.
        foreach (Transform child in m_transformSlot.transform)
        {
            Destroy(child.gameObject);
        }
        for (int i = 0; i < m_mercSlot.Count; i++)
        {
            foreach (Transform child in m_mercSlot[i].transform)
            {
                Destroy(child.gameObject);
            }
        }
    }

}
