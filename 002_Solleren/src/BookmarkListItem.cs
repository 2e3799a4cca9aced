/*
 * Shows one bookmark as a list row: its name, coordinates and optional owner text, a move button
 * and a delete button that appears only when a delete callback is set. A list view creates the
 * row, calls SetBookmark and assigns the two callbacks; Start then connects the buttons to private
 * tap handlers. Each handler passes the stored BookmarkMap back to the matching callback. Setting
 * DeleteButtonPressed changes the delete button's visibility at once, so it works before or after
 * Start.
 */
using Solleren.TSS.Map;
using Solleren.TSS.RPC;
using System;
using UnityEngine;

public class BookmarkListItem : MonoBehaviour {

    [SerializeField] private SpriteText bookmarkText;
    [SerializeField] private SpriteText userNameText;
    [SerializeField] private GameObject moveButton;
    [SerializeField] private GameObject deleteButton;
    [SerializeField] private UISlicedSprite background;

    /// <summary>
    /// Backing field for DeleteButtonPressed; a non-null value here is what makes the delete button
    /// visible.
    /// </summary>
    private Action<BookmarkMap> deleteButtonPressed;
    private UIButton uiMoveButton;
    private UIButton uiDeleteButton;

    public BookmarkMap BookmarkMap { get; set; }

    public SpriteText BookmarkText {
        get {
            return bookmarkText;
        }
    }

    public SpriteText UserNameText {
        get {
            return userNameText;
        }
    }

    public UISlicedSprite Background {
        get {
            return background;
        }
    }

	/// <summary>
	/// Looks up the UIButton on moveButton on first access and caches it, so later reads skip
	/// GetComponent.
	/// </summary>
	public UIButton MoveButton {
		get {
			if (uiMoveButton == null) {
				uiMoveButton = moveButton.GetComponent<UIButton>();
			}
			return uiMoveButton;
		}
	}

	public UIButton DeleteButton {
		get {
			if (uiDeleteButton == null) {
				uiDeleteButton = deleteButton.GetComponent<UIButton>();
			}
			return uiDeleteButton;
		}
	}

    public Action<BookmarkMap> JumpButtonPressed { get; set; }
    public Action<BookmarkMap> DeleteButtonPressed {
        get {
            return deleteButtonPressed;
        }
        // Assigning null hides the delete button and assigning a handler shows it, so visibility
        // always matches whether deleting is possible.
        set {
            deleteButtonPressed = value;
            UpdateDeleteButtonVisible();
        }
    }

    // ========================================

    void Start() {
        MoveButton.Text = TermDefinition.Instance.Move;
        MoveButton.SetInputDelegate(OnListItemButton);
        DeleteButton.SetInputDelegate(OnDeleteButton);
        // Repeated here so a row whose callback was never set starts with its delete button
        // hidden.
        UpdateDeleteButtonVisible();
    }

    void UpdateDeleteButtonVisible() {
        deleteButton.SetActive(DeleteButtonPressed != null);
    }

    public void SetBookmark(BookmarkMap bookmark) {
        BookmarkMap = bookmark;
        BookmarkText.Text = string.Format(TermDefinition.Instance.BookmarkItemText, bookmark.BookmarkMapName, bookmark.MapX, bookmark.MapY);
        // Only alliance bookmarks overwrite the user name text; other rows keep whatever text the
        // prefab already has.
        if(bookmark.IsAllianceBookmark()) {
            UserNameText.Text = string.Format(TermDefinition.Instance.BookmarkItemUserText , bookmark.UserName);
        }
    }

    private void OnListItemButton(ref POINTER_INFO ptr) {
        // Reacts only to TAP events, and does nothing if no jump callback was assigned.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && JumpButtonPressed != null) {
            JumpButtonPressed(this.BookmarkMap);
        }
    }

    private void OnDeleteButton(ref POINTER_INFO ptr) {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && DeleteButtonPressed != null) {
            DeleteButtonPressed(this.BookmarkMap);
        }
    }
}
