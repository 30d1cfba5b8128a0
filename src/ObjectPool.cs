using System;
using System.Collections.Generic;

public abstract class PoolItem
{
    /// <summary>
    /// 이 변수가 true이면 사용하고 있는 상태
    /// </summary>
    public bool bAlloc;

    /// <summary>
    /// 옵젝트풀에 사용됐는지 체크하는 변수
    /// </summary>
    public bool bUsePool;

    /// <summary>
    /// 새로만들때와 풀에서 뽑아와서 사용할때 초기화과정을 하나의 함수로 실행하기 위함
    /// </summary>
    public abstract void Init();
}

/// <summary>
/// Grows without limit. Items leave the list only through Clear.
/// </summary>
public class ObjectPool<T> where T : PoolItem
{
    Func<T> newFunc = null;

    private readonly List<T> m_AllocList = new List<T>();

    /// <param name="p_CreateFunc">T를 최초 생성하는 함수, 반드시 있어야 함</param>
    /// <param name="p_iAllocCount">풀에 미리 생성해 둘 개수</param>
    public ObjectPool(Func<T> p_CreateFunc, int p_iAllocCount)
    {
        newFunc = p_CreateFunc;

        // Preallocated items are created and initialised, but they are not marked allocated or
        // pooled here.
        for (var i = 0; i < p_iAllocCount; ++i)
        {
            var Item = newFunc.Invoke();
            Item.Init();
            m_AllocList.Add(Item);
        }
    }

    /// <summary>
    /// 새로운 오브젝트 생성
    /// </summary>
    public T ObjectNew()
    {
        // Linear scan for the first free item. On reuse Init runs after the flags are set, but on
        // a new item it runs before, so an Init that touches bAlloc or bUsePool behaves
        // differently in the two cases.
        for (var i = 0; i < m_AllocList.Count; ++i)
        {
            if (!m_AllocList[i].bAlloc)
            {
                m_AllocList[i].bAlloc = true;
                m_AllocList[i].bUsePool = true;
                m_AllocList[i].Init();
                return m_AllocList[i];
            }
        }

        var newItem = newFunc.Invoke();
        newItem.Init();
        newItem.bAlloc = true;
        newItem.bUsePool = true;
        m_AllocList.Add(newItem);

        return newItem;
    }

    /// <summary>
    /// 감소
    /// </summary>
    public void ObjectDelete(T p_Item)
    {
        // Items that never came from ObjectNew are ignored. Matching is by reference, and an item
        // not in the list changes nothing.
        if(!p_Item.bUsePool)
            return;
    
        var countAllocList = m_AllocList.Count;

        for (int i = 0; i < countAllocList; ++i)
        {
            if (m_AllocList[i] == p_Item)
            {
                m_AllocList[i].bAlloc = false;
                break;
            }
        }
    }

    /// <summary>
    /// 풀 초기화
    /// </summary>
    public void Clear()
    {
        // Only drops the references. Items still held keep bAlloc true, and a later ObjectDelete
        // on them finds nothing.
        m_AllocList.Clear();
    }

    /// <summary>
    /// 현재 생성돼 있는 오브젝트 개수
    /// </summary>
    public int MaxSize()
    {
        // Counts every item, whether in use or free.
        return m_AllocList.Count;
    }
}
