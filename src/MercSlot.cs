/**
 *@file MercSlot.cs
 *@biref 용병의 아이콘 슬롯
 */

using UnityEngine;

/// <summary>
/// Mercenary icon slot with owned and not-owned states, a grade slider, enchant and level labels,
/// and a marker for mercenaries in the play team.
/// </summary>
public class MercSlot : BaseBehaviour
{
    //////////////////////////////////////////////////////////////////////////
    [System.Serializable]
    public enum Size
    {
        /// <summary>
        /// Maximum keeps the prefab's layout; SetSize changes only Medium and Minimum.
        /// </summary>
        Maximum	= 0,
        Medium,
        Minimum,
    }



    //////////////////////////////////////////////////////////////////////////
    /**
        @name Attribute
     */
    //@{
    MercenaryInfo _mercInfo;
    GameObject _gActiveState;        //!< 액티브 상태(보유한 용병) 표시할 오브젝트
    GameObject _gNotMineState;       //!< 보유하지 않은 용병 표시할 오브젝트
    UIAtlas _atAtlas;                //!< 아틀라스 이미지
    UISprite _spIcon;                //!< 용병 아이콘 이미지
    UISprite _spFrame;               //!< 테두리 이미지
    UISlider _slGrade;               //!< 등급 슬라이더
    UILabel _lbEnchant;              //!< 인챈트 라벨
    UILabel _lbLevel;                //!< 레벨 라벨
    UISprite _spBg;                  //!< 클릭되지 않았을 때의 배경
    GameObject _goUsedIcon;          //!< 출전중인 용병 아이콘 오브젝트
    bool _isInit;                    //!< 초기화되었는지 여부
    //@}

    //////////////////////////////////////////////////////////////////////////
    /**
        @name public 함수들
     */
    //@{
    public MercenaryInfo MercInfo
    {
        get { return _mercInfo; }
        set { _mercInfo = value; }
    }

    /// <summary>
    /// Loads the widget references up front so the setters can use them directly.
    /// </summary>
    protected override void onCreate()
    {
        base.onCreate();

        _Init();
    }

    /**
        @brief 액티브 상태 표시할 데이터 등록
           [용병보유]
        @param serverId : 서버에서 사용하는 ID
        @param iGrade : 용병의 등급
        @param srIcon : 이미지의 경로와 파일명
        @param lv : 용병의 레벨
     */
    public void SetActiveData(long serverId, int grade, string srIcon, int lv)
    {
        _gActiveState.SetActive(true);
        _gNotMineState.SetActive(false);
        // The slider fills by grade out of 5, so grade 3 gives 0.6. The 5f keeps the division in
        // floating point.
        _slGrade.value = grade / 5f;

        _spFrame.spriteName = GetColorFrameSprName(grade);

        _spIcon.SetSpriteSet(srIcon);

        ObjectUtils.SetActive(_lbLevel, true);
        _lbLevel.text = string.Format("Lv. {0:0}", lv);

        // The team list holds int ids, so the server id is cast to int before the comparison.
        CheckMyMercenaryTeam((int)serverId);
    }

    /**
        @brief 액티브 상태 표시할 데이터 등록
           [덱등록할때, 가지고만 있는 용병은 texture가 여러장이라서 사용]
        @param lv : 용병의 레벨
        @param id : 서버에서 사용하는 ID
    */
    public void SetActiveData(int lv, int serverId)
    {
        // Changes only the level label; every other widget keeps its current state.
        ObjectUtils.SetActive(_lbLevel, true);
        _lbLevel.text = string.Format("Lv. {0:0}", lv);
    }

    /**
        @brief 보유하지 않은 용병 표시할 데이터 등록
        @param srIcon : 이미지의 경로와 파일명
        @param iGrade : 용병의 등급
    */
    public void SetNotMineIcon(string srIcon, int iGrade)
    {
        _gActiveState.SetActive(false);
        _gNotMineState.SetActive(true);

        _spFrame.spriteName = GetColorFrameSprName(iGrade);

        _spIcon.SetSpriteSet(srIcon);
    }

    /**
        @brief 간단히 슬롯의 아이콘을 세팅한다
        @param srIcon : 용병 Icon
        @param iGrade : 등급
        @param iStrength : 강화 수치
     */
    public void SetThumbnail(string srIcon, int iGrade, int iStrength, int iLevel = 0)
    {
        // Calls _Init itself, so it also works on a slot whose onCreate has not run.
        _Init();

        _gActiveState.SetActive(true);
        _gNotMineState.SetActive(false);
        _spIcon.SetSpriteSet(srIcon);
        // The frame atlas is set to PbItemslotUI explicitly before the sprite name is chosen.
        _spFrame.atlas = _atAtlas;
        _spFrame.spriteName = GetColorFrameSprName(iGrade);
        _slGrade.value = iGrade / 5f;

        // Strength 3 shows "+3"; 0 or less hides the label.
        if (iStrength <= 0)
            _lbEnchant.gameObject.SetActive(false);
        else
            _lbEnchant.text = string.Format("+{0}", iStrength);
        
        if (iLevel <= 0)
            _lbLevel.gameObject.SetActive(false);
        else
            _lbLevel.text = string.Format("LV.{0}", iLevel);

        // Thumbnails never show the in-team marker.
        _goUsedIcon.SetActive(false);
    }

