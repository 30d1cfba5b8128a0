/*
 * Displays a 3D model of the current hero under a camera child and lets the player spin it by
 * dragging. _InitCamera registers up to two anchor transforms keyed by table id, each paired with
 * a model slot that starts empty. _UpdateHero creates a hero's model the first time that hero is
 * shown, parents it to its anchor, caches it in the pair and reuses it afterwards. Only the
 * current hero's anchor stays active, and equipment refreshes reach the model as the SmUpdateEquip
 * message.
 */
using UnityEngine;
using System.Collections.Generic;

public class HeroPrint : UIBase.MainPanel
{
    protected Transform _tfCamera;
    protected int _iTableId;

    protected Transform _tfCurrHero;
    /// <summary>
    /// Maps a hero table id to a pair: t1 is the anchor under the camera, and t2 is the created
    /// model, null until _UpdateHero builds it.
    /// </summary>
    protected Dictionary<int, Pair<Transform>> _dicHeros = new Dictionary<int, Pair<Transform>>();

    protected void _InitCamera()
    {
        _tfCamera = trf.FindChild("Camera");

        if (!_tfCamera)
            return;

        // The camera stays hidden until the first hero is shown.
        _tfCamera.gameObject.SetActive(false);

        Transform tf = _tfCamera.FindChild("Noo");

        if (tf)
        {
            _dicHeros.Add(1, new Pair<Transform>(tf, null));
            tf.gameObject.SetActive(false);
        }

        tf = _tfCamera.FindChild("Coon");

        if (tf)
        {
            _dicHeros.Add(2, new Pair<Transform>(tf, null));
            tf.gameObject.SetActive(false);
        }
    }

    protected virtual void _UpdateHero(HeroInfo p)
    {
        // Showing the same hero again, or passing null, only resets the spin and asks the current
        // model to refresh its equipment.
        if (p == null || p.iTableId == _iTableId)
        {
            if (_tfCurrHero)
            {
                _tfCurrHero.localRotation = Quaternion.identity;
                _tfCurrHero.SendMessage("SmUpdateEquip");
            }

            return;
        }
        _iTableId = p.iTableId;

        if (_tfCamera && !_tfCamera.gameObject.activeSelf)
            _tfCamera.gameObject.SetActive(true);

        Pair<Transform> pair = null;
        _dicHeros.TryGetValue(p.iTableId, out pair);

        // A cached model is reused: its anchor is shown and the other anchors are hidden without
        // creating anything.
        if (pair.t2)
        {
            pair.t1.gameObject.SetActive(true);
            _tfCurrHero = pair.t2;

            _OffOtherHeros(p.iTableId);

            return;
        }

        Hero hero = TeamMgr.CreateHero(ref p);

        // The Hero component is removed from the new object, leaving only its visuals under the
        // anchor.
        Utils.RemoveScript(hero.goMine, typeof(Hero), false);

        // Without an anchor, the created model is neither attached nor cached, and _tfCurrHero
        // keeps pointing at the previous model.
        if (pair.t1)
        {
            Utils.Attach(hero.transform, pair.t1);
            pair.t1.gameObject.SetActive(true);
            pair.t2 = hero.transform;
            _tfCurrHero = hero.transform;
        }

        _OffOtherHeros(p.iTableId);
    }

    protected void _SmUpdateEquip()
    {
        Pair<Transform> pair = null;
        _dicHeros.TryGetValue(_iTableId, out pair);

        if (pair.t2)
        {
            pair.t2.SendMessage("SmUpdateEquip");
        }
    }

    protected void _OffOtherHeros(int tableId)
    {
        foreach (KeyValuePair<int, Pair<Transform>> pair in _dicHeros)
        {
            if (pair.Key != tableId)
            {
                // Only anchors are hidden; their cached models stay attached as children and
                // reappear with them.
                pair.Value.t1.gameObject.SetActive(false);
            }
        }
    }

    protected void _CbDragHero(Vector2 delta)
    {
        if (_tfCurrHero == null)
            return;

        // Spins the model about its local Y axis by the horizontal drag, in degrees; a drag of 12
        // units to the right turns it by -12 degrees.
        _tfCurrHero.Rotate(0f, -delta.x, 0f);
    }
}
