/*
 * Shows one transformer entry in a popup list: its icon, enchant level, grade-coloured name, star
 * grade, selection frame and an account-level lock. onCreate caches the child objects by name, and
 * every later call relies on those cached references. SetDataSet resolves a TransformerTbl row,
 * either from a TransformerInfo's iTableId or from a bare table id, and from it fills the icon,
 * name and stars. The table row it stores in _pTable is shared state that SetGrade and
 * SetActiveLock read afterwards.
 */
using UnityEngine;

////////////////////////////////////////////////////////////////////////////////////////////////////////////////
//
// 트랜스포머 리스트 팦업 프리팹 
//
////////////////////////////////////////////////////////////////////////////////////////////////////////////////

public class TransformerListPopupWidget : BaseBehaviour
{
    /// <summary>
    /// Last info passed to SetDataSet(TransformerInfo); the int overload leaves it untouched and
    /// reuses it for the enchant label.
    /// </summary>
    public TransformerInfo _pInfo;
    public TransformerTbl _pTable;

    GameObject _goSelectedFrame;
    UISprite _spIcon;
    UILabel _lbEnchantLv;
    UILabel _lbName;
    GameObject _goUseIcon;

    GameObject _goOddGrade;
    GameObject _goEvenGrade;
    /// <summary>
    /// Odd grades use a five-star row and even grades a four-star row, so each array size matches
    /// the number of Star children looked up in onCreate.
    /// </summary>
    GameObject[] _arrOddGrades = new GameObject[5];
    GameObject[] _arrEvenGrades = new GameObject[4];

    GameObject _goLock;
    UILabel _lbLockMsg;

    protected override void onCreate()
    {
        base.onCreate();

        // Children are found by fixed names under this object, so renaming them in the prefab
        // breaks these lookups.
        _goSelectedFrame = Utils.GetGameObject(obj, "spSelectedFrame");
        _spIcon = Utils.GetGameObject(obj, "spIcon").GetComponent<UISprite>();
        _lbEnchantLv = Utils.GetGameObject(obj, "lbEnchant").GetComponent<UILabel>();
        _lbName = Utils.GetGameObject(obj, "lbName").GetComponent<UILabel>();
        _goUseIcon = Utils.GetGameObject(obj, "UsedIcon");

        #region 등급 별 오브젝트들 초기화
        _goOddGrade = Utils.GetGameObject(obj, "OddGrade");
        _arrOddGrades[0] = Utils.GetGameObject(_goOddGrade, "Star1");
        _arrOddGrades[1] = Utils.GetGameObject(_goOddGrade, "Star2");
        _arrOddGrades[2] = Utils.GetGameObject(_goOddGrade, "Star3");
        _arrOddGrades[3] = Utils.GetGameObject(_goOddGrade, "Star4");
        _arrOddGrades[4] = Utils.GetGameObject(_goOddGrade, "Star5");

        _goEvenGrade = Utils.GetGameObject(obj, "EvenGrade");
        _arrEvenGrades[0] = Utils.GetGameObject(_goEvenGrade, "Star1");
        _arrEvenGrades[1] = Utils.GetGameObject(_goEvenGrade, "Star2");
        _arrEvenGrades[2] = Utils.GetGameObject(_goEvenGrade, "Star3");
        _arrEvenGrades[3] = Utils.GetGameObject(_goEvenGrade, "Star4");
        #endregion

        _goLock = Utils.GetGameObject(obj, "Lock");
        _lbLockMsg = Utils.GetGameObject(_goLock, "lbTxt").GetComponent<UILabel>();
    }

    /// <summary>
    /// 데이터셋을 받았을 때 조작할 것들을 조작해 줌
    /// </summary>
    public void SetDataSet(TransformerInfo info)
    {
        if (info == null)
            return;

        // The info is stored before the table lookup, so it stays set even when the lookup below
        // fails and the method returns early.
        _pInfo = info;
        _pTable = TransformerTblMgr.PTR.Find(_pInfo.iTableId);
        if (_pTable == null)
            return;

        // 아이콘 스프라이트 셋
        _spIcon.SetSpriteSet(_pTable.srBigIcon);
        // The format prints the enchant level with a plus sign and no decimals, for example 7
        // becomes "+7".
        _lbEnchantLv.text = string.Format("+{0:0}", _pInfo.iEnchantLv);
        SetName(_pInfo.iTableId, _pTable.iinfo_grade);
        SetGrade();
    }

