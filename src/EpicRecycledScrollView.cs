/*
 * Shows a long list through a small, fixed set of reused item slots under an NGUI clipping panel.
 * make sizes the slot grid from the clip region and itemSize, fills each slot through the onMake
 * callback and sets the scroll limits. Drags and presses reach handleDrag and handlePress from
 * each slot's ListEventHandler, and they move the Grid child within those limits. After each move,
 * onMoveItems checks how far the first or last row has travelled and moves one row to the opposite
 * end, refilling it with the next data indices. On release the component enables itself, so Update
 * can run a slowing fling until the step falls below a threshold.
 */
using UnityEngine;
using System;

[ExecuteInEditMode]
[RequireComponent(typeof(UIPanel))]
public class EpicRecycledScrollView : BaseBehaviour, IScrollViewtEventHandler
{
    public ScrollType mScrollType = ScrollType.Vertical;
    /// <summary>
    /// Size of one item. It sets the visible row count, the scroll limits and the step used when a
    /// moved row is placed next to its neighbour, so it should agree with the spacing that
    /// mGrid.Reposition lays out.
    /// </summary>
    public Vector2 itemSize;

    private UIPanel mPanel;
    private EpicGridForNGUI mGrid;

    /// <summary>
    /// Fetched on first use; RequireComponent keeps a UIPanel on this object.
    /// </summary>
    private UIPanel clippingPanel
    {
        get
        {
            if (mPanel == null)
            {
                mPanel = GetComponent<UIPanel>();
            }
            return mPanel;
        }
    }

    public EpicGridForNGUI grid
    {
        get
        {
            return mGrid;
        }
    }

    /// <summary>
    /// Data row shown by the last slot row. For example, headIdx 2 with 5 slot rows gives 6.
    /// </summary>
    public int tailIdx
    {
        get
        {
            return headIdx + mListItems.Length - 1;
        }
    }

    public ListEventHandler[][] items
    {
        get
        {
            return mListItems;
        }
    }

    private Bounds mClipBounds;

    [SerializeField]
    private int mTotalItemCnt;
    /// <summary>
    /// Range for the grid's local position along the scroll axis, set by resetPosition. Vertical y
    /// runs from start up to end; horizontal x runs from start down to end.
    /// </summary>
    public Bound2D mScrollLimit;

    /// <summary>
    /// How far the head or tail row must be from the panel origin before onMoveItems moves a row;
    /// set by initializeRect.
    /// </summary>
    public int mDistanceLimit;

    [SerializeField]
	private ScrollState mScrollState;

	[SerializeField]
	private Direction mScrollDirection;

    /// <summary>
    /// Data row held by mListItems[0]. It is 0 after resetPosition or make, and each row move
    /// changes it by one.
    /// </summary>
    public int headIdx;
    /// <summary>
    /// Set to false by calculateRequireRowCnt when every data row fits in view; handleDrag and
    /// handlePress then do nothing.
    /// </summary>
    public bool canScroll;

    private Action<GameObject, int> mOnClickEvent;
    private Action<ListEventHandler, int> mOnMakeItems;

	[SerializeField]
	private ListEventHandler[][] mListItems;

	[SerializeField]
    private FlingBundle mFlingBundle;

    private Action mRedrawStarted;
    private Action mRedrawFinished;

    public void setRedrawStartedCallback(Action cb)
    {
        mRedrawStarted = cb;
    }
    public void setRedrawFinishedCallback(Action cb)
    {
        mRedrawFinished = cb;
    }

    /// <summary>
    /// Called by Unity when the component is added or reset in the editor. It finds or creates a
    /// child named Grid that carries EpicGridForNGUI, then points the grid's root back here.
    /// </summary>
    void Reset ()
    {
        Transform tf = transform.FindChild("Grid");
        if (tf == null)
        {
            GameObject grid = ObjectUtils.CreateEmptyObject("Grid", transform);
            mGrid = grid.AddComponent<EpicGridForNGUI>();
        }
        else
        {
            EpicGridForNGUI grid = tf.GetComponent<EpicGridForNGUI>();
            if (grid == null)
            {
                mGrid = tf.gameObject.AddComponent<EpicGridForNGUI>();
            }
            else
            {
                mGrid = grid;
            }
        }
        mGrid.root = this;
    }

