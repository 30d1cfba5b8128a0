using UnityEngine;

public class ParticleRenderQueue : MonoBehaviour
{
    public bool IsDisable = false;

    /// <summary>
    /// Default render queue 3000.
    /// </summary>
    [SerializeField] private int m_nValue = 3000;

    void Start()
    {
        SetRenderQueue(m_nValue);
    }

    /// <summary>
    /// 파티클 시스템 material의 RenderQueue 값 설정
    /// </summary>
    /// <param name="value"> RenderQueue에 줄 값, 숫자가 작을 수록 위에 그려짐(숫자 작은 객체가 숫자 큰 객체에 의해 가려짐) </param>
    public void SetRenderQueue(int value)
    {
        m_nValue = value;

        // 자식 객체를 포함한 모든 자식에 RenderQueue 값 적용
        ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particles.Length; ++i)
        {
            particles[i].GetComponent<Renderer>().material.renderQueue = m_nValue;
        }

        if (IsDisable)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 파티클 시스템 재생 시간 반환.
    /// </summary>
    /// <returns> 자식 객체 중에 가장 긴 시간을 가지는 파티클의 재생 시간을 반환 </returns>
    public float GetPlayTime()
    {
        float time = 0;
        ParticleSystem[] particles = GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < particles.Length; ++i)
        {
            float delay = particles[i].startDelay;
            float life = particles[i].startLifetime;
            float Total = delay + life;
            if (Total > time)
                time = Total;
        }
        return time;
    }
}
