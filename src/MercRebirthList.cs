/*
 * Builds a scrollable list of mercenary table entries, ordered so that entries whose held
 * evolution stones cover their cost come first, and filters it by class tab. When the panel
 * becomes top, reset sets the tab state and selects the first tab, then makeList rebuilds
 * lstDatas, sorts it and fills lstShowingIdx before the scroll view is made. The scroll view
 * renders and reports clicks by row index, which is mapped through lstShowingIdx into lstDatas, so
 * the two lists must always be rebuilt together. A tab change reruns only the filter and remakes
 * the scroll view over the already sorted data.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class MercRebirthList : UIBase.MainPanel
{
    private EpicRecycledScrollView mScrollView;
    private EpicToggleGroup mTabGroup;
    private GameObject _goMercListItem;
    /// <summary>
    /// Current class filter read by pickupShowingData; NONE matches no case there, so no row is
    /// picked while it is set.
    /// </summary>
    [SerializeField] private eTABKIND eTabState;
    private UIToggle ClassCategory;
    /// <summary>
    /// Lets init run once even though both onCreate and setDepth may call it, in either order.
    /// </summary>
    private bool isInit = false;

    /// <summary>
    /// Pairs a table row with an optional server record; isMine is true only when the server record
    /// is present.
    /// </summary>
    public class DataBundle
    {
        public MercenaryTbl tblData;
        public MercenaryInfo svrData;

        public bool isMine { get { return svrData != null; } }
    }

    public enum eMercListType
    {
        NORMAL = 0,
        REBIRTH = 1,
    }

    public enum eSortType
    {
        LEVEL = 0,
        SEQUENCE,
        GRADE,
    }

    public enum eTABKIND
    {
        ALL = 0,
        OFFENSE,
        DEFENSE,
        SUPPORT,
        NONE,
    }

    public enum PossessionState
    {
        All = 0,
        Active = 1,
        NotMine = 2,
        None = 3
    }

    /// <summary>
    /// Sorted data for every candidate row; lstShowingIdx holds indices into it for rows passing
    /// the tab filter, and scroll row n shows lstDatas[lstShowingIdx[n]].
    /// </summary>
    private List<DataBundle> lstDatas = new List<DataBundle>();
    private List<int> lstShowingIdx = new List<int>();

    public MercRebirthList()
    { }       
    
    public override void onTopRegistered(UIKey topPanel)
    {
        base.onTopRegistered(topPanel);
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        // reset runs before makeList so the list is filtered with the freshly set tab state.
        reset();
        makeList();
    }
    public override bool onBackPressed()
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_popup_open_close");
        LobbyUIController.Inst.setUI(UIKey.Home, StackOption.ClearStack);
        return true;
    }
    protected override void onCreate()
    {
        base.onCreate();
        init();
    }

    private void init()
    {
        if (isInit)
        {
            return;
        }
        // Template object handed to the scroll view each time it is made.
        _goMercListItem = Utils.GetGameObject(gameObject, "Child/MercListItem");
        mScrollView = ObjectUtils.GetChild<EpicRecycledScrollView>(this, "ScrollView");
        mTabGroup = ObjectUtils.GetChild<EpicToggleGroup>(this, "TabButton");
        mTabGroup.onChangeSelected = onTabChanged;
        isInit = true;

        // Toggle for the first class tab, switched on again by reset.
        ClassCategory = Utils.GetGameObject(gameObject, "TabButton/btn_tab1").GetComponent<UIToggle>();

        GameObject _goTabs = Utils.GetGameObject(this.gameObject, "Tabs");
        // Every child of Tabs gets the same handler, which dispatches on the child's object name.
        foreach (Transform trans in _goTabs.transform )
        {
            UIEventListener.Get(trans.gameObject).onClick = onClickTabs;
        }
        

        // Hooks both the start and end of each scroll view redraw to ScrollCor.
        ScrollViewOverPositionReset();
    }

    private void ScrollViewOverPositionReset()
    {
        mScrollView.setRedrawStartedCallback(() => {
            StartCoroutine(ScrollCor());
        });
        mScrollView.setRedrawFinishedCallback(() => {
            StartCoroutine(ScrollCor());
        });
    }

    /// <summary>
    /// Calls onMoveItems four times over successive frames: once at once, then after each of three
    /// one-frame yields.
    /// </summary>
    private IEnumerator ScrollCor()
    {
        mScrollView.onMoveItems();
        yield return null;
        mScrollView.onMoveItems();
        yield return null;
        mScrollView.onMoveItems();
        yield return null;
        mScrollView.onMoveItems();
    }

    public void reset()
    {
        eTabState = eTABKIND.NONE;
        mTabGroup.changeSelectState(0);
        // ClassCategory is only assigned in init, so it can still be null here.
        if(ClassCategory != null)
        {
            ClassCategory.value = true;
        }
    }

    public void makeList()
    {
        // Rebuilds lstShowingIdx first so the count passed to make matches the filtered rows.
        InitTotalMercList();
        mScrollView.make(_goMercListItem, lstShowingIdx.Count, onMakeItems, onClickItems);
    }

    public void redraw()
    {
        mScrollView.redraw();
    }

    private void SwitchTabButtonResource()
    {

    }

    /// <summary>
    /// Names other than the four listed only play the click sound.
    /// </summary>
    private void onClickTabs(GameObject btn)
    {
        SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
        switch (btn.name)
        {
            case "tabTeam": //팀
                LobbyUIController.Inst.setUI(UIKey.Team, StackOption.HideBackStack);
                break;
            case "tabHero": //히어로 
                LobbyUIController.Inst.setUI(UIKey.TEAMMANAGE, StackOption.HideBackStack);
                break;
            case "tabTransformer":
                LobbyUIController.Inst.setUI(UIKey.TRANSFORMERMANAGE, StackOption.HideBackStack);
                break;
            case "tabMercenary": //용병
                LobbyUIController.Inst.setUI(UIKey.Merc, StackOption.HideBackStack);
                break;
        }
    }

    /// <summary>
    /// Collects owned mercenaries, skipping any whose server id is in ignoreIds, keeping one per
    /// table id; unless ignoreNotMine is true it then adds purchasable table rows not owned whose
    /// base id is not already represented.
    /// </summary>
    private void initList(List<long> ignoreIds, bool ignoreNotMine)
    {
        Dictionary<int, DataBundle> dic = new Dictionary<int, DataBundle>();
        List<int> baseInfos = new List<int>();
        foreach (MercenaryInfo info in InfoMgr.PTR.MercenaryInfos)
        {
            if (ignoreIds != null)
            {
                bool isIgnore = false;
                foreach (long ID in ignoreIds)
                {
                    if(info.iServerId == ID)
                    {
                        isIgnore = true;
                        break;
                    }
                }
                if(isIgnore)
                    continue;
            }
            DataBundle data = new DataBundle();
            data.svrData = info;
            data.tblData = MercenaryTblMgr.PTR.Find(info.iTableId);
            if (data.tblData == null)
                continue;

            // The first owned instance of a table id wins; later instances of the same id are
            // dropped.
            if (!dic.ContainsKey(info.iTableId))
            {
                dic.Add(info.iTableId, data);
                baseInfos.Add(data.tblData.iinfo_base_id);
            }
               

        }

      
        if (ignoreNotMine == false)
        {
            Dictionary<int, MercenaryTbl> not_mine_dic = MercenaryTblMgr.PTR.LISTS.Where(data => data.Value.iinfo_get_way == (int)eMercGetWay.PURCHASE).ToDictionary(kv => kv.Key, kv => kv.Value);
            foreach (KeyValuePair<int, MercenaryTbl> obj in not_mine_dic)
            {
                if (!dic.ContainsKey(obj.Key))
                {

                    // Skips a purchasable row sharing a base id with an owned one, e.g. owning
                    // table 1002 with base 1001 hides a purchasable row 1001 with base 1001.
                    if (baseInfos.Contains(obj.Value.iinfo_base_id))
                        continue;

                    DataBundle data = new DataBundle();
                    data.svrData = null;
                    data.tblData = obj.Value;
                    dic.Add(obj.Key, data);
                }
            }
        }

        lstDatas = dic.Values.ToList();
        SortingMercList(lstDatas);

        dic = null;
        baseInfos = null;

        pickupShowingData();
    }

    /// <summary>
    /// Makes one bundle per table row, all with null svrData, so every item renders through the
    /// not-mine path.
    /// </summary>
    private void InitTotalMercList()
    {
        Dictionary<int, DataBundle> dic = new Dictionary<int, DataBundle>();

        Dictionary<int, MercenaryTbl> nDic = MercenaryTblMgr.PTR.LISTS.ToDictionary(kv => kv.Key, kv => kv.Value);
        foreach (var obj in nDic)
        {
            DataBundle data = new DataBundle();
            data.svrData = null;
            data.tblData = obj.Value;
            dic.Add(obj.Key, data);
        }


        // Both lists are cleared together so no stale index in lstShowingIdx can point past
        // lstDatas.
        lstDatas.Clear();
        lstShowingIdx.Clear();
        lstDatas.AddRange(dic.Values.ToList());
        SortingMercList(lstDatas);

        pickupShowingData();
    }

    /// <summary>
    /// Keyed by server id rather than table id, so each owned instance gets its own row.
    /// </summary>
    private void HavingMercenaryList()
    {
        lstDatas.Clear();
        lstShowingIdx.Clear();
        Dictionary<int, DataBundle> dic = new Dictionary<int, DataBundle>();
        List<int> baseInfos = new List<int>();
        foreach (MercenaryInfo info in InfoMgr.PTR.MercenaryInfos)
        {
            DataBundle data = new DataBundle();
            data.svrData = info;
            data.tblData = MercenaryTblMgr.PTR.Find(info.iTableId);
            if (data.tblData == null)
                continue;

            if (!dic.ContainsKey(info.iServerId))
            {
                dic.Add(info.iServerId, data);
                baseInfos.Add(data.tblData.iinfo_base_id);
            }
        }

        lstDatas.AddRange(dic.Values.ToList());
        SortingMercList(lstDatas);

        pickupShowingData();
    }

    /// <summary>
    /// Splits the list into three groups: base SP rows, other rows passing CheckPossibleRebirth,
    /// and the rest; the output order is passing rows, then base SP rows, then the rest in their
    /// input order, and the group names do not match these contents.
    /// </summary>
    private void SortingMercList(List<DataBundle> lsData) 
    {
        List<DataBundle> lsTempPossibleRebirthSp = new List<DataBundle>();
        List<DataBundle> lsTempNotPossibleRebirthSp = new List<DataBundle>();
        List<DataBundle> lsTempPossibleRebirthNp = new List<DataBundle>();

        for (int i = 0; i < lsData.Count; i++)
        {
            MercenaryTbl mercSvrData = lsData[i].tblData;
            // A base SP row has an id equal to its base id and SP grade; it is removed in place
            // and i is stepped back so the element shifted into slot i is not skipped.
            if (mercSvrData.i_id == mercSvrData.iinfo_base_id && mercSvrData.iinfo_grade == (int)eGradeType.SP)
            {
                lsTempPossibleRebirthSp.Add(lsData[i]);
                lsData.RemoveAt(i);
                i--;
                continue;
            }
        }

        for (int i = 0; i < lsData.Count; i++)
        {
            // The copy references the same table and server objects as the original bundle.
            DataBundle dbSortingInfo = new DataBundle();
            dbSortingInfo.tblData = lsData[i].tblData;
            dbSortingInfo.svrData = lsData[i].svrData;

            if (CheckPossibleRebirth(dbSortingInfo.tblData))
            {
                lsTempPossibleRebirthNp.Add(dbSortingInfo);
            }
            else
            {
                lsTempNotPossibleRebirthSp.Add(dbSortingInfo);
            }
        }

        // Both groups are sorted by grade then id; the third group keeps its input order.
        lsTempPossibleRebirthNp.Sort(SortGrade); // 환생 가능한 용병이 먼저 
        lsTempPossibleRebirthSp.Sort(SortGrade);

        lsData.Clear();
        lsData.AddRange(lsTempPossibleRebirthNp);
        lsData.AddRange(lsTempPossibleRebirthSp);
        lsData.AddRange(lsTempNotPossibleRebirthSp);
    }

    /// <summary>
    /// True only when the player holds the evolution stone item, its count is at least
    /// iInfoBuyMahonCnt and that cost is positive; cost 30 with 25 held gives false, and cost 0
    /// gives false whatever is held.
    /// </summary>
    private bool CheckPossibleRebirth(MercenaryTbl pMercTbl)
    {
        ItemInfo item = InfoMgr.PTR.GetItemInfoFromItemId(pMercTbl.iEvoStoneId);
        if (item == null)
        {
            return false;
        }
        else
        {
            if (item.iCount < pMercTbl.iInfoBuyMahonCnt || pMercTbl.iInfoBuyMahonCnt <= 0)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
    }

    private void onMakeItems(ListEventHandler listItem, int idx)
    {
        int itemIdx = lstShowingIdx[idx];
        DataBundle data = lstDatas[itemIdx];

        string iconPath = null;
        if(data.tblData != null)
        {
            iconPath = data.tblData.srIcon;
        }

        MercListItem item = listItem.GetComponent<MercListItem>();

        // Owned rows show level and enchant level from server data; other rows are drawn from
        // table data alone.
        if (data.isMine)
        {
            string strName;
            StringMgr.PTR.GetMonsterStr(data.tblData.i_id, 0, out strName);
            item.SetActiveData(data.svrData.iServerId, strName, data.tblData.iinfo_grade, data.tblData.srIcon, data.svrData.iLv, data.svrData.iEnchantLv);
        }
        else
        {
            string strName;
            StringMgr.PTR.GetMonsterStr(data.tblData.i_id, 0, out strName);
            item.SetNotMineIcon(data.tblData, iconPath, strName, data.tblData.iinfo_grade, true);
        }
    }
    /// <summary>
    /// Opens the info popup with table data, whether or not the row is owned.
    /// </summary>
    private void onClickItems(GameObject obj, int idx)
    {
        int itemIdx = lstShowingIdx[idx];
        DataBundle data = lstDatas[itemIdx];

        LobbyUIController.Inst.ShowMercenaryInfoPopup(data.tblData);
    }

    /// <summary>
    /// Rebuilds the visible index list from lstDatas under eTabState, skipping rows without table
    /// data; each class tab accepts two main classes.
    /// </summary>
    private void pickupShowingData()
    {
        lstShowingIdx.Clear();
        for (int i = 0; i < lstDatas.Count; i ++)
        {
            DataBundle data = lstDatas[i];
            if (data.tblData == null)
                continue;

            bool isPick = false;
            switch (eTabState)
            {
                case eTABKIND.ALL: isPick = true; break;
                case eTABKIND.OFFENSE: isPick = (data.tblData.iclass_main == (int)eMercClass.ATTACK || data.tblData.iclass_main == (int)eMercClass.MAGIC); break;
                case eTABKIND.DEFENSE: isPick = (data.tblData.iclass_main == (int)eMercClass.DFENCE || data.tblData.iclass_main == (int)eMercClass.SUPPORT); break;
                case eTABKIND.SUPPORT: isPick = (data.tblData.iclass_main == (int)eMercClass.DEBUFF || data.tblData.iclass_main == (int)eMercClass.HEAL); break;
            }

            if (isPick)
                lstShowingIdx.Add(i);
        }
    }

    /// <summary>
    /// Orders by grade descending, then id ascending; grades 5 and 3 give 3.CompareTo(5) = -1, so
    /// the grade 5 row comes first.
    /// </summary>
    private int SortGrade(DataBundle before, DataBundle after)
    {
        int aGrade = before.tblData.iinfo_grade;
        int bGrade = after.tblData.iinfo_grade;
        int n = bGrade.CompareTo(aGrade);
        if (n == 0)
        {
            int aID = before.tblData.i_id;
            int bID = after.tblData.i_id;
            n = aID.CompareTo(bID);
        }
        return n;
    }

    /// <summary>
    /// Only the selection event acts; the tab index is cast straight to eTABKIND, so index 0 is ALL
    /// and 1 is OFFENSE.
    /// </summary>
    private void onTabChanged(int index, EpicButton btn, bool selected)
    {
        if (selected)
        {
            eTabState = (eTABKIND)index;
            pickupShowingData();
            mScrollView.make(_goMercListItem, lstShowingIdx.Count, onMakeItems, onClickItems);
        }
    }
    /// <summary>
    /// May be called before onCreate, so init runs on demand; the scroll panel sits one depth above
    /// the given value.
    /// </summary>
    public void setDepth(int depth)
    {
        if (!isInit)
        {
            init();
        }
        mScrollView.setPanelDepth(depth + 1);
    }

    /// <summary>
    /// A positive count overwrites the held item's count and zero or less removes the item;
    /// CheckPossibleRebirth sees the change the next time the list is sorted.
    /// </summary>
    public static void ChangeItemCnt(int instanceId, int cnt)
    {
        if (cnt > 0)
        {
            ItemInfo item = InfoMgr.PTR.GetItemInfoFromServerId(instanceId);
            item.iCount = cnt;
        }
        else
        {
            InfoMgr.PTR.RemoveItemInfoFromServerId(instanceId);
        }      
    }
};
