/*==========================================================
    파일명           : MainRankingAction.cs
    Class               : MainRankingAction
    설명                : 메인 랭킹 버튼 클릭 시 슬라이드 되도록 하는 스크립트
  
  ========================================================= */

using UnityEngine;

public class MainRankingAction : MonoBehaviour 
{
    private GameObject m_btnTab = null;
    /// <summary>
    /// The panel starts open; each click flips the state, then slides between x -165 and 165 at y
    /// -400 over 0.3 seconds.
    /// </summary>
    private bool m_openState = true;

    private void Start()
    {
        m_btnTab = Utils.GetGameObject(this.gameObject, "PanelContents/btnOpenTab");

        if(m_btnTab != null)
            UIEventListener.Get(m_btnTab).onClick = this.onClickEvent;
    }

    private void onClickEvent(GameObject _go)
    {
        if (_go.name != "btnOpenTab")
            return;

        // 랭킹창 열고 닫는 상태 변경
        this.m_openState = (!m_openState);

        // 시작 값, 종료 값 설정
        Vector3 startValue = Vector3.one;
        Vector3 endValue = Vector3.one;
        
        if(this.m_openState)
        {
            startValue = new Vector3( -165f, -400f, 0f);
            endValue = new Vector3(165f, -400f, 0f);
        }
        else if(!this.m_openState)
        {
            startValue = new Vector3(165f, -400f, 0f);
            endValue = new Vector3(-165f, -400f, 0f);
        }

        // 애니메이션 실행
        ActionUI.ActionPosition(this.gameObject, 0.3f, startValue, endValue);

    }

}