    protected sealed override void Awake()
    {
        base.Awake();
        mScrollState = ScrollState.Idle;
        mScrollDirection = Direction.Idle;

        canScroll = true;
    }
    protected override void onCreate()
    {
        base.onCreate();

        // initializeRect has to run before make, because calculateRequireRowCnt and resetPosition
        // read mClipBounds and mDistanceLimit.
        mGrid = ObjectUtils.GetChild<EpicGridForNGUI>(trf, "Grid");

        initializeRect();
    }
    /// <summary>
    /// Runs only while enabled. handlePress turns it on for a fling, and it turns itself off on the
    /// first frame in any other state.
    /// </summary>
    void Update()
    {
        if (mScrollState != ScrollState.Fling)
        {
            enabled = false;
            return;
        }
        processFling();
    }

    /// <summary>
    /// Each frame moves by delta * velocity, then scales velocity by reduceSpeed. With delta 20 and
    /// 0.92, the steps are 20, 18.4, 16.9 and so on; the first step under stopLimit 1 comes on
    /// about the 37th frame, and that step is still applied.
    /// </summary>
    void processFling()
    {
        float movement = mFlingBundle.movement;
        if (mScrollType == ScrollType.Vertical)
            scrollVertical(movement);
        else
            scrollHorizontal(movement);

        mFlingBundle.recudeVelocity();
        // The test uses this frame's movement, taken before recudeVelocity lowered the velocity.
        if (Mathf.Abs(movement) < mFlingBundle.stopLimit)
        {
            if (isOutScrollRange())
            {
                startSpring();
                mScrollState = ScrollState.Idle;
            }
            else
            {
                mScrollState = ScrollState.Idle;
            }
            enabled = false;
            mScrollDirection = EpicRecycledScrollView.Direction.Idle;
        }
    }

    void initializeRect()
    {
        Vector2 center = Vector2.zero;
        center.x = clippingPanel.baseClipRegion.x;
        center.y = clippingPanel.baseClipRegion.y;

        Vector2 size = Vector2.zero;
        size.x = clippingPanel.baseClipRegion.z;
        size.y = clippingPanel.baseClipRegion.w;

        mClipBounds = new Bounds();
        mClipBounds.center = center;
        // The clip region's z and w are its full width and height, so extents here holds full
        // sizes, not halves, and every later use of extents treats them as such.
        mClipBounds.extents = size;

        if (mScrollType == ScrollType.Vertical)
        {
            // Clip height 400 and item height 100 give (400 + 100) / 2 = 250.
            mDistanceLimit = (int)((mClipBounds.extents.y + itemSize.y) / 2f);
        }
        else
        {
            mDistanceLimit = (int)((mClipBounds.extents.x + itemSize.x) / 2f);
        }
    }
    void startSpring()
    {
    }
    private SpringPanel mSpringPanel;
    /// <summary>
    /// Ends any fling or spring. The bundle is reset only when Update was enabled, that is, during
    /// a fling.
    /// </summary>
    void stopScroll()
    {
        mScrollState = ScrollState.Idle;
        if (mSpringPanel && mSpringPanel.enabled)
        {
            mSpringPanel.enabled = false;
        }
        if (enabled)
        {
            enabled = false;
            mFlingBundle.reset(mScrollType);
        }
    }


    [Serializable]
    public struct Bound2D
    {
        public int start;
        public int end;
    }
    [Serializable]
    public class FlingBundle
    {
        [HideInInspector]
        public float delta;
        [HideInInspector]
        public Vector2 recentDragDelta;

        public float reduceSpeed = 0.92f;
        public float stopLimit = 1f;

        [HideInInspector]
        public float velocity = 1f;

        public void recudeVelocity()
        {
            velocity *= reduceSpeed;
        }

        public float movement
        {
            get
            {
                return delta * velocity;
            }
        }
        public void backupDelta(Vector2 delta)
        {
            recentDragDelta = delta;
        }
        /// <summary>
        /// Copies the scroll-axis part of the last drag into delta, starts velocity at 1 and clears
        /// recentDragDelta, so a later reset with no new drag gives delta 0.
        /// </summary>
        public void reset(ScrollType type)
        {
            if (type == ScrollType.Vertical)
                delta = recentDragDelta.y;
            else
                delta = recentDragDelta.x;
            velocity = 1f;
            recentDragDelta = Vector2.zero;
        }
    }

