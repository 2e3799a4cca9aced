/*
 * Shows sort orders in a snapping scroll list, and its confirm button passes the snapped item's
 * index to the callback as a string. SetDialogData fills the list, scrolls to the current setting
 * and wires the close button to closeFunc. Tapping an item scrolls to it and turns snapping back
 * on after scrollTime.
 */
using Solleren.TSS.Constant;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SortDialogWindow : MonoBehaviour
{
    private const float scrollTime = 0.4f;
    [SerializeField]
	private CommonPanelBackground background;
    [SerializeField]
	private GameObject listItemPrefab;
    [SerializeField]
	private UIScrollList SortScrollList;
    [SerializeField]
	private UIButton sortButton;

    public void SetDialogData(string confirmationText, IEnumerable<OrderSetting> sortList, OrderSetting current, CommonDialogWindow.ButtonStruct asc, Action closeFunc)
    {
        UIBistateInteractivePanel component = base.GetComponent<UIBistateInteractivePanel>();
        Utility.SetActiveRecursively(component.gameObject, true);
        // Finds the index of the entry matching current by both Type and Descending; if none
        // matches, the index ends equal to the count. sortList is enumerated twice, so it must
        // yield the same order both times.
        int currentIndex = 0;
        foreach (OrderSetting setting in sortList)
        {
            if (setting.Type == current.Type && setting.Descending == current.Descending)
            {
                break;
            }
            currentIndex++;
        }
        background.Title = confirmationText;
        // The list is cleared before adding, so repeated calls do not stack items.
        SortScrollList.ClearList(true);
        foreach (OrderSetting setting in sortList)
        {
            GameObject gameObject = UnityEngine.Object.Instantiate(this.listItemPrefab) as GameObject;
            UIListItemContainer container = gameObject.GetComponent<UIListItemContainer>();
            UIButton componentInChildren = gameObject.GetComponentInChildren<UIButton>();
            componentInChildren.SetInputDelegate(new EZInputDelegate(this.OnListButton));
            componentInChildren.Text = setting.Name;
            container.data = setting;
            SortScrollList.AddItem(container);
        }
        // A scroll time of 0 jumps straight to the current entry before snapping is enabled.
        SortScrollList.ScrollToItem(currentIndex, 0f);
        SortScrollList.snap = true;
        sortButton.SetInputDelegate(new EZInputDelegate(OnInput));
        sortButton.Text = asc.Text;
        sortButton.data = asc;
        background.CloseButton.SetInputDelegate(delegate (ref POINTER_INFO ptr)
        {
            if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
            {
                return;
            }
            closeFunc();
        });
    }

    private void LateUpdate()
    {
        IUIListObject snappedItem = this.SortScrollList.SnappedItem;
        if (snappedItem == null)
        {
            return;
        }
    }

    private void OnListButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        // The tapped button is a child of the list item container, hence the parent lookup.
        UIListItemContainer component = ptr.targetObj.transform.parent.GetComponent<UIListItemContainer>();
        // Snapping is off during the 0.4 second scroll so it does not fight the tapped item; it is
        // turned back on once the scroll time has passed.
        this.SortScrollList.snap = false;
        this.SortScrollList.ScrollToItem(component, 0.4f);
        base.StartCoroutine(this.LateSnapEnable());
    }

    private IEnumerator LateSnapEnable()
    {
        yield return new WaitForSeconds(scrollTime);
        this.SortScrollList.snap = true;
    }

    /// <summary>
    /// Passes the snapped item's Index as a string to Func, e.g. index 2 becomes "2".
    /// </summary>
    private void OnInput(ref POINTER_INFO ptr)
    {
        if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP)
        {
            return;
        }
        CommonDialogWindow.ButtonStruct buttonStruct = (CommonDialogWindow.ButtonStruct)ptr.targetObj.gameObject.GetComponent<UIButton>().data;
        IUIListObject snappedItem = this.SortScrollList.SnappedItem;
        buttonStruct.Func(snappedItem.Index.ToString());
    }
}
