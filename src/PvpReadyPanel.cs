/*
 * Plays the pre-match versus intro. Awake sets up a team-info controller on each side and hides
 * the VS effect. show fills both sides' icons, levels and names, then starts ReAction2. ReAction2
 * fades in the background, slides the teams in and shows the VS effect, slides them back out,
 * starts the in-game camera animation, then hides the panel and calls onFinished.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PvpReadyPanel : MonoBehaviour
{
	private PvpInGameUI m_PvpInGameUI;

	private GameObject m_playerTeam;

	private GameObject m_enemyTeam;

	private GameObject _particleVS;

	private GameObject _goFadeBg;

	private void Awake()
	{
		m_PvpInGameUI = base.gameObject.transform.parent.parent.GetComponent<PvpInGameUI>();
		m_playerTeam = Utils.GetGameObject(base.gameObject, "PlayerTeam");
		m_playerTeam.AddComponent<PvpReadyPanelTeamInfoController>().Init();
		m_enemyTeam = Utils.GetGameObject(base.gameObject, "EnemyTeam");
		m_enemyTeam.AddComponent<PvpReadyPanelTeamInfoController>().Init();
		_particleVS = Utils.GetGameObject(base.gameObject, "FX_VS_");
		_goFadeBg = Utils.GetGameObject(base.gameObject, "spFadeBg");
		MeshRenderer[] componentsInChildren = _particleVS.GetComponentsInChildren<MeshRenderer>();
		for (int i = 0; i < componentsInChildren.Length; i++)
		{
			// Reading material gives each renderer its own material instance. Queue 4000 makes the
			// VS effect draw after anything in a lower queue.
			componentsInChildren[i].GetComponent<Renderer>().material.renderQueue = 4000;
		}
		ObjectUtils.SetActive(_particleVS, false);
	}

	public void show(Action onFinished)
	{
		SetPlayerTeamInfo();
		SetEnemyTeamInfo();
		StartCoroutine(ReAction2(onFinished));
	}

	private void SetPlayerTeamInfo()
	{
		// Only the hero sprite and mercenary list are used here. The other two outputs are
		// discarded.
		m_PvpInGameUI.SetPlayerIconAndNameSet(out string HeroSprite, out string _, out string _, out List<string> merc);
		int iAccountLevel = 1;
		string id = "My Team";
		// In quick-start mode a fixed level 1 and a fixed name are shown instead of account data.
		if (!DevOptions.IS_QUICKSTART)
		{
			iAccountLevel = InfoMgr.PTR._kAccountInfo.iAccountLv;
			id = InfoMgr.PTR.strNickName;
		}
		m_playerTeam.GetComponent<PvpReadyPanelTeamInfoController>().SetTeamInfo(HeroSprite, merc, iAccountLevel, id);
	}

	private void SetEnemyTeamInfo()
	{
		// Fills the enemy side the same way as SetPlayerTeamInfo, but the level and name come from
		// the stored PvP enemy info.
		m_PvpInGameUI.SetEnemyIconAndNameSet(out string HeroSprite, out string _, out string _, out List<string> merclst);
		int iAccountLevel = 1;
		string id = "Enemy Team";
		if (!DevOptions.IS_QUICKSTART)
		{
			iAccountLevel = InfoMgr.PTR._pPvPEnemyInfo.iAccountLevel;
			id = InfoMgr.PTR._pPvPEnemyInfo.srName;
		}
		m_enemyTeam.GetComponent<PvpReadyPanelTeamInfoController>().SetTeamInfo(HeroSprite, merclst, iAccountLevel, id);
	}

	/// <summary>
	/// Waits about 5.81 s in total (1 + 2 + 2.51 + 0.3). The teams enter from x ±600 over 0.4 s and
	/// leave over 0.2 s.
	/// </summary>
	public IEnumerator ReAction2(Action onFinished)
	{
		yield return new WaitForSeconds(1f);
		ActionUI.SwitchActionAlpha(_goFadeBg, true, 1f, 3f);
		yield return new WaitForSeconds(2f);
		Vector3 Hstart = new Vector3(-600f, 0f, 0f);
		Vector3 Estart = new Vector3(600f, 0f, 0f);
		m_playerTeam.SetActive(true);
		m_enemyTeam.SetActive(true);
		ActionUI.ActionPositionNoCurve(m_playerTeam, 0.4f, Hstart, Vector3.zero, 0f);
		ActionUI.ActionPositionNoCurve(m_enemyTeam, 0.4f, Estart, Vector3.zero, 0f);
		ObjectUtils.SetActive(_particleVS, true);
		yield return new WaitForSeconds(2.51f);
		ActionUI.ActionPosition(m_playerTeam, 0.2f, Vector3.zero, Hstart);
		ActionUI.ActionPosition(m_enemyTeam, 0.2f, Vector3.zero, Estart);
		ActionUI.SwitchActionAlpha(m_playerTeam, true, 0.1f);
		ActionUI.SwitchActionAlpha(m_enemyTeam, true, 0.1f);
		m_PvpInGameUI.SmCameraAniState();
		yield return new WaitForSeconds(0.3f);
		// Deactivating the panel does not cut this step short, because there is no later yield.
		// onFinished still runs in the same frame.
		base.gameObject.SetActive(false);
		if (onFinished != null)
		{
			onFinished();
		}
	}
}
