/*
 * Drives the lobby operator character: it builds the model under the Operator object and picks
 * tooltip lines based on which notification events are pending. Each Event method adds or removes
 * a BandiTooltipType in lsStringType, and when a type is newly added it loads that type's list of
 * string ids from StringMgr. TooltipShow picks a random pending type and a random line of it, then
 * starts a 5 second delay and the model's tooltip animation. Whisper and coupon lines are shown by
 * their own methods. Awake sets Inst so other code can reach the controller.
 */
using UnityEngine;
using System.Collections.Generic;

// 운영자 버튼 컨트롤
public class OperatorController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it points to the instance that woke last.
    /// </summary>
    public static OperatorController Inst;

    public GameObject Operator;

    public GameObject _gOperatorModel;

    private OperatorMove Omove;

    /// <summary>
    /// When false, all three tooltip methods return an empty string.
    /// </summary>
    public bool bTooltipArea;

    /// <summary>
    /// Pending tooltip types. Each type appears at most once, because every add is preceded by a
    /// Contains check or a removal.
    /// </summary>
    private List<BandiTooltipType> lsStringType = new List<BandiTooltipType>();

    /// <summary>
    /// String ids for each type, replaced from StringMgr each time the type is newly added.
    /// </summary>
    private List<int> lsMissionIndex = new List<int>();
    private List<int> lsPostIndex = new List<int>();
    private List<int> lsFriendIndex = new List<int>();
    private List<int> lsMercenaryIndex = new List<int>();
    private List<int> lsInventoryIndex = new List<int>();
    private List<int> lsChatIndex = new List<int>();
    private List<int> lsCouponIndex = new List<int>();

    /// <summary>
    /// TooltipShow returns empty until Time.time passes this value. All three show methods set it.
    /// </summary>
    private float fTooltipClickDelay;
    /// <summary>
    /// A separate gate checked only by CouponTooltipShow.
    /// </summary>
    private float fCouponTooltipDelay;

    void Awake()
    {
        Inst = this;

        Operator.SetActive(true);
        Operator.transform.rotation = Quaternion.identity;

        // Children are cleared before building, so only the new operator model sits under
        // Operator.
        ObjectUtils.ClearChilds(Operator);

        makeOperator();

        lsStringType.Clear();
        lsMissionIndex.Clear();
        lsPostIndex.Clear();
        lsFriendIndex.Clear();
        lsMercenaryIndex.Clear();
        lsInventoryIndex.Clear();
        lsChatIndex.Clear();
        lsCouponIndex.Clear();

        bTooltipArea = true;
    }

    public void makeOperator()
    {
        // Omove is set only when a model is created, and setActive and the tooltip methods call
        // into it.
        _gOperatorModel = TeamMgr.CreateOperatorGo(1);

        if (_gOperatorModel)
        {
            Utils.Attach(_gOperatorModel.transform, Operator.transform);
            ObjectUtils.ResetTransform(_gOperatorModel);

            // After ResetTransform, the model is turned 180 degrees around Y relative to its
            // parent.
            _gOperatorModel.transform.Rotate(0.0f, 180.0f, 0.0f);

            ObjectUtils.SetLayerAllChildren(_gOperatorModel, _gOperatorModel.layer);
            // The layer is copied to all children before the scripts are removed. OperatorMove is
            // then found or added.
            Utils.RemoveScript(_gOperatorModel);

            Omove = _gOperatorModel.GetComponent<OperatorMove>();
            if (!Omove)
                Omove = _gOperatorModel.AddComponent<OperatorMove>();
        }
    }

    public void setActive(bool active)
    {
        // Resets the idle state whenever the object is inactive at the time of the call, before
        // the new state is applied.
        if (!gameObject.activeSelf)
            Omove.ResetIdle();
        gameObject.SetActive(active);
    }

    // 진행 중인 미션
    public void EventMission(int count)
    {
        // 없을 때
        if(count == 0)
        {
            // A count of zero removes the type if it is present. A nonzero count adds it once, and
            // repeated nonzero calls keep the id list already loaded.
            if (!lsStringType.Contains(BandiTooltipType.TYPE_MISSION))
                return;

            lsStringType.Remove(BandiTooltipType.TYPE_MISSION);
        }
        // 있을 때
        else
        {
            bool exist = lsStringType.Contains(BandiTooltipType.TYPE_MISSION);

            if (exist == true)
                return;

            lsStringType.Add(BandiTooltipType.TYPE_MISSION);

            lsMissionIndex.Clear();

            lsMissionIndex = StringMgr.PTR.getOperatorType(1);
        }
    }

    // 신규 우편
    public void EventPost(int count)
    {
        // 없을 때
        if (count == 0)
        {
            // Same add and remove pattern as EventMission, with getOperatorType(2).
            if (!lsStringType.Contains(BandiTooltipType.TYPE_POST))
                return;

            lsStringType.Remove(BandiTooltipType.TYPE_POST);

        }
        // 있을 때
        else
        {
            bool exist = lsStringType.Contains(BandiTooltipType.TYPE_POST);
            if (exist == true)
                return;

            lsStringType.Add(BandiTooltipType.TYPE_POST);

            lsPostIndex.Clear();

            lsPostIndex = StringMgr.PTR.getOperatorType(2);
        }
    }

    // 신규 친구 신청
    public void EventFriend()
    {
        // Nothing in this class removes the friend type, so after the first call, later calls
        // return here.
        bool exist = lsStringType.Contains(BandiTooltipType.TYPE_FRIEND);
        if (exist == true)
            return;

        lsStringType.Add(BandiTooltipType.TYPE_FRIEND);

        lsFriendIndex.Clear();

        lsFriendIndex = StringMgr.PTR.getOperatorType(3);
    }

    // 신규 용병의 속삭임 왔을 때
    public void EventMercenary(int count)
    {
        // 없을 때
        if (count == 0)
        {
            if (!lsStringType.Contains(BandiTooltipType.TYPE_MERCENARY))
                return;

            lsStringType.Remove(BandiTooltipType.TYPE_MERCENARY);

        }
        // 있을 때
        else
        {
            // Same pattern as EventMission, with getOperatorType(4).
            bool exist = lsStringType.Contains(BandiTooltipType.TYPE_MERCENARY);

            if (exist == true)
                return;

            lsStringType.Add(BandiTooltipType.TYPE_MERCENARY);

            lsMercenaryIndex.Clear();

            lsMercenaryIndex = StringMgr.PTR.getOperatorType(4);
        }
    }

    // 보석함 or 강화 or 각성 or 조각 슬롯이 꽉 찼을 때
    public void EventInventory(int count)
    {
        // 없을 때
        if (count == 0)
        {
            // Same pattern as EventMission, with getOperatorType(5).
            if (!lsStringType.Contains(BandiTooltipType.TYPE_INVENTORY))
                return;

            lsStringType.Remove(BandiTooltipType.TYPE_INVENTORY);
        }
        // 있을 때
        else
        {
            bool exist = lsStringType.Contains(BandiTooltipType.TYPE_INVENTORY);

            if (exist == true)
                return;

            lsStringType.Add(BandiTooltipType.TYPE_INVENTORY);

            lsInventoryIndex.Clear();

            lsInventoryIndex = StringMgr.PTR.getOperatorType(5);
        }
    }

    // 신규 속삭임 왔을 때
    public void EventChat(int count)
    {
        // 없을 때
        if (count == 0)
        {
            // Same pattern. Here the type is also removed by whisperChatTooltipShow after one use.
            if (!lsStringType.Contains(BandiTooltipType.TYPE_WHISPER_CHAT))
                return;

            lsStringType.Remove(BandiTooltipType.TYPE_WHISPER_CHAT);
        }
        // 있을 때
        else
        {
            bool exist = lsStringType.Contains(BandiTooltipType.TYPE_WHISPER_CHAT);

            if (exist == true)
                return;

            lsStringType.Add(BandiTooltipType.TYPE_WHISPER_CHAT);

            lsChatIndex.Clear();

            lsChatIndex = StringMgr.PTR.getOperatorType(6);
        }
    }

    // 쿠폰 입력 이벤트고정
    public void EventCoupon()
    {
        // The coupon type is re-added on every call, which also reloads its id list. Removing it
        // first keeps a single entry.
        if (lsStringType.Contains(BandiTooltipType.TYPE_COUPON))
            lsStringType.Remove(BandiTooltipType.TYPE_COUPON);

        lsStringType.Add(BandiTooltipType.TYPE_COUPON);

        lsCouponIndex.Clear();

        lsCouponIndex = StringMgr.PTR.getOperatorType(7);
    }

    public string TooltipShow()
    {
        if (!bTooltipArea)
            return string.Empty;

        // While the delay from any earlier show call is running, this returns empty without
        // touching the model.
        if (fTooltipClickDelay > Time.time)
            return string.Empty;


        if (0 == lsStringType.Count)
            return string.Empty;

        int nselect = Utils.Random(lsStringType.Count);

        string TooltipString = string.Empty;

        int index = 0;

        // Only five types have a case below. If TYPE_WHISPER_CHAT or TYPE_COUPON is drawn, the
        // string stays empty, but the delay and animation still run.
        BandiTooltipType enumvalue = lsStringType[nselect];

        switch (enumvalue)
        {
            // 진행 중인 미션
            case BandiTooltipType.TYPE_MISSION:
                index = Utils.Random(lsMissionIndex.Count);
                TooltipString = StringMgr.PTR.getOperatorString(lsMissionIndex[index]);
                break;

            // 신규 우편
            case BandiTooltipType.TYPE_POST:
                index = Utils.Random(lsPostIndex.Count);
                TooltipString = StringMgr.PTR.getOperatorString(lsPostIndex[index]);
                break;

            // 신규 친구 신청
            case BandiTooltipType.TYPE_FRIEND:
                index = Utils.Random(lsFriendIndex.Count);
                TooltipString = StringMgr.PTR.getOperatorString(lsFriendIndex[index]);
                break;

            // 신규 용병의 속삭임
            case BandiTooltipType.TYPE_MERCENARY:
                index = Utils.Random(lsMercenaryIndex.Count);
                TooltipString = StringMgr.PTR.getOperatorString(lsMercenaryIndex[index]);
                break;

            // 보석 or 강화 or 각성 or 조각 슬롯이 꽉 찼을 때
            case BandiTooltipType.TYPE_INVENTORY:
                index = Utils.Random(lsInventoryIndex.Count);
                TooltipString = StringMgr.PTR.getOperatorString(lsInventoryIndex[index]);
                break;
        }

        // The next tooltip is allowed 5 seconds later, and the model plays its tooltip animation
        // for 3 seconds.
        fTooltipClickDelay = Time.time + 5f;


        Omove.ToolTipShow(3f);

        return TooltipString;
    }

    public string whisperChatTooltipShow()
    {
        if (!bTooltipArea)
            return string.Empty;

        // Needs at least one pending type and some loaded whisper ids. No click delay is checked
        // here.
        if (0 == lsStringType.Count)
            return string.Empty;

        if (lsChatIndex.Count == 0)
            return string.Empty;    
        
        int index = Utils.Random(lsChatIndex.Count);

        string TooltipString = StringMgr.PTR.getOperatorString(lsChatIndex[index]);

        fTooltipClickDelay = Time.time + 5f;

        Omove.ToolTipShow(3f);

        // One use only: the ids are cleared and the type is removed, so each EventChat yields at
        // most one whisper line.
        lsChatIndex.Clear();

        lsStringType.Remove(BandiTooltipType.TYPE_WHISPER_CHAT);

        return TooltipString;
    }

    public string CouponTooltipShow()
    {
        if (!bTooltipArea)
            return string.Empty;

        if (0 == lsStringType.Count)
            return string.Empty;

        if (lsCouponIndex.Count == 0)
            return string.Empty;

        // Coupon lines show at most once per 60 seconds. Each one also sets the shared 5 second
        // delay and a 5 second animation.
        if (fCouponTooltipDelay > Time.time)
            return string.Empty;

        int index = Utils.Random(lsCouponIndex.Count);

        string TooltipString = StringMgr.PTR.getOperatorString(lsCouponIndex[index]);

        fTooltipClickDelay = Time.time + 5f;
        fCouponTooltipDelay = Time.time + 60f;

        Omove.ToolTipShow(5f);

        return TooltipString;
    }

}
