/*
 * Lets an item in a reorderable list be dragged onto another item so that the two swap places.
 * While EnabledDrag is true, Update advances a step/nextStep state machine. It then runs data,
 * render and animation passes, which act on the current step and on the transition about to
 * happen. Pointer input arrives through OnPressGameObject, and trigger contacts record the item
 * under the dragged one in latestCollider. On release over another item, both items are flagged,
 * their TargetPos values are swapped, both glide into place, and the dragged item reports both
 * indices through onDragFinish.
 */
using UnityEngine;

using System.Collections.Generic;


/// <summary>
/// 順番変更用アイテム
/// </summary>
public class OrderChangeItemView : MonoBehaviour
{
    /// <summary>
    /// 背景スプライト
    /// </summary>
    [SerializeField]
    protected UISlicedSprite background;
    /// <summary>
    /// 経過フレーム
    /// </summary>
    [SerializeField]
    protected int frameCounter = 0;

    /// <summary>
    /// 最後に触れたCollider
    /// </summary>
    protected Collider latestCollider;
    /// <summary>
    /// ドラッグ中かどうか
    /// </summary>
    protected bool isDraging;

    /// <summary>
    /// Set by SetOrderChangeParams. getDragState is polled every frame to learn whether a drag is
    /// under way. onDragStart fires once the pointer passes the drag threshold. onDragFinish gets
    /// (null, null) on every release-type event, and (own Index, partner Index) once a swap has
    /// snapped into place.
    /// </summary>
    private System.Func<bool> getDragState;
    private System.Action onDragStart;
    private System.Action<int?, int?> onDragFinish;

    /// <summary>
    /// Objects whose sprite or text alpha SetTransparent rewrites: half transparent while dragged
    /// or about to snap, opaque again in NONE.
    /// </summary>
    [SerializeField]
    protected List<GameObject> transparentObjects = new List<GameObject>();

    /// <summary>
    /// ドラッグ判定の移動量閾値
    /// </summary>
    [SerializeField]
    protected int dragThreshold = 6;

    /// <summary>
    /// スナップ完了判定の移動量閾値
    /// </summary>
    [SerializeField]
    protected int moveEndThreshold = 10;

    /// <summary>
    /// 初速度
    /// </summary>
    [SerializeField]
    protected float speed = 256f;
    /// <summary>
    /// 加速度なんですかね？
    /// </summary>
    [SerializeField]
    protected float acceleration = 128f;

    /// <summary>
    /// ColliderのデフォルトのSize(だいたいゼロ)
    /// </summary>
    protected Vector3 defaultColliderSize = Vector3.zero;
    /// <summary>
    /// 最後に受け取った入力情報
    /// </summary>
    protected POINTER_INFO currentPtr = default(POINTER_INFO);
    /// <summary>
    /// デフォルトSelectedステートの色
    /// </summary>
    private static readonly Color selectedColor = new Color(0.5f, 0.5f, 0.5f);
    /// <summary>
    /// デフォルトNormalステートの色
    /// </summary>
    private static readonly Color normalColor = new Color(1f, 1f, 1f);

    /// <summary>
    /// デッキ番号
    /// </summary>
    public int Index { get; set; }
    /// <summary>
    /// Gates all of Update; while false the state machine stays in whatever step it reached.
    /// </summary>
    public bool EnabledDrag { get; set; }
    /// <summary>
    /// Resting point the item glides back to in SNAPPING, including its z, which removes the depth
    /// offset used while dragging. SwitchBasePos exchanges it with the partner's.
    /// </summary>
    public Vector3 TargetPos { get; set; }
    /// <summary>
    /// Set on both the dragged item and its partner when the pointer is released over the partner.
    /// The partner's WAITING step reads it to choose between snapping and resetting, and NONE
    /// clears it.
    /// </summary>
    public bool SnappingFlag { get; set; }