    /// <summary>
    /// 테이블 ID로 데이터 설정
    /// </summary>
    public void SetDataSet(int tableId)
    {
        _pTable = TransformerTblMgr.PTR.Find(tableId);
        if (_pTable == null)
            return;

        // 아이콘 스프라이트 셋
        _spIcon.SetSpriteSet(_pTable.srBigIcon);

        // Without an earlier info, the enchant label keeps whatever text it already had.
        if( _pInfo != null )_lbEnchantLv.text = string.Format("+{0:0}", _pInfo.iEnchantLv);
        SetName(tableId, _pTable.iinfo_grade);
        SetGrade();
    }

    /// <summary>
    /// 이름 설정
    /// </summary>
    public void SetName(int tabldId, int grade)
    {
        string strLocalizeKey;
        // The label shows the string returned in the out parameter for this table id, and the
        // grade only picks its colour.
        StringMgr.PTR.GetChangeMonStr(tabldId, out strLocalizeKey);
        _lbName.text = strLocalizeKey;
        _lbName.color = Const.GetGradeColor(grade);
    }

    /// <summary>
    /// 등급 표시해야 해용 ! 
    /// </summary>
    void SetGrade()
    {
        if (_pTable == null)
            return;

        // The parity of the grade chooses which star row is shown; stars are laid out centred, so
        // grade 1 lights only the middle of five and grade 2 the middle two of four.
        int nResult = _pTable.iinfo_grade % 2;

        // 홀수면!
        if (nResult != 0)
        {
            ObjectUtils.SetActive(_goOddGrade, true);
            ObjectUtils.SetActive(_goEvenGrade, false);

            // Only grades 1, 3 and 5 set individual stars; any other odd grade shows the row but
            // leaves each star in its previous state.
            switch (_pTable.iinfo_grade)
            {
                case 1:
                    ObjectUtils.SetActive(_arrOddGrades[0], false);
                    ObjectUtils.SetActive(_arrOddGrades[1], false);
                    ObjectUtils.SetActive(_arrOddGrades[2], true);
                    ObjectUtils.SetActive(_arrOddGrades[3], false);
                    ObjectUtils.SetActive(_arrOddGrades[4], false);
                    break;

                case 3:
                    ObjectUtils.SetActive(_arrOddGrades[0], false);
                    ObjectUtils.SetActive(_arrOddGrades[1], true);
                    ObjectUtils.SetActive(_arrOddGrades[2], true);
                    ObjectUtils.SetActive(_arrOddGrades[3], true);
                    ObjectUtils.SetActive(_arrOddGrades[4], false);
                    break;

                case 5:
                    ObjectUtils.SetActive(_arrOddGrades[0], true);
                    ObjectUtils.SetActive(_arrOddGrades[1], true);
                    ObjectUtils.SetActive(_arrOddGrades[2], true);
                    ObjectUtils.SetActive(_arrOddGrades[3], true);
                    ObjectUtils.SetActive(_arrOddGrades[4], true);
                    break;

            }
        }
        // 짝수면
        else
        {
            ObjectUtils.SetActive(_goOddGrade, false);
            ObjectUtils.SetActive(_goEvenGrade, true);

            // Only grades 2 and 4 are handled here, in the same way as the odd row.
            switch (_pTable.iinfo_grade)
            {
                case 2:
                    ObjectUtils.SetActive(_arrEvenGrades[0], false);
                    ObjectUtils.SetActive(_arrEvenGrades[1], true);
                    ObjectUtils.SetActive(_arrEvenGrades[2], true);
                    ObjectUtils.SetActive(_arrEvenGrades[3], false);
                    break;

                case 4:
                    ObjectUtils.SetActive(_arrEvenGrades[0], true);
                    ObjectUtils.SetActive(_arrEvenGrades[1], true);
                    ObjectUtils.SetActive(_arrEvenGrades[2], true);
                    ObjectUtils.SetActive(_arrEvenGrades[3], true);
                    break;

            }
        }

    }

    /// <summary>
    /// 선택프레임을 보이게 한다
    /// </summary>
    public void SwitchSelectedFrame(bool _isSelected)
    {
        // Returns quietly when the frame was not found in onCreate.
        if (_goSelectedFrame == null)
            return;

        _goSelectedFrame.SetActive(_isSelected);
    }

    public void SetActiveLock(bool isActive)
    {
        ObjectUtils.SetActive(_goLock, isActive);
        // Reads _pTable even when hiding the lock, so a SetDataSet call that found a table row
        // must come first.
        int iNeedAccoutnLv = _pTable.iNeedAccountLv;
        string strMsg = Localize.Get("txt_character_buy_condition");
        // The localized text receives the required account level as its first format argument.
        _lbLockMsg.text = string.Format(strMsg, iNeedAccoutnLv);
    }
}
