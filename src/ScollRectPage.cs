/*
 * Turns a horizontal ScrollRect into a paged scroller with fixed stops on its horizontal
 * scrollbar, moved either by dragging or by the Left and Right child buttons. A button click goes
 * through changePage and then UpdateBtnState, which clamps the shared index and shows or hides the
 * buttons before MoveScrollBar sets the target. A finished drag instead picks the nearest stop
 * itself. Update then eases the scrollbar toward mTargetValue while mNeedMove is set, and starting
 * a drag clears that flag so the easing never fights the user.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
/// <summary>
/// 滚动条，每页滚动.
/// 目前仅仅适用于横向滚动单个页面
/// </summary>
public class ScollRectPage : ScrollRect
{
    /// <summary>
    /// 滚动条的页数，需要子节点个数与其匹配
    /// </summary>
    private const int MAX_COUNT = 4;
    /// <summary>
    /// 中间值.用于判断是否继续向左/向右滚动
    /// </summary>
    private const float HALF_VALUE = 0.15f;
    //子节点
    private Button LeftBtn;
    private Button RightBtn;
    //目标进度条
    float mTargetValue = 0;
    //滚动状态
    bool mNeedMove;
    //滚动条数值[需要根据子节点数量来确定]
    float[] BarValueArray = new float[] { 0f, 0.333f, 0.666f, 1f };

    /// <summary>
    /// Smoothing time in seconds for Mathf.SmoothDamp, which sets roughly how long a snap to a page
    /// takes.
    /// </summary>
    private const float SMOOTH_TIME = 0.2f;

    /// <summary>
    /// Velocity that SmoothDamp keeps between frames; it is reset to 0 whenever a new target is
    /// set, so each snap starts from rest.
    /// </summary>
    float mMoveSpeed = 0;

    /// <summary>
    /// Page index into BarValueArray, kept within 0..Length-1 by SetButtonState.
    /// </summary>
    private int m_CurrentIndex;

    protected override void Awake()
    {
        base.Awake();
        // Requires child objects named Left and Right, each carrying a Button component.
        LeftBtn = transform.Find("Left").GetComponent<Button>();
        RightBtn = transform.Find("Right").GetComponent<Button>();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // Listeners are added here and removed in OnDisable, so repeated enable cycles do not
        // stack duplicate handlers.
        LeftBtn.onClick.AddListener(OnClickLeftBtn);
        RightBtn.onClick.AddListener(OnClickRightBtn);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        LeftBtn.onClick.RemoveListener(OnClickLeftBtn);
        RightBtn.onClick.RemoveListener(OnClickRightBtn);
    }

    protected override void Start()
    {
        base.Start();
        horizontalScrollbar.value = 0;
        // Starts on the first page; UpdateBtnState then hides the left button and targets 0.
        m_CurrentIndex = 0;
        UpdateBtnState();
    }

    public override void OnBeginDrag(PointerEventData eventData)
    {
        base.OnBeginDrag(eventData);
        // Stops any snap in progress so that Update does not pull the bar while the user drags it.
        mNeedMove = false;
    }

    public override void OnEndDrag(PointerEventData eventData)
    {
        base.OnEndDrag(eventData);
        // Takes the first stop whose value plus HALF_VALUE reaches the bar. For example, 0.5 skips
        // 0 (limit 0.15) and 0.333 (0.483) and lands on 0.666, index 2; any value up to 1 matches
        // the last stop at the latest.
        for (int i = 0; i < BarValueArray.Length; i++)
        {
            if (horizontalScrollbar.value <= BarValueArray[i] + HALF_VALUE)
            {
                mTargetValue = BarValueArray[i];
                m_CurrentIndex = i;
                break;
            }
        }
        SetButtonState();
        mNeedMove = true;
        mMoveSpeed = 0;
    }

    /// <summary>
    /// 滚动条移动位置
    /// </summary>
    private void MoveScrollBar(int index)
    {
        // An index past the end keeps the previous target but still restarts the movement.
        if (index < BarValueArray.Length)
        {
            mTargetValue = BarValueArray[index];
        }
        mNeedMove = true;
        mMoveSpeed = 0;
    }


    void Update()
    {
        if (mNeedMove)
        {
            // Within 0.01 of the target the bar is set exactly and movement stops, because
            // SmoothDamp only approaches the target.
            if (Mathf.Abs(horizontalScrollbar.value - mTargetValue) < 0.01f)
            {
                horizontalScrollbar.value = mTargetValue;
                mNeedMove = false;
                return;
            }
            horizontalScrollbar.value = Mathf.SmoothDamp(horizontalScrollbar.value, mTargetValue, ref mMoveSpeed, SMOOTH_TIME);
        }
    }

    void OnClickLeftBtn()
    {
        changePage(-1);
    }

    void OnClickRightBtn()
    {
        changePage(1);
    }

    private void changePage(int step)
    {
        // The index may step outside 0..3 here. UpdateBtnState clamps it before it reaches
        // MoveScrollBar.
        m_CurrentIndex += step;
        UpdateBtnState();
    }

    private void SetButtonState()
    {
        LeftBtn.gameObject.SetActive(true);
        RightBtn.gameObject.SetActive(true);
        // Both buttons are first enabled, then the one at a reached end is hidden, and the index
        // is clamped to that end.
        if (m_CurrentIndex <= 0)
        {
            m_CurrentIndex = 0;
            LeftBtn.gameObject.SetActive(false);
        }

        if (m_CurrentIndex >= BarValueArray.Length - 1)
        {
            m_CurrentIndex = BarValueArray.Length - 1;
            RightBtn.gameObject.SetActive(false);
        }
    }

    private void UpdateBtnState()
    {
        SetButtonState();
        MoveScrollBar(m_CurrentIndex);
    }

}
