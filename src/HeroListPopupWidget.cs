/*
 * Shows one hero card in the list: an owned hero's icon and level, or a dimmed, locked card with a
 * purchase condition message.
 */
using UnityEngine;

public class HeroListPopupWidget : BaseBehaviour 
{
	private HeroInfo _pInfo = null;

	private UISprite _spIcon = null;
	private UISprite _spDimIcon = null;
	private UILabel _lbLevel = null;

	private GameObject _goLock = null;
	private UILabel _lbLockMsg = null;

	protected override void onCreate()
	{
		base.onCreate();

		_spIcon = Utils.GetGameObject(obj, "spIcon").GetComponent<UISprite>();
		_spDimIcon = Utils.GetGameObject(obj, "spIconDim").GetComponent<UISprite>();
		_lbLevel = Utils.GetGameObject(obj, "lbLevel").GetComponent<UILabel>();

		_goLock = Utils.GetGameObject(obj, "Lock");
		_lbLockMsg = Utils.GetGameObject(_goLock, "lbTxt").GetComponent<UILabel>();
	}

	/// <summary>
	/// Looks up the owned hero by table id on each call; null means not owned and takes the locked
	/// branch.
	/// </summary>
	public void SetData(int tableId)
	{
		_pInfo = InfoMgr.PTR.GetHeroInfoFromTableId(tableId);
		if(_pInfo == null)
		{
			ObjectUtils.SetActive(_spIcon, false);
			ObjectUtils.SetActive(_spDimIcon, true);
			ObjectUtils.SetActive(_lbLevel, false);

			ObjectUtils.SetActive(_goLock, true);
			string srText = Localize.Get("txt_character_buy_condition");
			// The literal 10 fills the first placeholder of the localized condition text.
			_lbLockMsg.text = string.Format(srText, 10);
			return;
		}

		ObjectUtils.SetActive(_spIcon, true);
		ObjectUtils.SetActive(_spDimIcon, false);
		ObjectUtils.SetActive(_lbLevel, true);
		// The level prints as e.g. "LV.7".
		_lbLevel.text = string.Format("LV.{0:0}", _pInfo.iLv);
		ObjectUtils.SetActive(_goLock, false);
	}
}
