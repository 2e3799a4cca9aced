/*
 * Builds and drives the bookmark list panel. Initialize stores the map controller and a dismiss
 * callback and sets up the close button. It should run before UpdateBookmarkListView, because rows
 * read the controller to decide whether they get a delete button. Each rebuild clears the scroll
 * list and adds one row per bookmark. Jump and delete taps on a row come back to this view, which
 * moves the map or deletes the bookmark and then dismisses the panels.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using Solleren.TSS.Map;

public class BookmarkListView : MonoBehaviour {

    [SerializeField]
    private UIPanelManager uiPanelManager;

    [SerializeField]
    private CommonPanelBackground background;

    [SerializeField]
    private UIBistateInteractivePanel mapAxisPanel;

    [SerializeField]
    private UIScrollList scrollList;

	[SerializeField]
	private GameObject bookmarkListItemPrefab;

    [SerializeField]
    private GameObject allianceBookmarkListItemPrefab;

    [SerializeField]
    public Transform BottomContainer;

    /// <summary>
    /// May be null; then rows get no delete button, and jump or delete taps only dismiss the
    /// panels.
    /// </summary>
    private MapControllerBase mapController;
    private Action dismissPanelAction;

    public void Initialize(Action dismissPanelAction, MapControllerBase mapController) {
        this.mapController = mapController;
        this.dismissPanelAction = dismissPanelAction;
        background.CloseButton.SetInputDelegate(OnCloseButton);
        background.Title = TermDefinition.Instance.Header_Bookmarks;
    }

    public void UpdateBookmarkListView(List<BookmarkMap> bookmarks) {
        // Cleared first so each call shows exactly the given bookmarks, in list order.
        scrollList.ClearList(true);

        foreach(var bookmark in bookmarks) {
            AddBookmarkItem(bookmark);
        }
    }

    private void AddBookmarkItem(BookmarkMap bookmark) {

        GameObject prefab;
        // A non-null UserName picks the alliance row prefab; null picks the personal one.
        if (bookmark.UserName != null) {
            prefab = Instantiate(allianceBookmarkListItemPrefab) as GameObject;
        }
        else {
            prefab = Instantiate(bookmarkListItemPrefab) as GameObject;
        }

		var item = prefab.GetComponent<BookmarkListItem>();
		item.SetBookmark(bookmark);
		item.JumpButtonPressed = OnListItemButton;
        // The delete callback is attached only when the controller allows editing this bookmark,
        // so rows that can't be edited never show a delete button.
        if (mapController != null && mapController.MapModel.CanEditBookmark(bookmark)) {
            item.DeleteButtonPressed = OnDeleteButton;
        }
        var container = prefab.GetComponent<UIListItemContainer>();

		scrollList.AddItem(container);
	}

    private void DismissPanels() {
        if(dismissPanelAction != null) {
            dismissPanelAction();
        }
    }

    /// <summary>
    /// Converts the bookmark's MapX and MapY into a Point, centers the map there, then closes the
    /// panels.
    /// </summary>
    private void OnListItemButton(BookmarkMap bookmark) {
        if (mapController != null) {
            mapController.MoveToPosition(new Point(bookmark.MapX, bookmark.MapY));
        }
        DismissPanels();
    }

    private void OnDeleteButton(BookmarkMap bookmark) {
        if (mapController != null) {
            mapController.DeleteBookmark(bookmark);
        }
        DismissPanels();
    }

    void OnCloseButton(ref POINTER_INFO ptr) {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            DismissPanels();
            // After dismissing, brings the coordinate panel back in place of the bookmark list.
            uiPanelManager.BringIn(mapAxisPanel);
        }
    }
}