    /// <summary>
    /// 引数付きのStartみたいなの
    /// </summary>
    /// <param name="index"></param>
    /// <param name="getDragState"></param>
    /// <param name="onDragStart"></param>
    /// <param name="onDragFinish"></param>
    protected void SetOrderChangeParams(int index, System.Func<bool> getDragState, System.Action onDragStart, System.Action<int?, int?> onDragFinish)
    {
        // Must run before EnabledDrag becomes true, because the IDLE and WAITING steps invoke
        // getDragState every frame.
        this.getDragState = getDragState;
        this.onDragStart = onDragStart;
        this.onDragFinish = onDragFinish;
        this.Index = index;

        // Starting from NONE makes the first enabled frame run the reset pass (flags, collider
        // size, colour, opacity) before IDLE.
        this.step = DRAG_STATE.NONE;
        this.nextStep = this.step;

        this.isDraging = false;
        this.TargetPos = transform.position;

        // 自身のコールバック設定
        var btn = Utility.GetComponent<UIButton>(this.gameObject);
        if (btn != null)
        {
            btn.SetInputDelegate(OnPressGameObject);
        }

        // 色を当てるコライダの初期サイズを設定
        var box = Utility.GetComponent<BoxCollider>(this.gameObject);
        if (box != null)
        {
            // Kept so the NONE and IDLE passes can restore the collider; stays Vector3.zero if no
            // BoxCollider is found.
            this.defaultColliderSize = box.size;
        }
    }

    /// <summary>
    /// 状態更新
    /// </summary>
    private void Update()
    {
        // UpdateStep copies nextStep into step and picks the following nextStep first, so the
        // later passes can act once on a specific transition, such as IDLE to DRAGING, by testing
        // both values.
        if (EnabledDrag)
        {
            UpdateStep();
            UpdateData();
            UpdateRender();
            UpdateAnimation();
        }
    }

    /// <summary>
    /// NONE is a one-frame reset and SNAP_END a one-frame reporting step; both always move on after
    /// a single frame.
    /// </summary>
    private enum DRAG_STATE
    {
        // ドラッグイン/ドラッグアウト(共通)
        NONE      = -1,     // any -> NONE

        // ドラッグイン
        IDLE,       // NONE -> IDLE
        WAITING,    // IDLE -> WAITING
        DRAGING,    // WAITING -> DRAGING

        // ドラッグアウト
        SNAPPING,   // DRAGING -> SNAPPING
        SNAP_END,   // SNAPPING -> SNAP_END -> NONE
    }

    /// <summary>
    /// step is the state acted on this frame; nextStep is decided during the same frame and becomes
    /// step at the start of the next Update.
    /// </summary>
    private DRAG_STATE step = DRAG_STATE.NONE;
    private DRAG_STATE nextStep = DRAG_STATE.NONE;
    /// <summary>
    /// 状態更新
    /// </summary>
    private void UpdateStep()
    {
        this.step = this.nextStep;
        switch (this.step)
        {
            case DRAG_STATE.NONE:
                this.nextStep = DRAG_STATE.IDLE;
                break;
            case DRAG_STATE.IDLE:
                // The item that is itself being dragged goes to DRAGING; any other enabled item
                // goes to WAITING while the drag lasts.
                if (getDragState())
                {
                    if (this.isDraging)
                    {
                        this.nextStep = DRAG_STATE.DRAGING;
                    }
                    else
                    {
                        this.nextStep = DRAG_STATE.WAITING;
                    }
                }
                else
                {
                    this.nextStep = DRAG_STATE.IDLE;
                }
                break;
            case DRAG_STATE.DRAGING:
                // Leaves DRAGING on the first frame after OnPressGameObject clears isDraging,
                // whether or not another item was hit.
                if (!this.isDraging)
                {
                    this.nextStep = DRAG_STATE.SNAPPING;
                }
                else
                {
                    this.nextStep = DRAG_STATE.DRAGING;
                }
                break;
            case DRAG_STATE.WAITING:
                // When the drag ends, a partner flagged by the release snaps to its swapped
                // TargetPos; any other waiting item resets to NONE.
                if (!getDragState())
                {
                    if (this.SnappingFlag)
                    {
                        this.nextStep = DRAG_STATE.SNAPPING;
                    }
                    else
                    {
                        this.nextStep = DRAG_STATE.NONE;
                    }
                }
                else
                {
                    this.nextStep = DRAG_STATE.WAITING;
                }
                break;
            case DRAG_STATE.SNAPPING:
                // An exact zero is reached because UpdateData assigns TargetPos directly at the
                // end of the glide; SnapVector ignores z, so depth never delays the end.
                if (SnapVector().magnitude == 0f)
                {
                    this.nextStep = DRAG_STATE.SNAP_END;
                }
                else
                {
                    this.nextStep = DRAG_STATE.SNAPPING;
                }
                break;
            case DRAG_STATE.SNAP_END:
                this.nextStep = DRAG_STATE.NONE;
                break;
        }
    }

