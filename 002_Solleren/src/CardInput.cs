/*
 * Turns raw pointer events on card thumbnails into gesture states, and keeps one shared instance
 * for every caller. The first event after Clear starts a gesture and remembers the card under the
 * pointer. Later events are classified as release, drag or tap until Clear is called again.
 */
using UnityEngine;

using Solleren.TSS.Constant;

public class CardInput
{
    public enum CARD_INPUT
    {
        START = 0, 
        NO_CHANGE, 
        RELEASE, 
        TAP, 
        DRAG, 
    }

    // Sensitivity in pixels required to start dragging the finger
    private const float dragThreshold = 10.0f;


    /// <summary>
    /// Non-null while a gesture is in progress; this field alone decides whether the next event
    /// returns START.
    /// </summary>
    private int? dragCardId;

    //singleton
    private CardInput(int dragThreshold)
    {
        Clear();
    }

    #region Singleton setup
    static CardInput instance = null;
    /// <summary>
    /// Creates the instance on the first call and returns that same object on every later call.
    /// </summary>
    public static CardInput Instance(int dragThreshold)
    {
        if (instance == null)
        {
            instance = new CardInput(dragThreshold);
        }
        return instance;
    }
    #endregion

    public CARD_INPUT OnCardInput(ref POINTER_INFO ptr)
    {
        CARD_INPUT ret = CARD_INPUT.NO_CHANGE;
        bool isDrag = false;
        Vector3 moveVec = ptr.origPos - ptr.devicePos;
        if (Mathf.Abs(moveVec.x) > dragThreshold || Mathf.Abs(moveVec.y) > dragThreshold)
        {
            isDrag = true;
        }

        // The first event of a gesture always returns START, whatever its type, so a tap arriving
        // as the first event is reported as START. The card id is read from the CardThumbnailView
        // on the parent of the touched object.
        if (dragCardId == null)
        {
            ret = CARD_INPUT.START;
            var cardObj = ptr.targetObj.gameObject.transform.parent.gameObject;
            CardThumbnailView component = cardObj.GetComponent<CardThumbnailView>();
            dragCardId = component.CardId;
        }
        else
        {
            // ボタンリリース
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.MOVE_OFF)
            {
                ret = CARD_INPUT.RELEASE;
            }

            // ドラッグ
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG && isDrag)
            {
                ret = CARD_INPUT.DRAG;
            }

            // タップ
            if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
            {
                ret = CARD_INPUT.TAP;
            }
        }

        return ret;
    }

    /// <summary>
    /// Must run between gestures; until it does, every event is treated as part of the current
    /// gesture.
    /// </summary>
    public void Clear()
    {
        dragCardId = null;
    }
}