    /// <summary>
    /// Vertical is out of range when y is outside [start, end]; horizontal is out of range when x
    /// is outside [end, start].
    /// </summary>
    public bool isOutScrollRange()
    {
        if (mScrollType == ScrollType.Vertical)
        {
            if (mGrid.transform.localPosition.y > mScrollLimit.end)
                return true;
            else if (mGrid.transform.localPosition.y < mScrollLimit.start)
                return true;
        }
        else
        {
            if (mGrid.transform.localPosition.x > mScrollLimit.start)
                return true;
            else if (mGrid.transform.localPosition.x < mScrollLimit.end)
                return true;
        }
        return false;
    }

    /// <summary>
    /// DestroyImmediate takes each child away at once, so childCount falls and the loop ends;
    /// Destroy would defer removal and the loop would not finish.
    /// </summary>
    public void clearAllItems()
    {
        mListItems = null;
        while (mGrid.transform.childCount > 0)
        {
            Transform t = mGrid.transform.GetChild(0);
            if (t != null)
                DestroyImmediate(t.gameObject);
        }
    }

    /// <summary>
    /// Makes the list and returns the scroll position to the top or left.
    /// </summary>
    public void make(GameObject prefab, int itemCount, Action<ListEventHandler, int> onMake, Action<GameObject, int> onClick = null)
    {
        make(prefab, itemCount, onMake, onClick, true);
    }
    public void make(GameObject prefab, int itemCount, Action<ListEventHandler, int> onMake, Action<GameObject, int> onClick, bool isResetScroll)
    {
        // Stored first, because calculateRequireRowCnt and setItemInfo read mTotalItemCnt.
        mTotalItemCnt = itemCount;
        mOnMakeItems = onMake;
        mOnClickEvent = onClick;

        stopScroll();
        clearAllItems();

        // The value counts slot rows, even though it is later held in a variable named column.
        int row = calculateRequireRowCnt();

        int column = row;
        int maxPerLine = mGrid.maxPerLine;

        mListItems = new ListEventHandler[column][];
        int n = 0;
        for (int i = 0; i < column; i++)
        {
            mListItems[i] = new ListEventHandler[maxPerLine];
            for (int j = 0; j < maxPerLine; j++)
            {
                GameObject item = ObjectUtils.CreateObject(string.Format("Item {0:0}-{1:0}", i, j), prefab, mGrid.transform, Vector3.zero);
                item.transform.localScale = Vector3.one;
                mListItems[i][j] = item.GetComponent<ListEventHandler>();
                if (mListItems[i][j] == null)
                    mListItems[i][j] = item.AddComponent<ListEventHandler>();

                // Makes sure a UIWidget exists, so setItemInfo can hide the slot through alpha.
                ObjectUtils.AddComponent<UIWidget>(mListItems[i][j]);
                // n counts 0 to rows * maxPerLine - 1; slots past mTotalItemCnt are hidden.
                setItemInfo(mListItems[i][j], n++);
            }
        }

        // Reposition sets the starting slot positions that row moves later step from.
        mGrid.Reposition();

        if (isResetScroll)
        {
            resetPosition();
        }
        else
        {
            // The position is clamped to the limits set by the last resetPosition. The slots were
            // rebuilt from row 0, so headIdx starts again at 0.
            headIdx = 0;
            Vector3 localPos = mGrid.transform.localPosition;
            if (mScrollType == ScrollType.Vertical)
            {
                if (localPos.y > mScrollLimit.end)
                    localPos.y = mScrollLimit.end;
                else if (localPos.y < mScrollLimit.start)
                    localPos.y = mScrollLimit.start;
            }
            else
            {
                if (localPos.x > mScrollLimit.start)
                    localPos.x = mScrollLimit.start;
                else if (localPos.x < mScrollLimit.end)
                    localPos.x = mScrollLimit.end;
            }

            mGrid.transform.localPosition = localPos;
        }
    }

    /// <summary>
    /// An index in range makes the slot visible, binds it to this view with that index and fills
    /// it. An index out of range only sets alpha to 0, so the slot keeps its old listIndex and
    /// content.
    /// </summary>
    void setItemInfo(ListEventHandler obj, int index)
    {
        if (index >= 0 && index < mTotalItemCnt)
        {
            UIWidget item_widget = obj.GetComponent<UIWidget>();
            if (item_widget != null)
            {
                item_widget.alpha = 1.0f;
            }

            obj.setBaseInfos(this, index);
            makeItem(obj, index);
        }
        else
        {

            UIWidget item_widget = obj.GetComponent<UIWidget>();
            if (item_widget != null)
            {
                item_widget.alpha = 0.0f;
            }
        }
    }