    /// <summary>
    /// データ更新
    /// </summary>
    private void UpdateData()
    {
        switch (this.step)
        {
            case DRAG_STATE.NONE:
                // Forgets the hovered item and clears both drag flags so the next drag starts
                // clean.
                this.latestCollider = null;
                this.SetColliderSize(defaultColliderSize);
                this.isDraging = false;
                this.SnappingFlag = false;
                break;
            case DRAG_STATE.IDLE:
                if (this.nextStep == DRAG_STATE.DRAGING || this.nextStep == DRAG_STATE.WAITING)
                {
                    this.SetColliderSize(defaultColliderSize);
                }
                break;
            case DRAG_STATE.DRAGING:
                if (this.nextStep == DRAG_STATE.DRAGING)
                {
                    // Follows the last pointer position stored by OnPressGameObject, converted
                    // with the main camera, and holds the item 3 units off its resting z.
                    var pos = Camera.main.ScreenToWorldPoint(currentPtr.devicePos);
                    this.gameObject.transform.position = new Vector3(pos.x, pos.y, TargetPos.z - 3f);
                }
                if (this.nextStep == DRAG_STATE.SNAPPING 
                    && this.latestCollider != null)
                {
                    // Runs once, on the frame the release is seen: the dragged item and the
                    // hovered item exchange resting points, so each then glides into the other's
                    // place.
                    SwitchBasePos(this, this.latestCollider.gameObject.GetComponent<OrderChangeItemView>());
                }
                break;
            case DRAG_STATE.WAITING:
                break;
            case DRAG_STATE.SNAPPING:
                var v = SnapVector();
                // 加速度と初速度(共通)
                transform.position += ((speed + acceleration * 0.5f * frameCounter) * Vector3.Normalize(v)) * Time.deltaTime;
                frameCounter++;

                // v is the offset before this frame's move. The glide ends exactly on TargetPos if
                // that offset was under moveEndThreshold (10 by default), or if the move did not
                // shorten it, as when overshooting; frameCounter then restarts for the next snap.
                if (v.magnitude < moveEndThreshold || SnapVector().magnitude >= v.magnitude)
                {
                    transform.position = TargetPos;
                    frameCounter = 0;
                }
                break;
            case DRAG_STATE.SNAP_END:
                if (this.latestCollider != null)
                {
                    // Only the item released over a partner still holds latestCollider here; the
                    // partner never hovered anything, so each swap is reported once.
                    this.onDragFinish(this.Index, this.latestCollider.GetComponent<OrderChangeItemView>().Index);
                }
                break;
        }
    }

    /// <summary>
    /// 描画更新
    /// </summary>
    private void UpdateRender()
    {
        switch (this.step)
        {
            case DRAG_STATE.NONE:
                // Undoes the hover tint and the half transparency set in the other steps.
                this.SetBackgroundColor(normalColor);
                this.SetTransparent(1f);
                break;
            case DRAG_STATE.IDLE:
                if (this.nextStep == DRAG_STATE.DRAGING)
                {
                    this.SetTransparent(0.5f);
                }
                break;
            case DRAG_STATE.DRAGING:
                break;
            case DRAG_STATE.WAITING:
                if (this.nextStep == DRAG_STATE.SNAPPING)
                {
                    // A partner about to snap drops its hover tint and turns half transparent as
                    // well.
                    this.SetBackgroundColor(normalColor);
                    this.SetTransparent(0.5f);
                }
                break;
            case DRAG_STATE.SNAPPING:
            case DRAG_STATE.SNAP_END:
                break;
        }
    }

