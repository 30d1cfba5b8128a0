using UnityEngine;

/// <summary>
/// UISprite 클래스에다가 직접 스크립트를 붙이면, GameObject에 트랜스폼이 2개 되므로
/// UnityEngine.MonoBehaviour 클래스에다가 붙여서 사용
/// </summary>
public class FadeOutSprite : MonoBehaviour
{
    public UISprite TargetSprite;   //알파값을 조절할 이미지

    private float DurationInS = 0f; //이미지의 알파값이 0이 되어 안 보일때까지 걸리는 시간
    private bool isStarted = false;

    void Start ()
    {
        isStarted = false;
    }
	
	void Update ()
    {
        if (isStarted == false)
            return;

        float valCurAlpha = TargetSprite.alpha;

        float valTotalAlpha = 1.0f;             //1에서 시작해서
        // This is the rate per second: a duration of 2 gives 0.5 alpha per second. A duration of 0
        // gives infinity, so the alpha drops to 0 on the first frame.
        float valTotalTime = 1.0f / DurationInS;//초당 줄어들 비율
        float valOneDeltaTime = valTotalAlpha * valTotalTime * Time.deltaTime;//1 프레임 동안에 줄어들 양

        // The step is subtracted from the current alpha, so any change made to alpha elsewhere
        // during the fade shifts when it ends.
        float valNewAlpha = valCurAlpha - valOneDeltaTime;//1 프레임동안 줄어들 양을 제함
        if (valNewAlpha <= 0f)
        {
            TargetSprite.alpha = 0f;
            isStarted = false;              //function의 DurationInS 동안만 실행하고 종료하고자 할 경우에 사용
            return;
        }

        TargetSprite.alpha = valNewAlpha;
    }

    /// <summary>
    /// 외부에서 페이드 아웃을 시도할 때는 이 함수를 실행
    /// </summary>
    public void StartFadeOut(float newDurationInS)
    {
        //while문을 사용하면 다른 함수가 실행되지 않는 스레드 문제 발생으로 사용 못함
        TargetSprite.alpha = 1.0f;
        // Calling again mid-fade restarts from alpha 1 with the new duration.
        DurationInS = newDurationInS;
        isStarted = true;
    }
}