    /// <summary>
    /// Visible rows are rounded up, and one spare row is added when the data has at least that many
    /// rows. Clip height 400, item 100, 25 items at 3 per line: 4 visible rows and ceil(25/3) = 9
    /// data rows, so it returns 5 and allows scrolling. With 6 items there are 2 data rows, so it
    /// returns 2 and scrolling is off.
    /// </summary>
    int calculateRequireRowCnt()
    {
        float row = 0;
        if (mScrollType == ScrollType.Vertical)
        {
            row = mClipBounds.extents.y / itemSize.y;
            if (mClipBounds.extents.y % itemSize.y > 0)
                row++;
        }
        else if (mScrollType == ScrollType.Horizontal)
        {
            row = mClipBounds.extents.x / itemSize.x;
            if (mClipBounds.extents.x % itemSize.x > 0)
                row++;
        }

        // Integer division plus one for any remainder gives the number of data rows rounded up.
        float total = mTotalItemCnt / mGrid.maxPerLine;
        if (mTotalItemCnt % mGrid.maxPerLine > 0) total++;

        if ((int)row <= (int)total)
        {
            canScroll = true;
            return (int)(row + 1);
        }
        else
        {
            canScroll = false;
            return (int)total;
        }
        
    }
    /// <summary>
    /// Puts the first row at the top or left edge of the clip region and sets mScrollLimit. Clip
    /// height 400 and item 100 give y = 200 - 50 = 150, which becomes start.
    /// </summary>
    public void resetPosition()
    {
        Vector3 pos = mGrid.transform.localPosition;

        if (mScrollType == ScrollType.Vertical)
        {
            pos.y = mClipBounds.extents.y / 2f;
            pos.y -= itemSize.y / 2f;
        }
        else if (mScrollType == ScrollType.Horizontal)
        {
            pos.x = -mClipBounds.extents.x / 2f;
            pos.x += itemSize.x / 2f;
        }

        mGrid.transform.localPosition = pos;

        if (mScrollType == ScrollType.Vertical)
        {
            mScrollLimit.start = (int)pos.y;
            int row = mTotalItemCnt / mGrid.maxPerLine;
            if (mTotalItemCnt % mGrid.maxPerLine > 0) row++;

            // With 9 data rows: end = 100 * 9 - 400 + 150 = 650, so y may run from 150 to 650.
            mScrollLimit.end = (int)(itemSize.y * row) - (int)mClipBounds.extents.y + mScrollLimit.start;
        }
        else
        {
            mScrollLimit.start = (int)pos.x;
            int row = mTotalItemCnt / mGrid.maxPerLine;
            if (mTotalItemCnt % mGrid.maxPerLine > 0) row++;

            // Clip width 600, item 100, 9 data rows: start = -300 + 50 = -250 and end = -(800 -
            // 250) = -550.
            mScrollLimit.end = -((int)(itemSize.x * (row - 1)) + mScrollLimit.start);
        }

        headIdx = 0;
    }

    /// <summary>
    /// Dragging up or left checks the head row and can move it to the tail; dragging down or right
    /// checks the tail row and can move it to the head. At most one row moves per call. It returns
    /// false only when the direction is Idle.
    /// </summary>
    public bool onMoveItems()
    {
        float pos = 0;
        switch (mScrollDirection)
        {
            case Direction.Up:
                pos = Mathf.Abs(headPos.y);
                if (pos >= mDistanceLimit)
                {
                    headToTail();
                }
                return true;

            case Direction.Down:
                pos = Mathf.Abs(tailPos.y);
                if (pos >= mDistanceLimit)
                {
                    tailToHead();
                }
                return true;

            case Direction.Left:
                pos = Mathf.Abs(headPos.x);
                if (pos >= mDistanceLimit)
                {
                    headToTail();
                }
                return true;

            case Direction.Right:
                pos = Mathf.Abs(tailPos.x);
                if (pos >= mDistanceLimit)
                {
                    tailToHead();
                }
                return true;
        }
        return false;
    }