    /// <summary>
    /// アニメーション更新
    /// </summary>
    private void UpdateAnimation()
    {
        switch (this.step)
        {
            case DRAG_STATE.NONE:
                break;
            case DRAG_STATE.IDLE:
                if (this.nextStep == DRAG_STATE.DRAGING)
                {
                    // Pulses the dragged item as it is picked up, and again at SNAP_END below.
                    this.StopCoroutine("SelectDeckAnimation");
                    this.StartCoroutine(SelectDeckAnimation());
                }
                break;
            case DRAG_STATE.DRAGING:
                break;
            case DRAG_STATE.SNAPPING:
                break;
            case DRAG_STATE.WAITING:
                break;
            case DRAG_STATE.SNAP_END:
                this.StopCoroutine("SelectDeckAnimation");
                this.StartCoroutine(SelectDeckAnimation());
                break;
        }
    }



    /// <summary>
    /// 押下した時の処理
    /// ドラッグ始点とか終点のとる処理もやる
    /// </summary>
    /// <param name="ptr"></param>
    private void OnPressGameObject(ref POINTER_INFO ptr)
    {
        // Kept for the DRAGING pass, which positions the item from its devicePos.
        this.currentPtr = ptr;
        switch (ptr.evt)
        {
            // ドラッグ
            case POINTER_INFO.INPUT_EVENT.DRAG:
                // A drag starts only when none is under way and the pointer has moved more than
                // dragThreshold on either axis from where the press began. With the default 6, an
                // offset of (5, 7) starts one and (5, 5) does not.
                if (!getDragState())
                {
                    // ドラッグ閾値
                    var diff = ptr.origPos - ptr.devicePos;
                    if (Mathf.Abs(diff.x) > this.dragThreshold || Mathf.Abs(diff.y) > this.dragThreshold)
                    {
                        this.onDragStart();
                        this.isDraging = true;
                    }
                }
                break;
            case POINTER_INFO.INPUT_EVENT.NO_CHANGE:
                // Nothing to do.
                break;
            // リリース
            case POINTER_INFO.INPUT_EVENT.TAP:
            case POINTER_INFO.INPUT_EVENT.RELEASE:
            case POINTER_INFO.INPUT_EVENT.MOVE:
            case POINTER_INFO.INPUT_EVENT.MOVE_OFF:
            case POINTER_INFO.INPUT_EVENT.RELEASE_OFF:
                // Every release-type event, moves off the item included, reports (null, null) and
                // ends any drag; indices are reported later, from SNAP_END.
                this.onDragFinish(null, null);
                this.isDraging = false;
                if (this.latestCollider != null)
                {
                    // Releasing over another item marks both; the partner's WAITING step needs the
                    // flag to snap rather than reset.
                    this.latestCollider.gameObject.GetComponent<OrderChangeItemView>().SnappingFlag = true;
                    this.SnappingFlag = true;
                }
                break;
        }
    }

    /// <summary>
    /// 触れてる間は色を変える
    /// </summary>
    /// <param name="hitObject"></param>
    public void OnTriggerEnter(Collider hitObject)
    {
        // Contacts count only while this item is being dragged, so resting items ignore each
        // other.
        if (isDraging)
        {
            var orderChangeItemView = hitObject.GetComponent<OrderChangeItemView>();
            if (orderChangeItemView != null)
            {
                // The most recently entered item becomes the swap partner and pulses once.
                this.latestCollider = hitObject;

                orderChangeItemView.StopCoroutine("SelectDeckAnimation");
                orderChangeItemView.StartCoroutine(orderChangeItemView.SelectDeckAnimation());                
            }
        }
    }

    /// <summary>
    /// 触れてる間は色を変える
    /// </summary>
    /// <param name="hitObject"></param>
    public void OnTriggerStay(Collider hitObject)
    {
        if (isDraging)
        {
            var orderChangeItemView = hitObject.GetComponent<OrderChangeItemView>();
            if (orderChangeItemView != null)
            {
                // Re-acquires a partner if OnTriggerExit cleared it while another item is still
                // overlapped.
                if (this.latestCollider == null)
                {
                    this.latestCollider = hitObject;
                }

                var col = this.latestCollider.GetComponent<OrderChangeItemView>();
                if (col != null)
                {
                    // Tints the chosen partner on every frame of contact; the tint is reset when
                    // contact ends or the partner passes through NONE.
                    col.SetBackgroundColor(selectedColor);
                }
            }
        }
    }

