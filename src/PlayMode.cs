/*
 * Holds the current game mode in static state and finds the stage manager and in-game UI objects
 * by tag when first needed, caching them until Clear. Init records the mode here and in InfoMgr.
 * Destroying any PlayMode component resets the mode and the cached objects.
 */
using UnityEngine;

public class PlayMode : BaseBehaviour
{
    private static GameMode _eGameMode = GameMode.NONE;
    public static GameMode eGameMode
    {
        get
        {
            return _eGameMode;
        }
    }

    // Stage, PVP, WorldBoss를 구분할수있는 Ui를 계속 갖고 있는 오브젝트를 놔두고 불러와 사용하기 위해
    private static GameObject _gMgr;
    private static GameObject _gUi;
    private static BaseIngameUI _mUi;

    public static GameObject gMgr
    {
        get
        {
            // null 이면 태그로 MgrObj찾고 아니면 그냥 바로 리턴
            if (_gMgr == null)
            {
                // The tag search runs only while the cache compares equal to null, so it repeats
                // once the cached object has been destroyed.
                _gMgr = GameObject.FindWithTag("StageMgr");
            }
            return _gMgr;
        }
    }

    public static GameObject gUi
    {
        get
        {
            if (_gUi == null)
            {
                _gUi = GameObject.FindWithTag("UIController");
                if (_gUi != null)
                {
                    _mUi = _gUi.GetComponent<BaseIngameUI>();
                }
            }

            return _gUi;
        }
    }

    /// <summary>
    /// Returns the cache without searching, so it is null until gUi or mUi has run.
    /// </summary>
    public static GameObject GetGUI()
    {
        return _gUi;
    }

    public static BaseIngameUI mUi
    {
        get
        {
            if (_mUi == null)
            {
                GameObject ui = gUi;
                if (ui != null)
                {
                    _mUi = ui.GetComponent<BaseIngameUI>();
                }
            }

            return _mUi;
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        Clear();
    }

    public static void Init(GameMode mode)
    {
        _eGameMode = mode;
        InfoMgr.PTR.gameMode = mode;
    }

    public static void Clear()
    {
        _eGameMode = GameMode.NONE;
        _gMgr = null;
        // _mUi is left as is; mUi looks it up again only once it compares equal to null.
        _gUi = null;
    }


    public static bool bIsWorldboss
    {
        get
        {
            return _eGameMode == GameMode.WORLDBOSS;
        }
    }

    public static bool bIsStage
    {
        get
        {
            return _eGameMode == GameMode.STAGE;
        }
    }

    public static bool bIsPvp
    {
        get
        {
            return _eGameMode == GameMode.PVP;
        }
    }

    public static bool bIsInfinity
    {
        get
        {
            return _eGameMode == GameMode.INFINITY_D;
        }
    }
}
