/*
 * Defines a box centred on tfMine's position with Inspector-set lengths. OperatorMove uses it to
 * draw random points inside, and both the clamp and the outside test look only at x and z.
 */
using UnityEngine;


public class OperatorRect : CComponent {

    public float fXLength;
    public float fYLength;
    public float fZLength;

    [HideInInspector]
    public float fMaxPosX;

    [HideInInspector]
    public float fMinPosX;

    [HideInInspector]
    public float fMaxPosY;

    [HideInInspector]
    public float fMinPosY;

    [HideInInspector]
    public float fMaxPosZ;

    [HideInInspector]
    public float fMinPosZ;

    [HideInInspector]
    public Transform tJumpPos;

    [HideInInspector]
    public Transform tJumpLimitPos;

    [HideInInspector]
    public Transform tCentorPos;

    protected Vector3 _v3 = Vector3.zero;

    public Vector3 PosStepCheck( Vector3 pos )
    {
        _v3 = pos;

        // Clamps x into [fMaxPosX, fMinPosX]; with the bounds from Awake's example, 13 becomes 12.
        // y passes through unchanged, and the scratch _v3 is shared with posOverCheck.
        if (_v3.x > fMinPosX)
            _v3.x = fMinPosX;

        else if (_v3.x < fMaxPosX)
            _v3.x = fMaxPosX;

        if (_v3.z > fMinPosZ)
            _v3.z = fMinPosZ;

        else if (_v3.z < fMaxPosZ)
            _v3.z = fMaxPosZ;

        return _v3;
    }


    /// <summary>
    /// True when x or z lies outside the box; y is never checked.
    /// </summary>
    public bool posOverCheck(Vector3 pos)
    {
        bool isOver = false;

        _v3 = pos;

        if (_v3.x > fMinPosX)
            isOver = true;

        else if (_v3.x < fMaxPosX)
            isOver = true;

        if (_v3.z > fMinPosZ)
            isOver = true;

        else if (_v3.z < fMaxPosZ)
            isOver = true;

        return isOver;
    }

    public void Point3dStep(ref Vector3 v3)
    {
        v3.x = Utils.Random(fMinPosX, fMaxPosX, 3);
        v3.y = Utils.Random(fMinPosY, fMaxPosY, 3);
        v3.z = Utils.Random(fMinPosZ, fMaxPosZ, 3);
    }

    /// <summary>
    /// Caps x at JumpLimitPos's x, so the point never lies past it on the larger-x side.
    /// </summary>
    public void Point3dStepLimit(ref Vector3 v3)
    {

        if (tJumpLimitPos != null)
        {
            Vector3 limitPos = tJumpLimitPos.position;

            v3.x = Utils.Random(fMinPosX, fMaxPosX, 3);

            float f = limitPos.x;

            if (v3.x > f)
                v3.x = f;

            v3.y = Utils.Random(fMinPosY, fMaxPosY, 3);
            v3.z = Utils.Random(fMinPosZ, fMaxPosZ, 3);

        }
        else
        {
            v3.x = Utils.Random(fMinPosX, fMaxPosX, 3);
            v3.y = Utils.Random(fMinPosY, fMaxPosY, 3);
            v3.z = Utils.Random(fMinPosZ, fMaxPosZ, 3);
        }
    }


    /// <summary>
    /// For x and z, fMinPos holds the larger bound and fMaxPos the smaller. With centre x 10 and
    /// fXLength 4, fMinPosX is 12 and fMaxPosX is 8. For y, fMinPosY is the floor. Each child
    /// lookup leaves its field null when the child is absent.
    /// </summary>
    void Awake()
    {
        Vector3 pos = tfMine.position;

        float f = fXLength * 0.5f;
        float f2 = fYLength * 0.5f;
        float f3 = fZLength * 0.5f;

		fMaxPosX = pos.x - f;
		fMinPosX = pos.x + f;

        fMaxPosY = pos.y + f2;
        fMinPosY = pos.y - f2;

		fMaxPosZ = pos.z - f3;
		fMinPosZ = pos.z + f3;

        tJumpPos = tfMine.transform.FindChild("JumpArrivalPos");

        tJumpLimitPos = tfMine.transform.FindChild("JumpLimitPos");

        tCentorPos = tfMine.transform.FindChild("centorPos");
    }
}
