/*
 * Keeps a per-name cache of effect instances parented under one shared pool object, and hands out
 * an inactive instance or makes more on demand. Instances are keyed by prefab name and renamed to
 * it, so a returned object finds its list through go.name. An entry counts as free only by its
 * activeSelf: Get activates it and Return deactivates it. The static SkillInfo helpers fill the
 * cache ahead of play by calling EffectSaveList for each effect prefab a skill refers to.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class EffectPool : BaseBehaviour
{
    static EffectPool mInst;
    /// <summary>
    /// Maps a prefab name to its instances. Each list holds at most _iMaxCount entries. Entries
    /// destroyed elsewhere remain in the list, compare equal to null, and are skipped by
    /// _GetEffect.
    /// </summary>
    Dictionary<string, List<GameObject>> _dicPool = new Dictionary<string, List<GameObject>>();
    /// <summary>
    /// Per-name cap enforced in saveListPool; instances made past it are destroyed at once.
    /// </summary>
    int _iMaxCount = 40;
    /// <summary>
    /// How many instances each miss in Get, or each warm-up in EffectSaveList, creates at a time.
    /// </summary>
    int _iDefaultCnt = 3;

    public static EffectPool Inst
    {
        get
        {
            if (null == mInst)
            {
                GameObject goEffectPool = GameObject.Find("EffectPool");
                if (goEffectPool != null)
                {
                    goEffectPool.SetActive(true);
                    mInst = goEffectPool.GetComponent<EffectPool>();
                    mInst.gameObject.SetActive(true);
                }
                else
                {
                    goEffectPool = Utils.NewGameObject("EffectPool");
                    // If Awake has already run, it has deactivated this object, so the object is
                    // switched back on below.
                    mInst = goEffectPool.AddComponent<EffectPool>();
                    mInst.gameObject.SetActive(true);
                }
            }
            return mInst;
        }
    }

    /// <summary>
    /// 이펙트 풀을 사용하기 전에 한번은 꼭 초기화할것, 다른 씬으로 넘어갔다가 돌아왔을 경우 초기화과정 다시한번 실행
    /// </summary>
    public void SetActive(bool isActive)
    {
        ObjectUtils.SetActive(obj, isActive);
    }

    protected override void Awake()
    {
        base.Awake();
        // 게임 돌아가고있는도중 EffectPool를 건드릴 수 없다!!
        obj.SetActive(false);
    }

    public GameObject Get(string path)
    {
        if (string.IsNullOrEmpty(path))
        {
            return null;
        }

        // A failed load leaves goPrefab null, which the other overload turns into a null result.
        GameObject goPrefab = ObjectUtils.LoadPrefab(path);
        return Get(goPrefab);
    }

    public GameObject Get(GameObject prefab)
    {
        if (prefab == null)
        {
            return null;
        }

        string key = prefab.name;

        // Reuse is tried first; a list whose entries are all active falls through to growing the
        // pool.
        if (_dicPool.ContainsKey(key) && _dicPool[key].Count > 0)
        {
            GameObject go = _GetEffect(key);
            if (go != null)
            {
                return go;
            }
        }
        // Grows by three. Example: a list of 39 busy entries gains one new entry, bringing it to
        // 40, and the other two new copies are destroyed by the cap. At 40 busy entries all three
        // new copies are destroyed and the method returns null.
        for (int i = 0; i < _iDefaultCnt; i++)
        {
            GameObject temp = ObjectUtils.CreateObject(prefab, trf);
            // Renaming keeps go.name equal to the key, which Return and saveListPool rely on.
            temp.name = prefab.name;
            temp.SetActive(false);
            saveListPool(temp);
        }
        GameObject goRet = null;
        if (_dicPool.ContainsKey(key))
        {
            goRet = _GetEffect(key);
        }
        return goRet;
    }

    public void Return(GameObject go)
    {
        if (go == null)
        {
            return;
        }

        _SaveToPool(go);
    }

    /// <summary>
    /// 사용하고 있지않은 이펙트리턴
    /// </summary>
    GameObject _GetEffect(string key)
    {
        List<GameObject> list = _dicPool[key];

        for (int i = 0; i < list.Count; i++)
        {
            GameObject go = list[i];
            if (go == null)
            {
                continue;
            }
            // An active entry has been handed out; only inactive entries are free.
            if (go.activeSelf)
            {
                continue;
            }
            go.SetActive(true);
            return go;
        }
        return null;
    }

    /// <summary>
    /// 사용한 이펙트 저장
    /// </summary>
    void _SaveToPool(GameObject go)
    {
        // An object handed out by Get is already in its list, so deactivating it is what makes
        // _GetEffect pick it again.
        Utils.Attach(go.transform, trf);
        if (!_dicPool.ContainsKey(go.name))
        {
            _dicPool.Add(go.name, new List<GameObject>());
        }
        go.SetActive(false);
    }

    /// <summary>
    /// 이펙트 풀에 이펙트 리스트 묶기
    /// </summary>
    public void EffectSaveList(GameObject prefab)
    {
        if (prefab == null)
        {
            return;
        }

        string key = prefab.name;
        // A name already present counts as warmed up, so repeated calls for one prefab create
        // nothing.
        if (_dicPool.ContainsKey(key))
        {
            return;
        }

        for (int i = 0; i < _iDefaultCnt; i++)
        {
            GameObject temp = ObjectUtils.CreateObject(prefab, trf);
            temp.name = prefab.name;
            // The first copy stays active until DisableEffect turns every copy off two seconds
            // later. Until then, _GetEffect will not hand that copy out.
            if (i == 0)
            {
                temp.SetActive(true);
            }
            saveListPool(temp);
            // The position is the camera's forward direction scaled to 80% of the far clip
            // distance, e.g. 800 units along that direction for a far plane of 1000.
            temp.transform.position = Camera.main.transform.forward * (Camera.main.farClipPlane * 0.8f);

            StartCoroutine(DisableEffect(temp));
        }
    }

    private IEnumerator DisableEffect(GameObject ob)
    {
        yield return new WaitForSeconds(2f);
        // The null check covers copies destroyed during the wait.
        if (ob != null)
        {
            ob.SetActive(false);
        }
    }

    private void saveListPool(GameObject go)
    {
        Utils.Attach(go.transform, trf);
        if (!_dicPool.ContainsKey(go.name))
        {
            _dicPool.Add(go.name, new List<GameObject>());
        }
        if (_dicPool[go.name].Count < _iMaxCount)
            _dicPool[go.name].Add(go);
        else
        {
            GameObject.Destroy(go);
        }
    }

    public static void hitEffectPool(SkillInfo info)
    {
        if (info == null)
        {
            return;
        }
        if (info.gHitEffect == null)
        {
            return;
        }
        // Each static helper below does nothing for null info or a cleared flag, and otherwise
        // warms one pool per prefab it finds.
        EffectPool.Inst.EffectSaveList(info.gHitEffect);
    }

    public static void ProjectileEffectPool(SkillInfo info)
    {
        if (info == null)
        {
            return;
        }
        if (info.bProjectile == false)
        {
            return;
        }
        for (int i = 0; i < info.lsProjectiles.Count; ++i)
        {
            I1F1G2 projectile = info.lsProjectiles[i];
            if (projectile.g1 == null)
            {
                continue;
            }
            EffectPool.Inst.EffectSaveList(projectile.g1);
        }
    }

    public static void AttackScopeEffectPool(SkillInfo info)
    {
        if (info == null)
        {
            return;
        }
        if (info.bAttackScope == false)
        {
            return;
        }
        for (int i = 0; i < info.lsAttackScope.Count; ++i)
        {
            I1F1G2 scope = info.lsAttackScope[i];
            if (scope.g1 == null)
            {
                continue;
            }
            EffectPool.Inst.EffectSaveList(scope.g1);
        }
    }

    public static void MeteorEffectPool(SkillInfo info)
    {
        if (info == null)
        {
            return;
        }
        if (info.bMeteor == false)
        {
            return;
        }
        for (int i = 0; i < info.lsMeteor.Count; ++i)
        {
            I2F1G4A2 meteor = info.lsMeteor[i];
            if (meteor.g1 == null)
            {
                continue;
            }
            EffectPool.Inst.EffectSaveList(meteor.g1);
            // g4 is not checked here; EffectSaveList itself returns early on null.
            EffectPool.Inst.EffectSaveList(meteor.g4);
        }
    }

    public static void StunEffectPool(SkillInfo info)
    {
        if (info == null)
        {
            return;
        }
        if (info.bStun == false)
        {
            return;
        }
        if (info.gStunFx == null)
        {
            return;
        }
        EffectPool.Inst.EffectSaveList(info.gStunFx);
    }

    public static void EffectSoundPool(SkillInfo info)
    {
        if (info == null)
        {
            return;
        }
        if (info.bEffectSound == false)
        {
            return;
        }

        for (int i = 0; i < info.lsEffectSounds.Count; ++i)
        {
            F2G2A1 soundFx = info.lsEffectSounds[i];
            if (soundFx.g1 == null)
            {
                continue;
            }
            EffectPool.Inst.EffectSaveList(soundFx.g1);
        }

        for (int i = 0; i < info.lsPlusEffectSounds.Count; ++i)
        {
            F2E1G2A1 plus = info.lsPlusEffectSounds[i];
            if (plus.g1 == null)
            {
                continue;
            }
            EffectPool.Inst.EffectSaveList(plus.g1);
        }
    }
}
