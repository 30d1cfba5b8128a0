/*
 * Spawns enemies from prefab paths ahead of time and holds them under an int hash until Pop hands
 * one out. Push loads and sets up an enemy, parks it away from the camera, then hides it a second
 * later unless it was already popped. PreCache walks the skills of each parked enemy to warm
 * EffectPool. Several entries may share a hash, and Pop takes the earliest one pushed.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemyPool : BaseBehaviour
{
    private readonly List<KeyValuePair<int, Enemy>> _lstPool = new List<KeyValuePair<int, Enemy>>();

    protected override void onCreate()
    {
        base.onCreate();
    }

    // 몬스터 한마리 값을 넣는다
    public void Push(int p_Id, int p_Lv, int p_iHash, string p_prefabPath)
    {
        var enemy = Get(p_prefabPath);

        if (enemy == null)
        {
            return;
        }

        enemy.SetMonsterInfo(p_Id, p_Lv, Vector3.zero);
        _lstPool.Add(new KeyValuePair<int, Enemy>(p_iHash, enemy));
        enemy._pNma.Switch(false);

        // Parks the enemy 80% of the far clip distance in front of the camera, e.g. 400 units
        // ahead for a far plane of 500.
        enemy.tfMine.position = Camera.main.transform.position + Camera.main.transform.forward * (Camera.main.farClipPlane * 0.8f);
        StartCoroutine(DisableGameObject(enemy.gameObject));
    }

    // 몬스터를 지금 나와야 할 몬스터가 같다면 소환
    public Enemy Pop(int p_iHash)
    {
        var countList = _lstPool.Count;

        for (var i = 0; i < countList; ++i)
        {
            // Removing inside the loop is fine because the method returns at once.
            if (_lstPool[i].Key == p_iHash)
            {
                var temp = _lstPool[i].Value;
                temp.gameObject.SetActive(true);
                _lstPool.RemoveAt(i);
                return temp;
            }
        }

        return null;
    }

    public Enemy Get(string prefabPath)
    {
        var prefab = ResLoadMgr.PTR.LoadPrefabFromPath(prefabPath);
        if (prefab == null)
        {
            Dbg.Error(DbgWorker.ALL, string.Format("Enemy Prefab load failed.({0}", prefabPath));
            return null;
        }
        var enemy = _Create(prefab);

        return enemy;
    }

    public void Put(Enemy enemy)
    {
    }

    private Enemy _Create(GameObject prefab)
    {
        if (prefab == null)
        {
            return null;
        }
        GameObject obj = ResLoadMgr.PTR.LoadGo(prefab);

        if (obj == null)
        {
            Dbg.Error(DbgWorker.ALL, string.Format("Enemy load failed.({0}", prefab.name));
            return null;
        }

        obj.name = prefab.name;
        // A prefab without an Enemy component gets one added, so a loaded object always yields a
        // non-null Enemy.
        Enemy enemy = obj.GetComponent<Enemy>();
        if (enemy == null)
        {
            enemy = obj.AddComponent<Enemy>();
        }

        return enemy;
    }

    public void PreCache()
    {
        var countList = _lstPool.Count;

        for (var i = 0; i < countList; ++i)
        {
            var enemy = _lstPool[i].Value;
            // Call this after all Push calls, since only enemies still in the list are covered.
            var skillInfoList = enemy._mbSkillInfoTarget.GetSkillList();

            for (var j = 0; j < skillInfoList.Count; ++j)
            {
                var info = skillInfoList[j];
                EffectPool.hitEffectPool(info);
                EffectPool.ProjectileEffectPool(info);
                EffectPool.AttackScopeEffectPool(info);
                EffectPool.MeteorEffectPool(info);
                EffectPool.StunEffectPool(info);
                EffectPool.EffectSoundPool(info);
            }
        }
    }

    
    private IEnumerator DisableGameObject(GameObject ob)
    {
        yield return new WaitForSeconds(1f);
        // The Exists check leaves an enemy alone if Pop took it during the one-second wait, so a
        // popped enemy is not hidden.
        if (ob != null && _lstPool.Exists(p => p.Value != null && p.Value.gameObject == ob))
        {
            ob.SetActive(false);
        }
    }
}
