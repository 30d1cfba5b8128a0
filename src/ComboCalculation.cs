/*
 * Counts hits in a combo that lapses after 2 seconds without a new hit, and animates a count label
 * from the second hit on. Every twentieth hit raises a flag that stays set until it is cleared
 * through ComboCheck.
 */
using UnityEngine;

public class ComboCalculation : MonoBehaviour
{
    private const int                   CHECK_COMBO = 20;
    private float                       ComboCancleTime = 2f;
    private float                       _fTime;
    private UILabel                     _lbCombo;
    public  int                         Combo;
    private bool                        _bComboCheck;

    public bool ComboCheck
    {
        get { return _bComboCheck; }
        set { _bComboCheck = value; }
    }

    void Update()
    {
        _fTime += Time.deltaTime;
        // Each PrintCombo resets _fTime, so the combo only drops to 0 when more than
        // ComboCancleTime (2 s) passes between hits.
        if (_fTime > ComboCancleTime)
        {
            Combo = 0;
            _fTime = 0.0f;
        }
    }

    public void PrintCombo()
    {
        Combo += 1;
        _fTime = 0f;

        if (Combo == 1)
            return;

        if (_lbCombo == null)
        {
            _lbCombo = Utils.GetGameObject(gameObject, "lbCombo").GetComponent<UILabel>();
        }

        _lbCombo.SetActive(true);
        _lbCombo.text = string.Format("{0}", Combo);

        TweenScale scale = _lbCombo.GetComponent<TweenScale>();
        TweenAlpha alpha = _lbCombo.GetComponent<TweenAlpha>();
        TweenPosition pos = _lbCombo.GetComponent<TweenPosition>();

        scale.ResetToBeginning();
        alpha.ResetToBeginning();
        pos.ResetToBeginning();

        scale.Play(true);
        alpha.Play(true);
        pos.Play(true);

        // Raised at 20, 40, 60 and so on; nothing in this class clears it.
        if (Combo % CHECK_COMBO == 0)
        {
            _bComboCheck = true;
        }
    }
}
