/*
 * Scrolls the lobby cameras horizontally in parallax from scroll deltas reported by the
 * ScrollDetector base. On creation it stores the static Inst and records each camera's starting
 * local position, which resetPosition later restores. Each horizontal scroll moves the main camera
 * by the delta, clamped to mScrollArrange. Every sub camera then moves by the distance the main
 * camera actually travelled times that bundle's ratio, and any lookObject transforms are turned to
 * face their camera. addSubScroll lets other code add bundles at runtime.
 */
using System.Collections.Generic;
using UnityEngine;

public class TempLobbyScroller : ScrollDetector
{
    /// <summary>
    /// Groups a camera with its scroll ratio, the transforms kept facing it, and the local position
    /// captured when it was registered.
    /// </summary>
    [System.Serializable]
    public class CameraBundle
    {
        public Camera camera;
        public float ratio;
        public Transform[] lookObject;
        [HideInInspector]
        public Vector3 startPosition;
    }

    /// <summary>
    /// Assigned in onCreate, so the most recently created instance is the one other code sees.
    /// </summary>
    public static TempLobbyScroller Inst;
    public CameraBundle mainScrollCamera;
    public List<CameraBundle> subScrollCamera;

    protected override void onCreate()
    {
        base.onCreate();

        Inst = this;

        UIRoot uiRoot = NGUITools.FindInParents<UIRoot>(obj);
        if (uiRoot != null)
        {
        }

        mainScrollCamera.startPosition = mainScrollCamera.camera.transform.localPosition;

        // Bundles without a camera are skipped here and in resetPosition.
        for (int i = 0; i < subScrollCamera.Count; ++i)
        {
            if (subScrollCamera[i].camera == null)
                continue;

            subScrollCamera[i].startPosition = subScrollCamera[i].camera.transform.localPosition;
        }
    }

    /// <summary>
    /// Returns every camera to the local position recorded in onCreate or addSubScroll.
    /// </summary>
    public void resetPosition()
    {
        mainScrollCamera.camera.transform.localPosition = mainScrollCamera.startPosition;

        for (int i = 0; i < subScrollCamera.Count; ++i)
        {
            if (subScrollCamera[i].camera == null)
                continue;

            subScrollCamera[i].camera.transform.localPosition = subScrollCamera[i].startPosition;
        }
    }

    protected override void onHorizontalScrolled(float delta)
    {
        // The base handles the scroll first, and the cameras move only while the Home panel is on
        // top.
        base.onHorizontalScrolled(delta);

        // 로비에서 정지
        if (LobbyUIController.Inst.topKey != UIKey.Home)
            return;

        Vector3 pos = mainScrollCamera.camera.transform.localPosition;

        // 기본 카메라 이동
        float distanceFromMainScroller = (pos.x - (pos.x - delta));
        pos.x -= distanceFromMainScroller;

        // When the position is clamped, the overshoot is added back so distanceFromMainScroller
        // holds only the movement actually made. For example, start 0, x 2 and delta 5 give x = -3
        // and distance 5 + (-3) = 2, and x ends at 0.
        if (pos.x < mScrollArrange.start)
        {
            distanceFromMainScroller += pos.x - mScrollArrange.start;
            pos.x = mScrollArrange.start;
        }
        else if (pos.x > mScrollArrange.end)
        {
            distanceFromMainScroller += pos.x - mScrollArrange.end;
            pos.x = mScrollArrange.end;
        }

        mainScrollCamera.camera.transform.localPosition = pos;
        
        // 서브 카메라 이동
        for (int i = 0; i < subScrollCamera.Count; ++i )
        {
            // Sub cameras follow at their ratio of the main camera's real movement. With ratio
            // 0.5, the 2-unit move above shifts them by 1, and a move fully blocked by the clamp
            // shifts them by 0.
            float distance = distanceFromMainScroller * subScrollCamera[i].ratio;

            Vector3 subPos = subScrollCamera[i].camera.transform.localPosition;
            subPos.x -= distance;
            subScrollCamera[i].camera.transform.localPosition = subPos;
            
            if (subScrollCamera[i].lookObject != null)
            {
                for (int l = 0; l < subScrollCamera[i].lookObject.Length; ++l)
                {
                    // LookAt turns the object toward the camera, and then its x Euler angle is
                    // zeroed so it keeps only its y and z rotation.
                    subScrollCamera[i].lookObject[l].LookAt(subScrollCamera[i].camera.transform);
                    Vector3 conv = subScrollCamera[i].lookObject[l].eulerAngles;
                    conv.x = 0;
                    subScrollCamera[i].lookObject[l].rotation = Quaternion.Euler(conv);
                }
            }
        }
    }

    /// <summary>
    /// Builds angles in radians from the quaternion components. When test is exactly 0.5 or -0.5,
    /// the pole branches replace the general Atan formulas for y and z.
    /// </summary>
    public static Vector3 QuaternionToEuclidean(Quaternion rotation)
    {
        Vector3 ret = new Vector3();
        ret.x = Mathf.Asin(2f * (rotation.w * rotation.y - rotation.z * rotation.x));
        float test = rotation.x * rotation.y + rotation.z * rotation.w;
        if (test == 0.5f) // singularity at north pole
        {
            ret.y = 2 * Mathf.Atan2(rotation.x, rotation.w);
            ret.z = 0;
        }
        else if (test == -0.5f) // singularity at south pole
        {
            ret.y = -2 * Mathf.Atan2(rotation.x, rotation.w);
            ret.z = 0;
        }
        else
        {
            ret.y = Mathf.Atan(2 * (rotation.w * rotation.z + rotation.x * rotation.y) / (1 - 2 * (rotation.y * rotation.y + rotation.z * rotation.z)));
            ret.z = Mathf.Atan(2 * (rotation.w * rotation.x + rotation.y * rotation.z) / (1 - 2 * (rotation.x * rotation.x + rotation.y * rotation.y)));
        }

        return ret;
    }

    public void addSubScroll(Camera camera, float ratio, params Transform[] look)
    {
        CameraBundle cb = new CameraBundle();
        cb.camera = camera;
        cb.ratio = ratio;
        cb.lookObject = look;
        // The start position is taken at registration time, so resetPosition returns this camera
        // to where it was when it was added.
        cb.startPosition = camera.transform.localPosition;
        subScrollCamera.Add(cb);
    }


    void onClickEvent(GameObject btn)
    {
        // Only spr_mushrooms is handled, and it opens the Dev UI while hiding the back stack.
        switch(btn.name)
        {
            case "spr_mushrooms":
                LobbyUIController.Inst.setUI(UIKey.Dev, StackOption.HideBackStack);
                break;
        }
    }
}