    /// <summary>
    /// 接触終了
    /// </summary>
    /// <param name="hitObject"></param>
    public void OnTriggerExit(Collider hitObject)
    {
        if (isDraging)
        {
            var orderChangeItemView = hitObject.GetComponent<OrderChangeItemView>();
            if (orderChangeItemView != null)
            {
                // Leaving any item restores that item's colour and clears latestCollider, even
                // when latestCollider pointed elsewhere; OnTriggerStay then picks up any item
                // still touched.
                orderChangeItemView.SetBackgroundColor(normalColor);
                this.latestCollider = null;
            }
        }
    }


    /// <summary>
    /// 基準地点の差し替え(入れ替える)
    /// </summary>
    private void SwitchBasePos(OrderChangeItemView a, OrderChangeItemView b)
    {
        // Only resting points are exchanged; the actual positions change later, as each item
        // glides during SNAPPING.
        Vector3 tmp = a.TargetPos;
        a.TargetPos = b.TargetPos;
        b.TargetPos = tmp;
    }

    /// <summary>
    /// スナップ用のベクトルを返す関数
    /// </summary>
    /// <returns></returns>
    private Vector3 SnapVector()
    {
        // タッチ終了後に動くやつ、Z軸は気合
        Vector3 moveDir = new Vector3(TargetPos.x - transform.position.x, TargetPos.y - transform.position.y, 0f);
        // Offset in x and y only, so depth never affects direction, speed or the completion
        // checks.
        return moveDir;
    }

    /// <summary>
    /// transparentObjects配下のオブジェクトの透明度を変える
    /// </summary>
    /// <param name="alpha"></param>
    public void SetTransparent(float alpha)
    {
        // Each entry is treated as a SpriteRoot if it has one, otherwise as a SpriteText; RGB is
        // kept and only alpha changes, and entries with neither are skipped.
        for (int i = 0; i < transparentObjects.Count; i++)
        {
            var sp = transparentObjects[i].GetComponent<SpriteRoot>();
            if (sp != null)
            {
                sp.SetColor(new Color(sp.color.r, sp.color.g, sp.color.b, alpha));
            }
            else
            {
                var spText = transparentObjects[i].GetComponent<SpriteText>();
                if (spText)
                {
                    spText.SetColor(new Color(spText.color.r, spText.color.g, spText.color.b, alpha));
                }
            }
        }
    }

    /// <summary>
    /// 場所交換アニメーション用パラメータ
    /// </summary>
    private float animationFrameCount { get; set; }

    /// <summary>
    /// とりあえずのアニメーション
    /// </summary>
    /// <returns></returns>
    public System.Collections.IEnumerator SelectDeckAnimation()
    {
        // t rises by 0.2 per step, so the scale follows 1 + 0.1 * sin(pi * t): 1.0 at t = 0, about
        // 1.095 at t = 0.4 and 0.6, then back down. The counter resets only when a run finishes,
        // so a run started mid-pulse begins from the current count.
        while (animationFrameCount < 1)
        {            
            float scale = 1.0f + (float)System.Math.Sin(System.Math.PI * animationFrameCount) * 0.1f;
            this.gameObject.transform.localScale = new Vector3(scale, scale, 1.0f);
            animationFrameCount += 0.2f;
            // Waits about one frame's duration between steps.
            yield return new WaitForSeconds(Time.deltaTime);
        }
        this.animationFrameCount = 0;
        this.gameObject.transform.localScale = Vector3.one;
    }


    /// <summary>
    /// 背景色を替える
    /// </summary>
    /// <param name="color"></param>
    public void SetBackgroundColor(Color color)
    {
        background.SetColor(color);
    }        

    /// <summary>
    /// 指定した辺のサイズにColliderのサイズを変える
    /// </summary>
    /// <param name="newSize"></param>
    private void SetColliderSize(Vector3 newSize)
    {
        // Requires a BoxCollider on this object; the size is written only when it differs.
        if (this.gameObject.GetComponent<BoxCollider>().size != newSize)
        {
            this.gameObject.GetComponent<BoxCollider>().size = newSize;
        }
    }
}