    /**
        @brief 변수 초기화
     */
    void _Init()
    {
        // onCreate and SetThumbnail both call this; the flag makes the lookup run once.
        if (_isInit == true)	return;

        Transform tfTemp;

		// 오브젝트 로딩
		tfTemp = ObjectUtils.GetChild(this, "Active");
		// If the Active or NotMine child is missing, the matching field stays unset.
		if (tfTemp != null)	_gActiveState = tfTemp.gameObject;

		tfTemp = ObjectUtils.GetChild(this, "NotMine");
		if (tfTemp != null) _gNotMineState = tfTemp.gameObject;

        _spIcon = Utils.GetGameObject(gameObject, "Common/spIcon").GetComponent<UISprite>();
        _spFrame = Utils.GetGameObject(gameObject, "Common/spFrame").GetComponent<UISprite>();
		_slGrade = Utils.GetGameObject(gameObject, "Active/GradeSlider").GetComponent<UISlider>();
		_lbEnchant = Utils.GetGameObject(gameObject, "Active/lbEnchant").GetComponent<UILabel>();
		_lbLevel = Utils.GetGameObject(gameObject, "Active/lbLevel").GetComponent<UILabel>();
        _spBg = Utils.GetGameObject(gameObject, "Common/spBg").GetComponent<UISprite>();
		_goUsedIcon = Utils.GetGameObject(gameObject, "UsedIcon").gameObject;
		
		// 아틀라스 로딩
		_atAtlas = ResourceMgr.PTR.GetAtlas("PbItemslotUI");

		// 초기화 완료
		_isInit = true;
	}

    /**
        @brief 자신이 출전중인지 확인
        @param id : 조사할 서버 아이디
     */
    protected void CheckMyMercenaryTeam(int id)
    {
        // The marker is toggled through the sprite's enabled flag; the GameObject's active state
        // is left alone.
        UISprite myMercenaryIcon = ObjectUtils.GetChild<UISprite>(this, "UsedIcon");

        TeamInfo tI = InfoMgr.PTR.PlayTeam();
        // An empty team always hides the marker.
        if (tI.lsMercenary.Count == 0)
        {
            myMercenaryIcon.enabled = false;
            return;
        }

        // Hidden by default and shown only when some team entry equals the id.
        myMercenaryIcon.enabled = false;
        for (int i = 0; i < tI.lsMercenary.Count; i++)
        {
            if (tI.lsMercenary[i] == id)
            {
                myMercenaryIcon.enabled = true;
                break;
            }
        }
    }
    
    /**
        @brief 등급에 따른 스프라이트 네임 반환
        @param iGrade : 용병 등급
     */
    static public string GetColorFrameSprName(int iGrade)
    {
        // Grades outside 1–5, including 0, fall back to the grade 1 frame.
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
            default:
                return "ui_item_line_01";
        }
    }
    
    /**
        @brief 깊이 조절
        @param depth : 깊이
     */
    public void SetDepth(int depth)
    {
        ObjectUtils.SortWidgetDepth(this, depth);
    }
    //@}

    //////////////////////////////////////////////////////////////////////////
    /**
        @name Static 함수들
     */
    //@{
    /**
        @brief 사이즈에 따른 디테일한 조절
        @param slot : MercSlot객체
        @param size : 사이즈
    */
    static public void SetSize(MercSlot slot, Size size)
    {
        // Values are NGUI pixel sizes and local offsets tuned for each size.
        switch (size)
        {
            case Size.Medium:
		        slot._spBg.SetDimensions(157, 157);
		        slot._spFrame.SetDimensions(149, 149);
		        slot._spIcon.SetDimensions(134, 134);
		        slot._lbEnchant.transform.localPosition = new Vector3(-40, 55, 0);
		        slot._lbLevel.transform.localPosition = new Vector3(60, 55, 0);
		        slot._slGrade.transform.localScale = new Vector3(1, 1, 1);
		        slot._slGrade.transform.localPosition = new Vector3(0, -50, 0);
		        slot._goUsedIcon.transform.localPosition = new Vector3(-45, -25, 0);
			break;

		case Size.Minimum:
		        slot._spBg.SetDimensions(124, 124);
		        slot._spFrame.SetDimensions(116, 115);
		        slot._spIcon.SetDimensions(106, 105);
		        slot._lbEnchant.transform.localPosition = new Vector3(-30, 40, 0);
		        slot._lbLevel.transform.localPosition = new Vector3(50, 40, 0);
		        slot._slGrade.transform.localScale = new Vector3(.8f, .8f, .8f);
		        slot._slGrade.transform.localPosition = new Vector3(0, -40, 0);
		        slot._goUsedIcon.transform.localPosition = new Vector3(-30, -20, 0);
			break;
        }
    }

    /**
        @brief 메모리 Instance
        @param parent : 부모
        @param size : 크기
    */
    static public MercSlot GetObject(Transform parent, MercSlot.Size size = MercSlot.Size.Maximum)
    {
        GameObject tempGo = ResourceMgr.PTR.LoadUIGo("Prefab/UINew/MercSlot");

        MercSlot pScript = ObjectUtils.AddComponent<MercSlot>(tempGo);
        if (parent != null)
        {
            pScript.transform.parent = parent;
            pScript.transform.localPosition = Vector3.zero;
            pScript.transform.localScale = Vector3.one;
        }

        // SetSize reads the private widget fields, so they must already be loaded at this point.
        SetSize(pScript, size);

        return pScript;
    }
    //@}
}
