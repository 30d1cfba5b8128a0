/*
 * Hosts a MercListView as a child of the mercenary manage root, rebuilding the full list whenever
 * it becomes top and a filtered list through setIgnore. A click on an owned entry either hands its
 * server id to a one-shot callback set by setCallback or opens the detail view.
 */
using System.Collections.Generic;
using UnityEngine;

public class MercStateView : UIRootMercManagePanel.MercManageChildPanel
{
    private MercListView mListView;
    private System.Action<long> _cbOnChoose;

    public MercStateView()
    {
    }

    protected override void onCreate()
    {
        base.onCreate();
        mListView = GetComponent<MercListView>();
    }

    public override void onAddStack(UIRootMercManagePanel.MercUIStack topPanel)
    {
        base.onAddStack(topPanel);
    }

    public override void onTopRegistered(UIRootMercManagePanel.MercUIStack topPanel)
    {
        base.onTopRegistered(topPanel);
        mListView.reset();
        // Same rebuild as setIgnore(false, null).
        mListView.makeList(null, false, onClickItems);
    }

    public override void onPopStack(UIRootMercManagePanel.MercUIStack topPanel)
    {
        base.onPopStack(topPanel);
    }

    public void setIgnore(bool ignoreNotMine, List<long> ids)
    {
        mListView.reset();
        mListView.makeList(ids, ignoreNotMine, onClickItems);
    }

    public void setCallback(System.Action<long> cb)
    {
        _cbOnChoose = cb;
    }

    /// <summary>
    /// In pick mode the view goes back before the callback runs, the callback is cleared after one
    /// use, and clicks on entries not owned do nothing.
    /// </summary>
    private void onClickItems(MercListView.DataBundle bundle)
    {
        if (_cbOnChoose != null)
        {
            if (bundle.isMine)
            {
                LobbyUIController.Inst.onBackPressed();
                _cbOnChoose(bundle.svrData.iServerId);
                _cbOnChoose = null;
            }
            return;
        }

        if (bundle.isMine)
        {
            // A nonzero lEquipItemId on the root clears the stack instead of hiding it, and that
            // item is equipped once the merc data is set.
            StackOption state = StackOption.HideBackStack;
            if (mRoot.lEquipItemId != 0)
                state = StackOption.ClearStack;
            var ui = mRoot.setUI<MercDetailView>(UIRootMercManagePanel.MercUIStack.MercDetail, state);
            ui.SetMercData(bundle.svrData);
            if (mRoot.lEquipItemId != 0)
                ui.EquipItem(mRoot.lEquipItemId);
        }
    }

    public override void setDepth(int depth)
    {
        base.setDepth(depth);
        // setDepth can run before onCreate has fetched the list view.
        if(mListView == null)
        {
            mListView = GetComponent<MercListView>();
        }
        mListView.setDepth(depth);
    }
}