    /// <summary>
    /// Refills every slot from headIdx without moving any. In each row, the first index at or past
    /// mTotalItemCnt ends that row, and those slots keep their old content.
    /// </summary>
    public void redraw()
    {
        if (mRedrawStarted !=null)
        {
            mRedrawStarted();
        }

        for (int i = 0; i < mListItems.Length; i++)
        {
            for (int j = 0; j < mListItems[i].Length; j++)
            {
                int n = (headIdx + i) * mGrid.maxPerLine + j;
                if (n >= mTotalItemCnt)
                    break;

                makeItem(mListItems[i][j], n);
            }
        }
        if (mRedrawFinished != null)
        {
            mRedrawFinished();
        }
    }
    void makeItem(ListEventHandler item, int idx)
    {
        if (mOnMakeItems != null)
            mOnMakeItems(item, idx);
    }

    /// <summary>
    /// Moves the head row to the tail and increments headIdx. With maxPerLine 3, 5 slot rows and
    /// headIdx 0 going to 1, tailIdx becomes 5 and the moved slots get indices 15, 16 and 17. It
    /// does nothing once tailIdx is at or past mTotalItemCnt.
    /// </summary>
    void headToTail()
    {
        if (tailIdx >= mTotalItemCnt)
            return;

        ListEventHandler[] temp = mListItems[0];

        for (int i = 0; i < mListItems.Length - 1; i++)
        {
            mListItems[i] = mListItems[i + 1];
        }

        mListItems[mListItems.Length - 1] = temp;
        headIdx++;

        for (int i = 0; i < mListItems[mListItems.Length - 1].Length; i++)
        {
            string name = string.Format("Item {0:0}-{1:0}", tailIdx, i);
            mListItems[mListItems.Length - 1][i].name = name;

            if (mScrollType == ScrollType.Vertical)
            {
                Vector3 localPos = mListItems[mListItems.Length - 1][i].transform.localPosition;
                // The new tail goes one item below the old tail's first slot; only the scroll axis
                // changes, so each slot keeps its column.
                localPos.y = mListItems[mListItems.Length - 2][0].transform.localPosition.y - itemSize.y;
                mListItems[mListItems.Length - 1][i].transform.localPosition = localPos;
            }
            else
            {
                Vector3 localPos = mListItems[mListItems.Length - 1][i].transform.localPosition;
                localPos.x = mListItems[mListItems.Length - 2][0].transform.localPosition.x + itemSize.x;
                mListItems[mListItems.Length - 1][i].transform.localPosition = localPos;
            }

            int currentIndex = tailIdx * mGrid.maxPerLine + i;
            setItemInfo(temp[i], currentIndex); 
        }
    }
    /// <summary>
    /// Moves the tail row to the head and decrements headIdx, doing nothing at headIdx 0.
    /// </summary>
    void tailToHead()
    {
        if (headIdx <= 0)
            return;

        ListEventHandler[] temp = mListItems[mListItems.Length - 1];

        for (int i = mListItems.Length - 1; i > 0; i--)
        {
            mListItems[i] = mListItems[i - 1];
        }
        mListItems[0] = temp;

        headIdx--;

        for (int i = 0; i < mListItems[mListItems.Length - 1].Length; i++)
        {
            if (mListItems[mListItems.Length - 1][i] == null)
                continue;

            string name = string.Format("Item {0:0}-{1:0}", headIdx, i);
            mListItems[mListItems.Length - 1][i].name = name;

            if (mScrollType == ScrollType.Vertical)
            {
                // The new head row goes one item above, or to the left of, the row that now
                // follows it, slot by slot.
                Vector3 localPos = mListItems[1][i].transform.localPosition;
                localPos.y = localPos.y + itemSize.y;
                mListItems[0][i].transform.localPosition = localPos;
            }
            else
            {
                Vector3 localPos = mListItems[1][i].transform.localPosition;
                localPos.x = localPos.x - itemSize.x;
                mListItems[0][i].transform.localPosition = localPos;
            }

            int currentIndex = headIdx * mGrid.maxPerLine + i;
            setItemInfo(temp[i], currentIndex);
        }
    }

    ListEventHandler head
    {
        get
        {
            return mListItems[0][0];
        }
    }

    ListEventHandler tail
    {
        get
        {
            int lastIdx = (mListItems.Length - 1);
            return mListItems[lastIdx][0];
        }
    }

