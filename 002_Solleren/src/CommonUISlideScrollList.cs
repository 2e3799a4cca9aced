/*
 * Adds previous/next buttons to a scroll list that move the view one item at a time and report
 * whether more items lie beyond the visible area. Initialize attaches the two buttons to tap
 * handlers. Each handler finds the edge item currently active on screen, steps one index past it
 * with clamping, and calls ScrollToItem on the result. CanPrevScroll and CanNextScroll compare the
 * first or last item's outer edge, padded by itemSpacing, with the viewable area's edge, taking
 * axis and side from orientation and direction.
 */
#region Namespace
using System;
using System.Linq;
using UnityEngine;
#endregion

public class CommonUISlideScrollList : CommonUIScrollList
{
    [SerializeField]
    protected UIButton scrollPrevButton = null;
    [SerializeField]
    protected UIButton scrollNextButton = null;

    public UIButton PrevButton
    {
        get { return this.scrollPrevButton; }
    }

    public UIButton NextButton
    {
        get { return this.scrollNextButton; }
    }

    /// <summary>
    /// Both serialized buttons must be assigned before this runs, since it calls a method on each;
    /// the tap handlers are attached only here.
    /// </summary>
    public void Initialize()
    {
        this.scrollPrevButton.SetInputDelegate(OnScrollPrevButton);
        this.scrollNextButton.SetInputDelegate(OnScrollNextButton);
    }

    /// <summary>
    /// Tests whether item 0's outer edge, pushed out by itemSpacing, still lies past the view edge
    /// on its side. Example, horizontal and NEGATIVE: centre x 0 and viewableArea.x 10 give an edge
    /// of 5; item 0 at x 4 with BottomRightEdge.x 2 gives 6, and with spacing 0, 5 &lt; 6 returns
    /// true. Unhandled orientation and direction pairs fall through to false.
    /// </summary>
    public bool CanPrevScroll()
    {
        IUIListObject targetItem = GetItem(0);
        if (this.orientation == ORIENTATION.HORIZONTAL)
        {
            if (this.direction == DIRECTION.NEGATIVE)
            {
                var targetPos = this.transform.position.x + this.viewableArea.x * 0.5f;
                var itemPos = targetItem.transform.position.x + targetItem.BottomRightEdge.x;
                return (targetPos < itemPos + this.itemSpacing);
            }
            else if (this.direction == DIRECTION.POSITIVE)
            {
                var targetPos = this.transform.position.x - this.viewableArea.x * 0.5f;
                var itemPos = targetItem.transform.position.x + targetItem.TopLeftEdge.x;
                return (itemPos - this.itemSpacing < targetPos);
            }
        }
        else if (this.orientation == ORIENTATION.VERTICAL)
        {
            if (this.direction == DIRECTION.NEGATIVE)
            {
                var targetPos = this.transform.position.y - this.viewableArea.y * 0.5f;
                var itemPos = targetItem.transform.position.y + targetItem.BottomRightEdge.y;
                return (itemPos + this.itemSpacing < targetPos);
            }
            else if (this.direction == DIRECTION.POSITIVE)
            {
                var targetPos = this.transform.position.y + this.viewableArea.y * 0.5f;
                var itemPos = targetItem.transform.position.y + targetItem.TopLeftEdge.y;
                return (targetPos < itemPos - this.itemSpacing);
            }
        }
        return false;
    }

    /// <summary>
    /// Mirror of CanPrevScroll for the last item, GetItem(Count - 1), using the opposite view edge
    /// for each direction.
    /// </summary>
    public bool CanNextScroll()
    {
        IUIListObject targetItem = GetItem(this.Count - 1);
        if (this.orientation == ORIENTATION.HORIZONTAL)
        {
            if (this.direction == DIRECTION.NEGATIVE)
            {
                var targetPos = this.transform.position.x - this.viewableArea.x * 0.5f;
                var itemPos = targetItem.transform.position.x + targetItem.TopLeftEdge.x;
                return (itemPos - this.itemSpacing < targetPos);
            }
            else if (this.direction == DIRECTION.POSITIVE)
            {
                var targetPos = this.transform.position.x + this.viewableArea.x * 0.5f;
                var itemPos = targetItem.transform.position.x + targetItem.BottomRightEdge.x;
                return (targetPos < itemPos + this.itemSpacing);
            }
        }
        else if (this.orientation == ORIENTATION.VERTICAL)
        {
            if (this.direction == DIRECTION.NEGATIVE)
            {
                var targetPos = this.transform.position.y + this.viewableArea.y * 0.5f;
                var itemPos = targetItem.transform.position.y + targetItem.TopLeftEdge.y;
                return (targetPos < itemPos + this.itemSpacing);
            }
            else if (this.direction == DIRECTION.POSITIVE)
            {
                var targetPos = this.transform.position.y - this.viewableArea.y * 0.5f;
                var itemPos = targetItem.transform.position.y + targetItem.BottomRightEdge.y;
                return (itemPos + this.itemSpacing < targetPos);
            }
        }
        return false;
    }

    /// <summary>
    /// Walks indices downward from the last one; the first visited item is taken unconditionally
    /// and each active one then replaces it, so the lowest-index active item visited wins. When
    /// Count is 1 the loop body never runs and null is returned.
    /// </summary>
    private IUIListObject GetLowIndexItemInScreen()
    {
        IUIListObject item = null;

        if (this.Count == 0)
        {
            return null;
        }

        for (int i = this.Count - 1; 0 < i; i--)
        {
            IUIListObject tmpItem = GetItem(i);
            if (item == null || Utility.IsActiveInHierarchy(tmpItem.gameObject))
            {
                item = GetItem(i);
            }
        }

        return item;
    }

    /// <summary>
    /// Walks upward from index 0, keeping item 0 and replacing it with each active item, so the
    /// result is the highest-index active item, or item 0 when none is active.
    /// </summary>
    private IUIListObject GetHighIndexItemInScreen()
    {
        IUIListObject item = null;

        if (this.Count == 0)
        {
            return null;
        }

        for (int i = 0; i < this.Count; ++i)
        {
            IUIListObject tmpItem = GetItem(i);
            if (item == null || Utility.IsActiveInHierarchy(tmpItem.gameObject))
            {
                item = GetItem(i);
            }
        }

        return item;
    }

    /// <summary>
    /// Only TAP events act. The target is one below the lowest visible item, clamped at 0: Index 3
    /// gives 2, Index 1 or 0 gives 0; with no current item it scrolls to item 0.
    /// </summary>
    private void OnScrollPrevButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            IUIListObject current = null;
            IUIListObject target = null;

            if (this.Count == 0)
            {
                return;
            }

            current = GetLowIndexItemInScreen();

            int index = 0;
            if (current != null)
            {
                index = (0 < current.Index - 1) ? current.Index - 1 : 0;
            }
            target = GetItem(index);

            ScrollToItem(target, 0.5f);
        }
    }

    /// <summary>
    /// Only TAP events act. The target is one above the highest visible item, clamped to the last
    /// index: with Count 6, Index 4 gives 5 and Index 5 stays 5.
    /// </summary>
    private void OnScrollNextButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            IUIListObject current = null;
            IUIListObject target = null;

            if (this.Count == 0)
            {
                return;
            }

            current = GetHighIndexItemInScreen();

            int index = this.Count - 1;
            if (current != null)
            {
                index = (current.Index + 1 < this.Count) ? current.Index + 1 : this.Count - 1;
            }
            target = GetItem(index);

            ScrollToItem(target, 0.5f);
        }
    }
}
