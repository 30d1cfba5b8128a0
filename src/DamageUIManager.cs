/*
 * Keeps a lazily created singleton on a GameObject named "DamageUIPool" that owns an object pool
 * of DamageText instances. Awake builds the pool with a factory that loads the DamageText prefab,
 * wraps it in a UIPoolItem and parents it under the manager. NewDamgeUI takes an item from the
 * pool and activates it. Each item subscribes its End method to the text's end callback, so an
 * expiring text deactivates itself and is handed back with ObjectDelete.
 */
using System;

using UnityEngine;


public class DamageUIManager : MonoBehaviour
{
    private static DamageUIManager _Mgr = null;
    /// <summary>
    /// The first access finds or creates the host object and component; AddComponent runs Awake, so
    /// the pool exists before PTR returns. Later accesses return the cached instance.
    /// </summary>
    public static DamageUIManager PTR
    {
        get
        {
            if( _Mgr == null )
            {
                GameObject oMgr = GameObject.Find("DamageUIPool");

                if(!oMgr)
                    oMgr = new GameObject("DamageUIPool");

                _Mgr = oMgr.GetComponent<DamageUIManager>();
                if(_Mgr == null)
                    _Mgr = oMgr.AddComponent<DamageUIManager>();
            }

            return _Mgr;
        }
    }

    public void Init()
    {

    }

    public void Awake()
    {
        m_pUI_DamagePool = new ObjectPool<UIPoolItem>( 
            new Func<UIPoolItem>( () => {
                UIPoolItem ToAdd = new UIPoolItem(
                    ResourceMgr.PTR.LoadUIGo("Prefab/UINew/DamageText")
                    , 0
                    ); ToAdd.m_Prefeb.transform.parent = this.gameObject.transform; return ToAdd; } )
            , 32
            );
    }

    /// <summary>
    /// Nulling the pool makes End only deactivate items from then on instead of returning them.
    /// </summary>
    public void OnDestroy()
    {
        if( m_pUI_DamagePool != null )
        {
            m_pUI_DamagePool.Clear(); m_pUI_DamagePool = null;
        }
    }

    private ObjectPool<UIPoolItem> m_pUI_DamagePool;

    /// <summary>
    /// Wraps one DamageText together with its tweeners and starting local position, so Init can
    /// rewind a reused instance.
    /// </summary>
    private class UIPoolItem : PoolItem
    {
        public UIPoolItem( GameObject p_Prefeb, int p_iIndex )
        {
            this.m_Prefeb = p_Prefeb.GetComponent<DamageText>();
            
            // Links the text's expiry to End, which returns this item to the pool.
            this.m_Prefeb.m_EndCallBack += this.End;

            // Captured before any use because DamageText.Update moves the transform; Init restores
            // this value.
            m_LocalPosition = m_Prefeb.transform.localPosition;
            m_AllTweener = p_Prefeb.GetComponentsInChildren<UITweener>();
            m_Prefeb.gameObject.SetActive( false );
            m_iIndex = p_iIndex;
        }

        public override void Init()
        {
            for( int i = 0 ; i < m_AllTweener.Length ; ++i )
            {
                m_AllTweener[i].ResetToBeginning();
                m_AllTweener[i].PlayForward();
            }

            m_Prefeb.transform.localPosition = m_LocalPosition;
        }

        public void End()
        {
            m_Prefeb.gameObject.SetActive( false );

            if( DamageUIManager.PTR.m_pUI_DamagePool != null )
            {
                DamageUIManager.PTR.m_pUI_DamagePool.ObjectDelete( this );
            }
        }

        public DamageText m_Prefeb;
        UITweener[] m_AllTweener;
        int m_iIndex;

        Vector3 m_LocalPosition;
    }

    /// <summary>
    /// Returns an active DamageText; the caller still has to call SetCamera and one start method,
    /// or it never moves or expires.
    /// </summary>
    public DamageText NewDamgeUI()
    {
        DamageText p_NewDamageText = m_pUI_DamagePool.ObjectNew().m_Prefeb;
        p_NewDamageText.gameObject.SetActive( true );
        return p_NewDamageText;
    }
}