    /// <summary>
    /// Adding the grid offset to the slot's local position gives its place in the panel; the
    /// conversion to Vector2 drops z.
    /// </summary>
    Vector2 headPos
    {
        get
        {
            return head.transform.localPosition + mGrid.transform.localPosition;
        }
    }

    Vector2 tailPos
    {
        get
        {
            return tail.transform.localPosition + mGrid.transform.localPosition;
        }
    }

    /// <summary>
    /// Clamps to [start, end] and stops the scroll at either limit. Passing end calls the
    /// redraw-finished callback, and passing start calls the redraw-started callback.
    /// </summary>
    void scrollVertical(float deltaY)
    {
        Vector3 temp = mGrid.transform.localPosition;
        temp.y += deltaY;

        if (temp.y > mScrollLimit.end)
        {
            if (mRedrawFinished != null)
                mRedrawFinished();
            temp.y = mScrollLimit.end;
            stopScroll();
        }
        else if (temp.y < mScrollLimit.start)
        {
            if (mRedrawStarted != null)
                mRedrawStarted();
            temp.y = mScrollLimit.start;
            stopScroll();
        }

        mGrid.transform.localPosition = temp;
        onMoveItems();
    }

    /// <summary>
    /// Clamps x to [end, start], stopping at either limit; no callbacks are invoked here.
    /// </summary>
    void scrollHorizontal(float deltaX)
    {
        Vector3 temp = mGrid.transform.localPosition;
        temp.x += deltaX;

        if (temp.x < mScrollLimit.end)
        {
            temp.x = mScrollLimit.end;
            stopScroll();
        }
        else if (temp.x > mScrollLimit.start)
        {
            temp.x = mScrollLimit.start;
            stopScroll();
        }

        mGrid.transform.localPosition = temp;
        onMoveItems();
    }




    //---------------------------------------------------------------------------
    //                      IScrollViewtEventHandler



    public void handleDrag(Vector2 delta)
    {
        // Drags are ignored while the tutorial group is TutorialOrder.Team.
        if (TutorialMgr.PTR.GetTutorialGroup() == TutorialOrder.Team) 
            return;

        if (canScroll == false)
            return;

        if (delta == Vector2.zero)
            return;

        if (mScrollType == ScrollType.Vertical)
        {
            if (delta.y > 0)
                mScrollDirection = Direction.Up;
            else if (delta.y < 0)
                mScrollDirection = Direction.Down;
        }
        else if (mScrollType == ScrollType.Horizontal)
        {
            if (delta.x > 0)
                mScrollDirection = Direction.Right;
            else if (delta.x < 0)
                mScrollDirection = Direction.Left;
        }

        // The first drag event after another state cancels any running fling or spring.
        if (mScrollState != ScrollState.Drag)
        {
            stopScroll();
            mScrollState = ScrollState.Drag;
        }

        if (mScrollType == ScrollType.Vertical)
            scrollVertical(delta.y);
        else
            scrollHorizontal(delta.x);

        // Only samples that move along the scroll axis are kept, so the fling uses the last such
        // drag.
        if (Mathf.Abs(mScrollType == ScrollType.Vertical ? delta.y : delta.x) > 0f)
            mFlingBundle.backupDelta(delta);
    }

    /// <summary>
    /// Pressing stops any motion. Release starts a fling from the stored drag, unless the grid is
    /// past a limit.
    /// </summary>
    public void handlePress(bool isPressed)
    {
        if (canScroll == false)
            return;

        if (isPressed)
        {
            stopScroll();
            mScrollState = ScrollState.Drag;
            return;
        }
        else if (isOutScrollRange())
        {
            startSpring();
            mScrollState = ScrollState.Idle;
        }
        else
        {
            mScrollState = ScrollState.Fling;
            enabled = true;
            mFlingBundle.reset(mScrollType);
        }
    }

    /// <summary>
    /// Forwards a slot click with its data index to the callback given to make.
    /// </summary>
    public void handleClick(GameObject obj, int index)
    {
        if (mOnClickEvent != null)
            mOnClickEvent(obj, index);
    }

    public void setPanelDepth(int depth)
    {
        clippingPanel.depth = depth;
    }

    public enum Direction
    {
        Up,
        Down,
        Left,
        Right,
        Idle,
    }

    public enum ScrollState
    {
        Idle,
        Drag,
        Fling,
        Spring,
    }

    public enum ScrollType
    {
        Horizontal,
        Vertical,
    }
}
