/*
 * Shakes an object along local x or y for a set time with a decaying sine, then sets it to
 * ResetValue. StartQuake arms the timer, LateUpdate advances it each frame and writes the offset,
 * and Clear disarms it when time runs out.
 */
using UnityEngine;

public class TransformQuaker : MonoBehaviour
{
    public enum Type
    {
        Horizontal = 0,
        Veritcal,
        Invalid,
    }

    public Type Direction;
    public float MaxDelta;
    public float ResetValue;

    private bool isStarted;
    private float elapsedInS;
    private float durationInS;

    // Update is called once per frame
    void LateUpdate()
    {
        if (!isStarted)
            return;

        if (Direction == Type.Invalid)
            return;

        elapsedInS += Time.deltaTime;
        if (elapsedInS >= durationInS)
        {
            Clear();
            ApplyMovement(ResetValue);

            return;
        }

        // With t the elapsed fraction, offset = (1 - t) × sin(20πt) × MaxDelta: ten oscillations
        // shrinking to zero; at t = 0.025 it is 0.975 × MaxDelta.
        double scroll = (1.0f - (elapsedInS / durationInS)) * System.Math.Sin(20f * System.Math.PI * elapsedInS / durationInS);
        float deltaMovement = (float)(scroll * MaxDelta);

        ApplyMovement(deltaMovement);
        Debug.Log(string.Format("[Quake] deltaMovement : curMv={0:0.000}, sc={1:0.000}", deltaMovement, (1.0f - (elapsedInS / durationInS))));
    }

    private void ApplyMovement(float mv)
    {
        var currVal = base.gameObject.transform.localPosition;
        if (Direction == Type.Horizontal)
            currVal.x = mv;
        else
            currVal.y = mv;

        base.gameObject.transform.localPosition = currVal;
    }

    public void StartQuake(float newDurationInS)
    {
        isStarted = true;
        elapsedInS = 0f;
        durationInS = newDurationInS;
    }

    private void Clear()
    {
        isStarted = false;
        elapsedInS = 0f;
        durationInS = 0f;
    }
}
