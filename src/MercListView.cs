/*
 * Builds and refreshes a scrollable list of the player's mercenaries by joining server records
 * (MercenaryInfo) with table rows (MercenaryTbl) into DataBundle entries. A refresh rebuilds
 * lstDatas from InfoMgr's mercenary list and puts it in order: newly added first, then team
 * members, then the rest, each group sorted by the chosen sort mode. It then fills lstShowingIdx
 * with the positions that pass the current class tab. The recycled scroll view is remade with that
 * filtered count, and its item callbacks map each row back through lstShowingIdx into lstDatas.
 * makeList, tab changes and sort choices all run this refresh, and init wires the UI once, from
 * onCreate or setDepth.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public class MercListView : BaseBehaviour {
  #region helper Class
  // 서버 데이터와 테이블 데이터를 결합해서 보여준다.
  public class DataBundle {
    public MercenaryTbl tblData;	// 없을수 있다.
    public MercenaryInfo svrData;	// 없을수 있다.
    public DataBundle() {}

    // 서버 데이터가 존재 하는지
    public bool isMine { get { return (svrData == null) ? false : true; } }
  }
  #endregion

  #region Enum
  public enum PossessionState {
    All,	// 해당되는 모든 데이터를 보여준다.     
    Active,	// 획득된 용병들 이다. (나의소유)	
    NotMine, // 획득전 이다.	
    None, // 액티브타입이지만 리스트에서 제거하기 위해 만들었다.
  }

  public enum eMercListType {
    NORMAL,
    REBIRTH,
  }
  #endregion

  #region Instances
  /// <summary>
  /// Recycled list. make takes an item count plus onMakeItems and onClickItems, and those callbacks
  /// receive a row index in the filtered list, not in lstDatas.
  /// </summary>
  private EpicRecycledScrollView mScrollView;
  private EpicToggleGroup mTabGroup;
  private GameObject _goMercListItem;
  /// <summary>
  /// Current class tab, read by pickupShowingData. reset sets it to NONE, which matches no case
  /// there, so no rows pass until a tab selection sets it again.
  /// </summary>
  [SerializeField]
  private eTABKIND eTabState;

  /// <summary>
  /// Toggle of the first tab button. reset switches it on.
  /// </summary>
  private UIToggle ClassCategory;
  #endregion

  #region Data
  /// <summary>
  /// Every bundle built by the last refresh, already sorted. Rows are never reordered for
  /// filtering; lstShowingIdx below holds positions into this list instead.
  /// </summary>
  private List<DataBundle> lstDatas = new List<DataBundle>();
  private List<int> lstShowingIdx = new List<int>();

  /// <summary>
  /// Sort mode kept across refreshes and tab changes. It changes only through OnClickSortingTab.
  /// </summary>
  private eSORT_TYPE m_eSortType = eSORT_TYPE.DESCENDING_SORT_BY_GRADE;
  // 소팅 순서
  private UILabel m_lbSelectedSortType = null;
  /// <summary>
  /// Drop-down of sort options. The SortingTab header opens and closes it, and it closes after a
  /// choice or a tab change.
  /// </summary>
  private GameObject m_goSortingList = null;


  /// <summary>
  /// Panel shown by makeList when no row passes the tab filter. It holds btnShortcut.
  /// </summary>
  private GameObject m_goEmptyList = null;
  /// <summary>
  /// Caller's handler from makeList, called with the clicked bundle.
  /// </summary>
  private Action<DataBundle> onClick;
  /// <summary>
  /// Server ids to leave out of the list; null means nothing is excluded. It stays set for later
  /// refreshes from tab or sort changes.
  /// </summary>
  private List<long> ignoreIds;
  #endregion

  #region unity func

  /// <summary>
  /// Runs the one-time UI setup as soon as the behaviour is created.
  /// </summary>
  protected override void onCreate () {
    base.onCreate();
    init();
  }
  #endregion

  /// <summary>
  /// Guards init so lookups and handler wiring happen once.
  /// </summary>
  private bool isInit;

  private UILabel m_lbMercCount = null;
  private void init() {
    if (isInit) {
      return;
    }
    // Template object passed to every mScrollView.make call.
    _goMercListItem = Utils.GetGameObject(gameObject, "Child/MercListItem");
    mScrollView = ObjectUtils.GetChild<EpicRecycledScrollView>( this, "ScrollView");
    mTabGroup = ObjectUtils.GetChild<EpicToggleGroup>( this, "TabButton");
    mTabGroup.onChangeSelected = onTabChanged;

    m_lbSelectedSortType = Utils.GetGameObject(obj, "SortingTab/lbSelectedGrade").GetComponent<UILabel>();
    m_goSortingList = Utils.GetGameObject(obj, "SortingTab/SortingList");
    GameObject goSortingTab = Utils.GetGameObject(obj, "SortingTab");
    // The header and every option under Grid share OnClickSortingTab, which tells them apart by
    // GameObject name. Option objects must therefore be named to match its cases.
    UIEventListener.Get(goSortingTab).onClick = OnClickSortingTab;
    Transform tm_parent = Utils.GetGameObject(obj, "SortingTab/SortingList/Grid").transform;
    foreach (Transform tm in tm_parent) {
      UIEventListener.Get(tm.gameObject).onClick = OnClickSortingTab;
    }

    isInit = true;

    ClassCategory = Utils.GetGameObject(gameObject, "TabButton/btn_tab1").GetComponent<UIToggle>();
    m_lbMercCount = Utils.GetGameObject(obj, "MercCount/lbMercCount").GetComponent<UILabel>();

    GameObject tabs = Utils.GetGameObject(gameObject, "Tabs");
    // Each child of Tabs is routed to onClickTabs, which switches on the child's name.
    foreach( Transform tab in tabs.transform )
      UIEventListener.Get(tab.gameObject).onClick = onClickTabs;

    m_goEmptyList = Utils.GetGameObject(obj, "EmptyList");
    // goSortingTab is reused here for three buttons, all sent to OnClickButton, which also
    // dispatches by object name.
    goSortingTab = Utils.GetGameObject(m_goEmptyList, "btnShortcut");
    UIEventListener.Get(goSortingTab, UIEffectSound.NONE).onJJClick = OnClickButton;
    goSortingTab = Utils.GetGameObject(obj, "MercCount/btnBundling");
    UIEventListener.Get(goSortingTab, UIEffectSound.NONE).onJJClick = OnClickButton;
    goSortingTab = Utils.GetGameObject(obj, "MercCount/btnPlus");
    UIEventListener.Get(goSortingTab, UIEffectSound.NONE).onJJClick = OnClickButton;

    // Registers the redraw callbacks before any list is made.
    ScrollViewOverPositionReset();

    // Shows the default sort mode on the label before the user picks one.
    SetSelectedSortingTabText();
  }

  /// <summary>
  /// Both the start and the end of a redraw launch a ScrollCor coroutine, so one redraw calls
  /// onMoveItems up to eight times over several frames.
  /// </summary>
  void ScrollViewOverPositionReset() {
    mScrollView.setRedrawStartedCallback(() => {
      StartCoroutine(ScrollCor());
    });
    mScrollView.setRedrawFinishedCallback(() => {
      StartCoroutine(ScrollCor());
    });
  }

  /// <summary>
  /// Calls onMoveItems four times, once now and once on each of the next three frames, since each
  /// yield return null waits one frame.
  /// </summary>
  private IEnumerator ScrollCor() {
    mScrollView.onMoveItems();
    yield return null;
    mScrollView.onMoveItems();
    yield return null;
    mScrollView.onMoveItems();
    yield return null;
    mScrollView.onMoveItems();
  }

  public void reset() {
    // Returns to the first tab. The tab state is cleared to NONE until a selection sets it again.
    eTabState = eTABKIND.NONE;
    mTabGroup.changeSelectState(0);
    if( ClassCategory != null )
      ClassCategory.value = true;
  }

  // 마켓이나 용병선택적에서 보유한용병리스트 부르기 위해 외부에서 부른다.
  public void makeList(List<long> ids, bool ignoreNotMine, Action<DataBundle> cb) {
    // Stores the handler and exclusions before refreshing, because HavingMercenaryList reads
    // ignoreIds from the field. The list it builds holds owned mercenaries only.
    onClick = cb;
    ignoreIds = ids;
    HavingMercenaryList();

    // Shown when zero rows pass the tab filter, even if lstDatas has entries that the tab hides.
    if (lstShowingIdx.Count <= 0) {
      ObjectUtils.SetActive(m_goEmptyList, true);
    }
    else {
      ObjectUtils.SetActive(m_goEmptyList, false);
    }

    // The row count is the filtered count, so row indexes run from 0 to lstShowingIdx.Count - 1.
    mScrollView.make(_goMercListItem, lstShowingIdx.Count, onMakeItems, onClickItems);

    // The counter shows the filtered count against the inventory maximum.
    SetTotalCountOfMercenary();
  }

  private void onClickTabs( GameObject btn )
  {
    // The sound plays for every tab; names not listed below do nothing else.
    SoundSpeaker.Inst.Play( "Sound/UI/sound_basic_button" ) ;

    switch(btn.name)
    {
    case "tabHero":
      LobbyUIController.Inst.setUI( UIKey.TEAMMANAGE, StackOption.HideBackStack ) ;
      break;
    case "tabTransformer":
      LobbyUIController.Inst.setUI( UIKey.TRANSFORMERMANAGE, StackOption.HideBackStack ) ;
      break;
    case "tabTeam":
      LobbyUIController.Inst.setUI( UIKey.Team, StackOption.HideBackStack ) ;
      break;
    case "tabRebirth":
      {
        LobbyUIController.Inst.setUI( UIKey.Rebirth, StackOption.HideBackStack ) ;

        // Advances the tutorial only while the Team tutorial group is active and the rebirth tab
        // is opened.
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team)
        {
          TutorialMgr.PTR.TutorialNextStep() ;
        }
      }
      break ;
    }
  }

  // 획득한용병, 획득전용병 나누어서 정렬하재요. 
  // ignoreIds : 제거해야되는 용병리스트
  // ignoreNotMine : 사용자가 획득전 용병은 제외하고 표시하고 싶을때
  // !! 보유몬스터에서 획득전,획득 몬스터 통합해서 보여주고 싶다는 요청 처리
  private void initList(List<long> ignoreIds, bool ignoreNotMine) {
    // Keyed by table id, so each table entry appears once. The first owned copy in MercenaryInfos
    // order wins, and later copies of the same table id are dropped.
    Dictionary<int, DataBundle> dic = new Dictionary<int, DataBundle>();

    // Base ids of the owned entries, used below to hide unowned table rows that share a base id
    // with something owned.
    List<int> lsBaseID = new List<int>();
    // SVR DATA생성
    foreach (MercenaryInfo sdata in InfoMgr.PTR.MercenaryInfos) {
      // Linear scan of the exclusion list for each server record.
      if (ignoreIds != null) {
        bool isPass = false;
        foreach (long id in ignoreIds) {
          if (sdata.iServerId == id) {	// 구매이력이 있는 몬스터들은  
            isPass = true;
            break;
          }
        }
        if (isPass) {
          continue;
        }
      }

      DataBundle wrap = new DataBundle();

      wrap.svrData = sdata;
      wrap.tblData = MercenaryTblMgr.PTR.Find(sdata.iTableId);
      // Server records whose table id has no table row are skipped entirely.
      if (wrap.tblData == null) {
        continue;
      }

      // 중복제거.
      if (!dic.ContainsKey(sdata.iTableId)) {
        dic.Add(sdata.iTableId, wrap);
        lsBaseID.Add(wrap.tblData.iinfo_base_id);
      }
    }

    // 클래스 선택 창인 경우, 구입할수 있는 몬스터들도 같이 보여준다.
    if (!ignoreNotMine) {
      // 획득전 몬스터 테이블 만들기.
      var notMine = MercenaryTblMgr.PTR.LISTS
        .Where(data => data.Value.iinfo_get_way == 1)
        .ToDictionary(kv => kv.Key, kv => kv.Value);	// 구매해야만 획득할수 있는 용병만.

      // 획득,획득전 합리기
      foreach (var wrap in notMine) {
        // Adds only table rows that are not owned, and skips those whose base id is already owned.
        // For example, if table 101 with base id 7 is owned, unowned table 102 with base id 7 is
        // skipped, while table 103 with base id 8 is added.
        if (!dic.ContainsKey(wrap.Key)) {	// 획득된 몬스터들은 스킵합니다.		
                                            // 중복등급 제거.
          if (lsBaseID.Contains(wrap.Value.iinfo_base_id)) {
            continue;
          }
          //iiinfo_get_way == 1이 구매로 획득할 수 있는 몬스터 이므로 구매할 수 없는 몬스터들은 표시하지 않음
          DataBundle wrap2 = new DataBundle();
          wrap2.svrData = null; // 서버 데이터는 존재하지 않음.
          wrap2.tblData = wrap.Value;
          dic.Add(wrap.Key, wrap2);
        }
      }
    }
    // Replaces lstDatas with the dictionary's values, then orders them before filtering.
    lstDatas = dic.Values.ToList();
    SortingMercList(lstDatas);

    dic = null;
    lsBaseID = null;

    pickupShowingData();  // 리스트 표시에 필요한 몬스터만 추줄.
  }

  /// <summary>
  /// Wraps every table row as a bundle without server data. It appends to lstDatas without clearing
  /// or sorting, then refilters.
  /// </summary>
  private void InitTotalMercList()
  {
    Dictionary<int, DataBundle> dic = new Dictionary<int, DataBundle>();

    var allMercs = MercenaryTblMgr.PTR.LISTS.ToDictionary(kv => kv.Key, kv => kv.Value);

    foreach( var wrap in allMercs )
    {
      DataBundle wrap2 = new DataBundle();
      wrap2.svrData = null; // 서버 데이터는 존재하지 않음.
      wrap2.tblData = wrap.Value;
      dic.Add(wrap.Key, wrap2);
    }

    lstDatas.AddRange(dic.Values.ToList());
    pickupShowingData();  // 리스트 표시에 필요한 몬스터만 추줄.
  }

  /// <summary>
  /// Returns true only when the player holds an item with id iEvoStoneId whose count is at least
  /// iInfoBuyMahonCnt, and that required count is positive. For example, needing 3 and holding 5
  /// gives true, while a required count of 0 gives false.
  /// </summary>
  private bool CheckPossibleRebirth(MercenaryTbl pMercTbl)
  {
    ItemInfo infoItem = InfoMgr.PTR.GetItemInfoFromItemId(pMercTbl.iEvoStoneId) ;
    if ( infoItem == null )
    {
      return false ;
    }
    
    if ( (infoItem.iCount  < pMercTbl.iInfoBuyMahonCnt) || pMercTbl.iInfoBuyMahonCnt <= 0 )
    {
      return false ;
    }
    return true ;
  }

  /// <summary>
  /// Lists owned mercenaries only, less the ids last given to makeList, deduplicated by server id,
  /// so two copies of the same table entry both show. Clears both lists first, so it can be called
  /// for every refresh.
  /// </summary>
  void HavingMercenaryList()
  {
    lstDatas.Clear();
    lstShowingIdx.Clear();

    Dictionary<int, DataBundle> dic = new Dictionary<int, DataBundle>();

    List<int> lsBaseID = new List<int>();
    // SVR DATA생성
    foreach (MercenaryInfo sdata in InfoMgr.PTR.MercenaryInfos)
    {
      // The null check lets makeList pass null to mean nothing is excluded.
      if (ignoreIds != null && ignoreIds.Contains(sdata.iServerId))
        continue;

      DataBundle wrap = new DataBundle();

      wrap.svrData = sdata;
      wrap.tblData = MercenaryTblMgr.PTR.Find(sdata.iTableId);
      if (wrap.tblData == null)
      {
        continue;
      }

      // 중복제거.
      if (!dic.ContainsKey(sdata.iServerId))
      {
        dic.Add(sdata.iServerId, wrap);
        lsBaseID.Add(wrap.tblData.iinfo_base_id);
      }
    }

    // Fills the list cleared above, then sorts it in place.
    lstDatas.AddRange(dic.Values.ToList());
    SortingMercList(lstDatas);

    // Filters with the current eTabState.
    pickupShowingData();  // 리스트 표시에 필요한 몬스터만 추줄.
  }

  /// <summary>
  /// Reorders lsData in place into three groups. First come bundles whose server id is in
  /// _lsNewAddMercList, then those matching either of the first two slots of any team, then the
  /// remaining owned bundles. Each group is sorted by SortingBySortType before the groups are
  /// joined back.
  /// </summary>
  void SortingMercList(List<DataBundle> lsData)
  {
    List<DataBundle> lsNewAddMerc = new List<DataBundle>();
    List<DataBundle> lsMyTeamMerc = new List<DataBundle>();
    List<DataBundle> lsOtherMerc = new List<DataBundle>();

    List<TeamInfo> lsTeamInfo = InfoMgr.PTR._lsTeamInfo;
    List<MercenaryInfo> lsNewMerc = InfoMgr.PTR._lsNewAddMercList;

    for( int iData = 0; iData < lsData.Count; iData++ )
    {
      for (int iServerNewMercID = 0; iServerNewMercID < lsNewMerc.Count; iServerNewMercID++)
      {
        if(lsData[iData].svrData == null || lsData[iData].svrData.iServerId != lsNewMerc[iServerNewMercID].iServerId)
        {
          continue;
        }
        lsNewAddMerc.Add(lsData[iData]);
        // After RemoveAt, the next element shifts into index iData. Stepping back keeps it from
        // being skipped, and break stops scanning the new list once a match is found.
        lsData.RemoveAt(iData);
        iData--;
        break;
      }
    }

    for( int iTeam = 0; iTeam < lsTeamInfo.Count; iTeam++ )
    {
      // Only slots 0 and 1 of each team are read. Their values are passed to GetMercenaryInfo and
      // matched by iServerId.
      int iFirstMercTableID = lsTeamInfo[iTeam].lsMercenary[0];
      int iSecondMercTableID = lsTeamInfo[iTeam].lsMercenary[1];
      MercenaryInfo infoFirstMerc = InfoMgr.PTR.GetMercenaryInfo(iFirstMercTableID);
      MercenaryInfo infoSecondMerc = InfoMgr.PTR.GetMercenaryInfo(iSecondMercTableID);

      for( int iData = 0; iData < lsData.Count; iData++ )
      {
        if(infoFirstMerc != null && lsData[iData].svrData.iServerId == infoFirstMerc.iServerId )
        {
          lsMyTeamMerc.Add(lsData[iData]);
          lsData.RemoveAt(iData);
          iData--;
          continue;
        }
        else if(infoSecondMerc != null && lsData[iData].svrData.iServerId == infoSecondMerc.iServerId )
        {
          lsMyTeamMerc.Add(lsData[iData]);
          lsData.RemoveAt(iData);
          iData--;
          continue;
        }
        else
        {
          continue;
        }
      }
    }

    // Owned bundles left over are copied into new DataBundle objects. Unowned bundles are placed
    // in no group, so they are gone once lsData is cleared below.
    for( int iData = 0; iData < lsData.Count; iData++ )
    {
      if( lsData[iData].isMine == true )
      {
        DataBundle tempData = new DataBundle();
        tempData.tblData = lsData[iData].tblData;
        tempData.svrData = lsData[iData].svrData;
        lsOtherMerc.Add(tempData);
      }
      else
      {
        // 나의 획득몬스터가 아닌경우
      }
    }

    SortingBySortType(lsNewAddMerc);
    SortingBySortType(lsMyTeamMerc);
    SortingBySortType(lsOtherMerc);

    // Refills the caller's own list object, so a caller holding lstDatas sees the new order.
    lsData.Clear();
    lsData.AddRange(lsNewAddMerc);
    lsData.AddRange(lsMyTeamMerc);
    lsData.AddRange(lsOtherMerc);
  }

  void onMakeItems (ListEventHandler listItem, int idx) {
    // idx is the row index in the scroll view. lstShowingIdx maps it to the bundle's position in
    // lstDatas.
    int idxFiltered = lstShowingIdx[idx];
    DataBundle obj = lstDatas[idxFiltered]; 

    string sIcon = null;
    if (obj.tblData != null)
      sIcon = obj.tblData.srIcon;

    var listItemComp = listItem.GetComponent<MercListItem>();
    // Owned rows show server level and enchant level. Unowned rows show only table data through
    // SetNotMineIcon.
    if (obj.isMine) {
      string localizedName;
      StringMgr.PTR.GetMonsterStr( obj.tblData.i_id, 0, out localizedName);
      listItemComp.SetActiveData(obj.svrData.iServerId, localizedName, obj.tblData.iinfo_grade, obj.tblData.srIcon, obj.svrData.iLv,obj.svrData.iEnchantLv);
    }
    else {
      string localizedName;
      StringMgr.PTR.GetMonsterStr( obj.tblData.i_id, 0, out localizedName);

      listItemComp.SetNotMineIcon(obj.tblData, sIcon, localizedName, obj.tblData.iinfo_grade, false);
    }
  }

  void onClickItems( GameObject obj, int idx ) {
    SoundSpeaker.Inst.Play ("Sound/UI/sound_basic_button");

    // Uses the same row-to-bundle mapping as onMakeItems, so both stay valid only while
    // lstShowingIdx matches the count given to make.
    int idxFiltered = lstShowingIdx[idx];
    DataBundle data = lstDatas[idxFiltered];

    if (onClick != null) {
      onClick(data);
    }

    // The tutorial advances after the caller's handler runs, while the Merc tutorial group is
    // active.
    if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Merc)
    {
      TutorialMgr.PTR.TutorialNextStep();
    }
  }

  /// <summary>
  /// Rebuilds lstShowingIdx from lstDatas by the main class value. OFFENSE takes 1 or 2, DEFENSE
  /// takes 3 or 4, SUPPORT takes 5 or 6, and ALL takes all. NONE takes nothing. For example, a row
  /// with iclass_main 4 shows under DEFENSE and ALL.
  /// </summary>
  void pickupShowingData() {
    lstShowingIdx.Clear();
    for (int i = 0 ; i < lstDatas.Count ; i++) {
      DataBundle wrap = lstDatas[i];

      if( wrap.tblData == null )
        continue;

      bool isShowing = false;

      switch (eTabState)
      {
      case eTABKIND.ALL:
        isShowing = true;
        break;
      case eTABKIND.OFFENSE:
        isShowing = wrap.tblData.iclass_main == 1 || wrap.tblData.iclass_main == 2;
        break;
      case eTABKIND.DEFENSE:
        isShowing = wrap.tblData.iclass_main == 3 || wrap.tblData.iclass_main == 4;
        break;
      case eTABKIND.SUPPORT:
        isShowing = wrap.tblData.iclass_main == 5 || wrap.tblData.iclass_main == 6;
        break;
      }

      if (isShowing)
        lstShowingIdx.Add(i);
    }
  }

  /// <summary>
  /// Sorts one group by the current mode. NONE and any other value leave the group's order
  /// unchanged.
  /// </summary>
  void SortingBySortType(List<DataBundle> lsMerc)
  {
    switch(m_eSortType)
    {
    case eSORT_TYPE.ASCENDING_SORT_BY_GRADE:
      lsMerc.Sort(AscendingSortByGrade);
      break;
    case eSORT_TYPE.DESCENDING_SORT_BY_GRADE:
      lsMerc.Sort(DescendingSortByGrade);
      break;
    case eSORT_TYPE.ASCENDING_SORT_BY_LEVEL:
      lsMerc.Sort(AscendingSortByLevel);
      break;
    case eSORT_TYPE.DESCENDING_SORT_BY_LEVEL:
      lsMerc.Sort(DescendingSortByLevel);
      break;
    case eSORT_TYPE.ASCENDING_SORT_BY_SERVERID:
      lsMerc.Sort(AscendingSortByServerID);
      break;
    case eSORT_TYPE.DESCENDING_SORT_BY_SERVERID:
      lsMerc.Sort(DescendingSortByServerID);
      break;
    default:
      break;
    }
  }

  /// <summary>
  /// Swapping the arguments in DescendingSort is what reverses the order. Every comparator below is
  /// built from these two.
  /// </summary>
  int AscendingSort(int iValueA, int iValueB)
  {
    int iOffset = iValueA.CompareTo(iValueB);
    return iOffset;
  }

  int DescendingSort(int iValueA, int iValueB)
  {
    int iOffset = iValueB.CompareTo(iValueA);
    return iOffset;
  }

  /// <summary>
  /// Tie-break chain: grade, then level, enchant level, table id and finally server id. For
  /// example, A with grade 5 and level 10 and B with grade 5 and level 12 tie on grade, and level
  /// puts A first. These comparators read svrData only, so every bundle they sort must have server
  /// data.
  /// </summary>
  int AscendingSortByGrade(DataBundle iValueA, DataBundle iValueB)
  {
    int iOffset;
    iOffset = AscendingSort(iValueA.svrData.iGrade, iValueB.svrData.iGrade);
    if(iOffset == 0)
    {
      iOffset = AscendingSort(iValueA.svrData.iLv, iValueB.svrData.iLv);
      if(iOffset == 0)
      {
        iOffset = AscendingSort(iValueA.svrData.iEnchantLv, iValueB.svrData.iEnchantLv);
        if(iOffset == 0)
        {
          iOffset = AscendingSort(iValueA.svrData.iTableId, iValueB.svrData.iTableId);
          if(iOffset == 0)
          {
            iOffset = AscendingSort(iValueA.svrData.iServerId, iValueB.svrData.iServerId);
          }
        }
      }
    }
    return iOffset;
  }

  /// <summary>
  /// Mirror of the ascending grade order with the same key chain. In the example above, B comes
  /// first.
  /// </summary>
  int DescendingSortByGrade(DataBundle iValueA, DataBundle iValueB)
  {
    int iOffset;
    iOffset = DescendingSort(iValueA.svrData.iGrade, iValueB.svrData.iGrade);
    if(iOffset == 0)
    {
      iOffset = DescendingSort(iValueA.svrData.iLv, iValueB.svrData.iLv);
      if(iOffset == 0)
      {
        iOffset = DescendingSort(iValueA.svrData.iEnchantLv, iValueB.svrData.iEnchantLv);
        if(iOffset == 0)
        {
          iOffset = DescendingSort(iValueA.svrData.iTableId, iValueB.svrData.iTableId);
          if(iOffset == 0)
          {
            iOffset = DescendingSort(iValueA.svrData.iServerId, iValueB.svrData.iServerId);
          }
        }
      }
    }
    return iOffset;
  }

  /// <summary>
  /// Level leads, then grade, enchant level, table id and server id.
  /// </summary>
  int AscendingSortByLevel(DataBundle iValueA, DataBundle iValueB)
  {
    int iOffset;
    iOffset = AscendingSort(iValueA.svrData.iLv, iValueB.svrData.iLv);
    if(iOffset == 0)
    {
      iOffset = AscendingSort(iValueA.svrData.iGrade, iValueB.svrData.iGrade);
      if(iOffset == 0)
      {
        iOffset = AscendingSort(iValueA.svrData.iEnchantLv, iValueB.svrData.iEnchantLv);
        if(iOffset == 0)
        {
          iOffset = AscendingSort(iValueA.svrData.iTableId, iValueB.svrData.iTableId);
          if(iOffset == 0)
          {
            iOffset = AscendingSort(iValueA.svrData.iServerId, iValueB.svrData.iServerId);
          }
        }
      }
    }
    return iOffset;
  }

  /// <summary>
  /// Same key chain as ascending by level, with every comparison reversed.
  /// </summary>
  int DescendingSortByLevel(DataBundle iValueA, DataBundle iValueB)
  {
    int iOffset;
    iOffset = DescendingSort(iValueA.svrData.iLv, iValueB.svrData.iLv);
    if(iOffset == 0)
    {
      iOffset = DescendingSort(iValueA.svrData.iGrade, iValueB.svrData.iGrade);
      if(iOffset == 0)
      {
        iOffset = DescendingSort(iValueA.svrData.iEnchantLv, iValueB.svrData.iEnchantLv);
        if(iOffset == 0)
        {
          iOffset = DescendingSort(iValueA.svrData.iTableId, iValueB.svrData.iTableId);
          if(iOffset == 0)
          {
            iOffset = DescendingSort(iValueA.svrData.iServerId, iValueB.svrData.iServerId);
          }
        }
      }
    }
    return iOffset;
  }

  /// <summary>
  /// Server id leads. The other keys only decide between bundles with equal server ids.
  /// </summary>
  int AscendingSortByServerID(DataBundle iValueA, DataBundle iValueB)
  {
    int iOffset;
    iOffset = AscendingSort(iValueA.svrData.iServerId, iValueB.svrData.iServerId);
    if(iOffset == 0)
    {
      iOffset = AscendingSort(iValueA.svrData.iGrade, iValueB.svrData.iGrade);
      if(iOffset == 0)
      {
        iOffset = AscendingSort(iValueA.svrData.iLv, iValueB.svrData.iLv);
        if(iOffset == 0)
        {
          iOffset = AscendingSort(iValueA.svrData.iEnchantLv, iValueB.svrData.iEnchantLv);
          if(iOffset == 0)
          {
            iOffset = AscendingSort(iValueA.svrData.iTableId, iValueB.svrData.iTableId);
          }
        }
      }
    }
    return iOffset;
  }

  /// <summary>
  /// Reverse of the ascending server id order. Larger server ids come first.
  /// </summary>
  int DescendingSortByServerID(DataBundle iValueA, DataBundle iValueB)
  {
    int iOffset;
    iOffset = DescendingSort(iValueA.svrData.iServerId, iValueB.svrData.iServerId);
    if(iOffset == 0)
    {
      iOffset = DescendingSort(iValueA.svrData.iGrade, iValueB.svrData.iGrade);
      if(iOffset == 0)
      {
        iOffset = DescendingSort(iValueA.svrData.iLv, iValueB.svrData.iLv);
        if(iOffset == 0)
        {
          iOffset = DescendingSort(iValueA.svrData.iEnchantLv, iValueB.svrData.iEnchantLv);
          if(iOffset == 0)
          {
            iOffset = DescendingSort(iValueA.svrData.iTableId, iValueB.svrData.iTableId);
          }
        }
      }
    }
    return iOffset;
  }

  /// <summary>
  /// The tab group's index is cast straight to this enum, so the order of the tab buttons must
  /// match: 0 is ALL, 1 is OFFENSE, 2 is DEFENSE, 3 is SUPPORT.
  /// </summary>
  public enum eTABKIND
  {
    ALL,
    OFFENSE,
    DEFENSE,
    SUPPORT,
    NONE
  }

  /// <summary>
  /// Chosen in OnClickSortingTab and read by SortingBySortType and SetSelectedSortingTabText.
  /// </summary>
  enum eSORT_TYPE
  {
    NONE,
    ASCENDING_SORT_BY_GRADE,
    DESCENDING_SORT_BY_GRADE,
    ASCENDING_SORT_BY_LEVEL,
    DESCENDING_SORT_BY_LEVEL,
    ASCENDING_SORT_BY_SERVERID,
    DESCENDING_SORT_BY_SERVERID,
  }

  void onTabChanged( int index, EpicButton btn, bool selected ) {
    SoundSpeaker.Inst.Play ("Sound/UI/sound_basic_button");

    // 리스트 클릭도 안먹히는 문제있어서 막아봤습니다.
    if (selected)
    {
      // Reacts only to the newly selected tab, so deselect events do not trigger a second rebuild.
      eTabState = (eTABKIND)index;

      HavingMercenaryList();
      pickupShowingData();
      mScrollView.make (_goMercListItem, lstShowingIdx.Count, onMakeItems, onClickItems);

      if (m_goSortingList.activeSelf)
      {
        // A tab change also closes an open sort drop-down.
        ObjectUtils.SetActive(m_goSortingList, false);
      }
    }
  }
    
  /// <summary>
  /// Makes sure init has run, then puts the scroll panel one depth above the given value.
  /// </summary>
  public void setDepth (int depth) {
    if (!isInit)
      init();
    mScrollView.setPanelDepth( depth + 1 );
  }

  /// <summary>
  /// A positive count overwrites the count of the item found by server id. Zero or a negative count
  /// removes the item instead.
  /// </summary>
  public static void ChangeItemCnt( int instanceId, int cnt )
  {
    if( cnt > 0 )
    {
      ItemInfo info = InfoMgr.PTR.GetItemInfoFromServerId( instanceId );
      info.iCount = cnt;
    }
    else
    {
      InfoMgr.PTR.RemoveItemInfoFromServerId( instanceId );
    }
  }

  // KEEP SORTING MODE
  private void OnClickSortingTab( GameObject _goSortingTab)
  {
    SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");
    switch(_goSortingTab.name)
    {
    // The header only opens or closes the drop-down and returns without re-sorting.
    case "SortingTab":
      if(m_goSortingList.activeSelf == false)
      {
        ObjectUtils.SetActive(m_goSortingList, true);
      }
      else
      {
        ObjectUtils.SetActive(m_goSortingList, false);
      }
      return;
    case "ASGrade":
      m_eSortType = eSORT_TYPE.ASCENDING_SORT_BY_GRADE;
      break;
    case "DSGrade":
      m_eSortType = eSORT_TYPE.DESCENDING_SORT_BY_GRADE;
      break;
    case "ASLevel":
      m_eSortType = eSORT_TYPE.ASCENDING_SORT_BY_LEVEL;
      break;
    case "DSLevel":
      m_eSortType = eSORT_TYPE.DESCENDING_SORT_BY_LEVEL;
      break;
    case "ASServerID":
      m_eSortType = eSORT_TYPE.ASCENDING_SORT_BY_SERVERID;
      break;
    case "DSServerID":
      m_eSortType = eSORT_TYPE.DESCENDING_SORT_BY_SERVERID;
      break;
    }
    // Reached after choosing an option. A name not listed keeps the previous mode but still closes
    // the drop-down and refreshes.
    ObjectUtils.SetActive(m_goSortingList, false);
    SetSelectedSortingTabText();

    // Rebuilds with the new sort mode and the stored ignoreIds.
    HavingMercenaryList();
    mScrollView.make (_goMercListItem, lstShowingIdx.Count, onMakeItems, onClickItems);
  }

  private void SetSelectedSortingTabText()
  {
    // For NONE the label keeps its previous text.
    switch (m_eSortType)
    {
    case eSORT_TYPE.ASCENDING_SORT_BY_GRADE:
      m_lbSelectedSortType.text = Localize.Get("txt_ascending_grade_sort");
      break;
    case eSORT_TYPE.DESCENDING_SORT_BY_GRADE:
      m_lbSelectedSortType.text = Localize.Get("txt_descending_grade_sort");
      break;
    case eSORT_TYPE.ASCENDING_SORT_BY_LEVEL:
      m_lbSelectedSortType.text = Localize.Get("txt_ascending_level_sort");
      break;
    case eSORT_TYPE.DESCENDING_SORT_BY_LEVEL:
      m_lbSelectedSortType.text = Localize.Get("txt_descending_level_sort");
      break;
    case eSORT_TYPE.ASCENDING_SORT_BY_SERVERID:
      m_lbSelectedSortType.text = Localize.Get("txt_ascending_obtention_sort");
      break;
    case eSORT_TYPE.DESCENDING_SORT_BY_SERVERID:
      m_lbSelectedSortType.text = Localize.Get("txt_descending_obtention_sort");
      break;
    }
  }

  private void SetTotalCountOfMercenary()
  {
    int iMax = InfoMgr.PTR._kAccountInfo.iMerInventoryMax;
    int iCurrentCnt = lstShowingIdx.Count;
    // Counts filtered rows, not all owned mercenaries. For example, 12 rows shown with a maximum
    // of 50 gives "12/50".
    m_lbMercCount.text = string.Format("{0:0}/{1:0}", iCurrentCnt, iMax);
  }

  private void OnClickButton(GameObject go, UIEffectSound sound)
  {
    SoundSpeaker.Inst.Play("Sound/UI/sound_basic_button");

    // Each of the three buttons wired in init is dispatched by name. btnPlus passes
    // SetTotalCountOfMercenary as the popup's callback.
    switch(go.name)
    {
    case "btnShortcut":
      LobbyUIController.Inst.CbOpenTotalShop(eTotalShopType.SUMMON);
      break;
    case "btnBundling":
      LobbyUIController.Inst.CbOpenBundlingMerc();
      break;
    case "btnPlus":
      LobbyUIController.Inst.ShowPuchaseInvenMercSlotPopup( PurchaseInvenSlotPopup.ePopupType.MERCENARY, SetTotalCountOfMercenary );
      break;
    }
  }
}
