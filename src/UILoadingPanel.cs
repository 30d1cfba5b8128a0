/*
 * Shows a top-depth loading overlay with an optional count label and gives up after 18 s. show
 * starts CheckTime, which sums frame time until hide sets _bFlag. If the limit passes first,
 * ReturnToTitleScene hides the panel and shows a restart message.
 */
using UnityEngine;
using System.Collections;

[RequireComponent(typeof(UIPanel))]
public class UILoadingPanel : BaseBehaviour, UIBase.IClosable, UIBase.IActiveControlable
{
	private bool _bFlag;
	private UILabel _lbCount;
	private float _fLimitTime = 18f;

	protected  override void onCreate()
	{
		base.onCreate();
		GetComponent<UIPanel>().depth = 10000;
		_lbCount = Utils.GetGameObject(obj, "lbCount").GetComponent<UILabel>();
	}

	public void show()
	{
		ObjectUtils.SetActive(obj, true);
		_bFlag = false;
		StartCoroutine(CheckTime());
		// The label is hidden on every show until SetCount or SetText fills it.
		ObjectUtils.SetActive(_lbCount, false);
	}

	public void hide()
	{
		ObjectUtils.SetActive(obj, false);
		_bFlag = true;
	}

	IEnumerator CheckTime()
	{
		float time = 0f;
		while(true)
		{
			time += Time.deltaTime;
			// Scaled deltaTime means the limit never arrives while Time.timeScale is 0.
			if(time >= _fLimitTime)
			{
				ReturnToTitleScene();
				yield break;
			}

			if(_bFlag == true)
			{
				yield break;
			}

			yield return null;
		}
	}

	public void ReturnToTitleScene()
	{
		hide();
		string	msg= Localize.Get("msg_restart_the_game");

		// If neither a lobby controller nor an in-play UI is available, the panel is only hidden
		// and no message appears.
		if(InfoMgr.PTR.gameMode == GameMode.OUT_GAME)
		{
			if(LobbyUIController.Inst != null)
			{
				LobbyUIController.Inst.showMsg(msg, true, delegate{
					NetworkMain.Instance.ReturnToTitieScene();
				});
			}
		}
		else if(PlayMode.mUi != null) PlayMode.mUi.MsgBox.showOnlyMsg(msg, delegate{
			NetworkMain.Instance.ReturnToTitieScene();
		});		
	}

	public void SetCount(int count = 0, int maxCount = 0)
	{
		if(_lbCount == null) return;
		// ##0 prints at least one digit, so SetCount(3, 20) shows 3/20 and the defaults show 0/0.
		_lbCount.text = string.Format("{0:##0}/{1:##0}", count, maxCount);
		ObjectUtils.SetActive(_lbCount, true);
	}

	public void SetText(string msg)
	{
		if(_lbCount == null) return;
		_lbCount.text = msg;
		ObjectUtils.SetActive(_lbCount, true);
	}
}
