/*
 * Portrait cell for a mercenary or monster. It has an Active state with a grade slider and level,
 * and a NotMine state; both share a common icon and grade frame. _Init looks up the children once.
 * SetActiveData, SetNotMineIcon and SetThumbnail switch between the two states and fill the icon,
 * frame and grade. GetObject loads the prefab and attaches this component. When a team is passed
 * to SetActiveData, the UsedIcon child shows if the server id appears in that team's mercenary or
 * buff list.
 */
using System;
using UnityEngine;

public class MonsterItem : BaseBehaviour
{
    TeamInfo                _pTeamInfo      = null; // 팀
    MercenaryInfo           _mercInfo       = null; // 용병, 몬스터
    GameObject              _gActiveState   = null;
    GameObject              _gNotMineState  = null;
    UISprite                _spIcon         = null;
    UISprite                _spColorFrame   = null;
    UISlider                _slGrade        = null;
    UILabel                 _lbLevel        = null;

    bool _isInit = false;

    #region Property

    public MercenaryInfo MercInfo
    {
        get { return _mercInfo; }
        set { _mercInfo = value; }
    }

    #endregion
    #region Public

    protected override void onCreate()
    {
        base.onCreate();

        _Init();
    }

    public void SetActiveData(TeamInfo teamInfo, long serverId, int grade, string srIcon, int lv)
    {
        // Runs _Init if the child lookup has not happened yet, so the cell can be filled before
        // onCreate.
        if (_gActiveState == null)
            _Init();

        // A null team leaves the earlier _pTeamInfo and the UsedIcon state as they were.
        if (null != teamInfo)
        {
            _pTeamInfo = teamInfo;
            
            // The long server id is cut to int to compare with the team lists' values.
            CheckMyMercenaryTeam((int)serverId);
        }

        _gActiveState.SetActive(true);
        _gNotMineState.SetActive(false);

        // Grade fills the slider as grade/5, so grade 3 gives 0.6 and grade 5 fills it.
        _slGrade.value = grade / 5.0f;
        _spColorFrame.spriteName = GetColorFrameSprName(grade);

        _spIcon.SetSpriteSet(srIcon);
        ObjectUtils.SetActive(_lbLevel, true);
        _lbLevel.text = string.Format("Lv. {0:0}", lv);
    }

    /// <summary>
    /// 인벤토리 아템에 사용중 표시.
    /// </summary>
    public void SwitchUsedLabel(bool isActive)
    {
        // The child is looked up by name on every call, and a missing UsedIcon is ignored.
        GameObject usedLabel = Utils.GetGameObject(this.gameObject, "UsedIcon");
        if (usedLabel == null)
        {
            return;
        }
        ObjectUtils.SetActive(usedLabel, isActive);
    }

    /// <summary>
    /// Only the level label is updated. The state objects, icon and frame keep their values.
    /// </summary>
    public void SetActiveData(int lv, int serverId)
    {
        ObjectUtils.SetActive(_lbLevel, true);
        _lbLevel.text = string.Format("Lv. {0:0}", lv);
    }

    public void SetNotMineIcon(string srIcon, int iGrade)
    {
        // Unlike the other setters, this one does not call _Init, so onCreate must have run first.
        _gActiveState.SetActive(false);

        _gNotMineState.SetActive(true);

        _spColorFrame.spriteName = GetColorFrameSprName(iGrade);

        _spIcon.SetSpriteSet(srIcon);
    }

    public void SetThumbnail(string srIcon, int iGrade, int iStrength)
    {
        // Calls _Init every time; the _isInit flag turns repeat calls into an early return.
        _Init();


        _gActiveState.SetActive(true);
        _gNotMineState.SetActive(false);

        _spIcon.SetSpriteSet(srIcon);
        _spColorFrame.spriteName = GetColorFrameSprName(iGrade);
        _slGrade.value = iGrade / 5.0f;
        ObjectUtils.SetActive(_lbLevel, false);
    }

#endregion Public

