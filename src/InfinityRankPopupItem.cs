/*
 * Draws one row of the ranking list from an ItemCellData's InfiniteRankInfo: rank as a medal
 * sprite or a number, name, score, best floor and a hero icon. UpdateData ignores cell data of any
 * other type, and SetData loads the child references on first use. The score and floor text depend
 * on the current language.
 */
using UnityEngine;

public class InfinityRankPopupItem : UIReuseScrollViewCell
{
    private UILabel _lbPoint;
    private UILabel _lbCreerHigh;
    private UILabel _lbName;
    private UILabel _lbRank;
    private UISprite _spHeroIcon;
    private UISprite _spRank;

    /// <summary>
    /// Looks up the six child widgets by name under obj. SetData runs it only while _lbPoint is
    /// null.
    /// </summary>
    private void Load()
    {
        _lbPoint        = Utils.GetGameObject(obj, "lbPoint").GetComponent<UILabel>();
        _lbCreerHigh    = Utils.GetGameObject(obj, "lbCreerHigh").GetComponent<UILabel>();
        _lbName         = Utils.GetGameObject(obj, "lbName").GetComponent<UILabel>();
        _lbRank         = Utils.GetGameObject(obj, "lbRank").GetComponent<UILabel>();
        _spHeroIcon     = Utils.GetGameObject(obj, "spSlotIcon").GetComponent<UISprite>();
        _spRank         = Utils.GetGameObject(obj, "spRank").GetComponent<UISprite>();
    }

    #region -------------------- Public 함수

    public override void UpdateData(IReuseCellData CellData)
    {
        ItemCellData pItemCellData = CellData as ItemCellData;
        if (pItemCellData == null)
        {
            return;
        }

        SetData(pItemCellData.m_pInfiniteRankInfo);
    }

    public void SetData(InfiniteRankInfo data)
    {
        if (_lbPoint == null) Load();

        // List에 넘겨 받은 순위가 1,2,3위면 이미지를 표시하고 아니면 숫자로 표시한다.
        SetRank(data.rank);

        // 캐릭터 이름을 넘겨준다.
        SetName(data.name);

        // 점수를 넣어준다.
        SetPoint(data.score);

        // 최고 기록을 넣어준다.
        SetCreerHigh(data.floor);

        // 메인 캐릭터 이미지 셋팅
        SetHeroIcon(HeroType.Coon);
    }
    #endregion

    #region -------------------- Private 함수

    /// <summary>
    /// Ranks 1 to 3 hide the number label and show a medal sprite. Every other value, including 0
    /// or negatives, hides the sprite and prints the number, e.g. 4 gives "4".
    /// </summary>
    private void SetRank(int rank)
    {
        switch (rank)
        {
            case 1: ObjectUtils.SetActive(_lbRank.gameObject, false); ObjectUtils.SetActive(_spRank.gameObject, true); _spRank.SetSpriteSet("pbPvpUI-ui_pvp_rank_01"); break;
            case 2: ObjectUtils.SetActive(_lbRank.gameObject, false); ObjectUtils.SetActive(_spRank.gameObject, true); _spRank.SetSpriteSet("pbPvpUI-ui_pvp_rank_02"); break;
            case 3: ObjectUtils.SetActive(_lbRank.gameObject, false); ObjectUtils.SetActive(_spRank.gameObject, true); _spRank.SetSpriteSet("pbPvpUI-ui_pvp_rank_03"); break;
            default: ObjectUtils.SetActive(_lbRank.gameObject, true); ObjectUtils.SetActive(_spRank.gameObject, false); _lbRank.text = string.Format("{0}", rank); break;
        }
    }

    private void SetName(string name)
    {
        _lbName.text = name;
    }

    /// <summary>
    /// Only Chinese, Korean and English set text. Korean and Chinese give the number then the score
    /// word with no space; English gives the score word, a space, then the number. Other languages
    /// keep the previous text, which may belong to whatever data this reused cell last showed.
    /// </summary>
    private void SetPoint(int point)
    {
        string lWord01 = Localize.Get("txt_score");
        Language lan = OptionMgr.PTR.eLanguage;

        switch (lan)
        {
            case Language.Chinese:
            case Language.Korean: _lbPoint.text = string.Format("{0:0}{1}", point, lWord01); break;
            case Language.English: _lbPoint.text = string.Format("{0} {1:0}", lWord01, point); break;
        }
    }

    /// <summary>
    /// Follows the same language rule as SetPoint, using the floor word and the floor value.
    /// </summary>
    private void SetCreerHigh(int floor)
    {
        string lWord01 = Localize.Get("txt_infinite_info_floor");
        Language lan = OptionMgr.PTR.eLanguage;

        switch (lan)
        {
            case Language.Chinese:
            case Language.Korean: _lbCreerHigh.text = string.Format("{0:0}{1}", floor, lWord01); break;
            case Language.English: _lbCreerHigh.text = string.Format("{0} {1:0}", lWord01, floor); break;
        }
    }

    /// <summary>
    /// SetData always passes HeroType.Coon. Values outside the three cases leave the sprite
    /// unchanged.
    /// </summary>
    private void SetHeroIcon(HeroType type)
    {
        switch (type)
        {
            case HeroType.Coon: _spHeroIcon.SetSpriteSet("PbHeroIcon-i_hero_coon"); break;
            case HeroType.Noo: _spHeroIcon.SetSpriteSet("PbHeroIcon-i_hero_noo"); break;
            case HeroType.Xiana: _spHeroIcon.SetSpriteSet("PbHeroIcon-i_hero_xiana"); break;
        }
    }
    #endregion
}