    #region Private

    /// <summary>
    /// Active and NotMine are optional children: if either is missing, its field stays null.
    /// </summary>
    void _Init()
    {
        if (true == _isInit)
            return;

        Transform trsActiveState = ObjectUtils.GetChild(this, "Active");
        if (trsActiveState != null)
            _gActiveState = trsActiveState.gameObject;

        trsActiveState = ObjectUtils.GetChild(this, "NotMine");
        if (trsActiveState != null)
            _gNotMineState = trsActiveState.gameObject;

        _spIcon = ObjectUtils.GetChild<UISprite>(this, "Common/spr_icon");
        _spColorFrame = ObjectUtils.GetChild<UISprite>(this, "Common/spr_frame");
        _slGrade = ObjectUtils.GetChild<UISlider>(this, "Active/GradeSlider");
        _lbLevel = ObjectUtils.GetChild<UILabel>(this, "Active/lb_level");

        _isInit = true;
    }

    /// <summary>
    /// Hides UsedIcon first, then shows it on the first match in lsMercenary and after that in
    /// lsTeamBuff. An empty mercenary list returns before the buff list is checked, so a buff-only
    /// match then shows nothing.
    /// </summary>
    protected void CheckMyMercenaryTeam(int id)
    {
        GameObject usedTeamMercenaryIcon = Utils.GetGameObject(this.gameObject, "UsedIcon");
        usedTeamMercenaryIcon.SetActive(false);

        if (0 == _pTeamInfo.lsMercenary.Count)
            return;

        for (int i = 0; i < _pTeamInfo.lsMercenary.Count; i++)
        {
            int serverId = _pTeamInfo.lsMercenary[i];

            if (serverId == id)
            {
                usedTeamMercenaryIcon.SetActive(true);
                return;
            }
        }

        for (int i = 0; i < _pTeamInfo.lsTeamBuff.Count; i++)
        {
            int serverId = _pTeamInfo.lsTeamBuff[i];

            if (serverId == id)
            {
                usedTeamMercenaryIcon.SetActive(true);
                return;
            }
        }
    }

    /// <summary>
    /// Grades 1 to 5 map to frame sprites 01 to 05. Any other grade, including 0 or 6, falls back
    /// to 01.
    /// </summary>
    public static string GetColorFrameSprName(int iGrade)
    {
        switch (iGrade)
        {
            case 1:
                return "ui_item_line_01";
            case 2:
                return "ui_item_line_02";
            case 3:
                return "ui_item_line_03";
            case 4:
                return "ui_item_line_04";
            case 5:
                return "ui_item_line_05";
        }

        return "ui_item_line_01";
    }

    public void SetDepth(int depth)
    {
        ObjectUtils.SortWidgetDepth(this, depth);
    }

    /// <summary>
    /// Looks the child up on every call and does nothing if it is missing.
    /// </summary>
    public void SwitchSelectedFrame(bool _isSelected)
    {
        GameObject goSelectedFrame = Utils.GetGameObject(this.gameObject, "spSelectedFrame");

        if (null == goSelectedFrame)
            return;

        goSelectedFrame.SetActive(_isSelected);
    }


#endregion Private

    /// <summary>
    /// Loads the prefab through ResourceMgr and adds this component. With a parent, the object is
    /// reparented and reset to zero local position and unit scale; without one, it keeps the
    /// prefab's transform.
    /// </summary>
    public static MonsterItem GetObject(Transform parent = null)
    {
        GameObject goSlot = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/MonsterItem");
        MonsterItem monsterItem = ObjectUtils.AddComponent<MonsterItem>(goSlot);

        if (null != parent)
        {
            monsterItem.transform.parent = parent;
            monsterItem.transform.localPosition = Vector3.zero;
            monsterItem.transform.localScale = Vector3.one;
        }

        return monsterItem;
    }
}
