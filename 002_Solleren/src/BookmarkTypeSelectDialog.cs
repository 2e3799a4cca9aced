/*
 * Modal dialog that asks whether to make a personal or an alliance bookmark. Display activates the
 * dialog and stores one callback per choice. Either choice button hides the dialog before running
 * its callback. Closing hides it and drops both callbacks, so a later Display must supply them
 * again. The Enable methods turn each choice button on or off on its own, letting the caller block
 * a bookmark type.
 */
using System;
using UnityEngine;

public class BookmarkTypeSelectDialog : MonoBehaviour {

    [SerializeField]
    private UIButton bookmarkButton;

    [SerializeField]
    private UIButton allianceBookmarkButton;

    [SerializeField]
    private SpriteText description;

    [SerializeField]
    private CommonPanelBackground background;

    /// <summary>
    /// Set by Display; cleared only by the close button, not when a choice is made.
    /// </summary>
    private Action onPersonalBookmarkButton;
    private Action onAllianceBookmarkButton;

    public void Display(Action onPersonalBookmark, Action onAllianceBookmark) {
        // Activates the dialog and its children before the callbacks are stored.
        Utility.SetActiveRecursively(gameObject, true);

        onPersonalBookmarkButton = onPersonalBookmark;
        onAllianceBookmarkButton = onAllianceBookmark;
    }

    public void EnablePersonalBookmarkButton(bool enabled) {
        bookmarkButton.controlIsEnabled = enabled;
    }

    public void EnableAllianceBookmarkButton(bool enabled) {
        allianceBookmarkButton.controlIsEnabled = enabled;
    }

    void Start() {
        description.Text = TermDefinition.Instance.ChooseBookmarkType;
        bookmarkButton.Text = TermDefinition.Instance.BookmarkTypePersonal;
        allianceBookmarkButton.Text = TermDefinition.Instance.BookmarkTypeAlliance;
        background.CloseButton.SetInputDelegate(OnCloseButton);
        bookmarkButton.SetInputDelegate(OnPersonalBookmarkButton);
        allianceBookmarkButton.SetInputDelegate(OnAllianceBookmarkButton);
        background.Modal = true;
    }

    void OnCloseButton(ref POINTER_INFO ptr) {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            // Clears both callbacks so a closed dialog holds no references to the caller's
            // actions.
            Utility.SetActiveRecursively(gameObject, false);
            onPersonalBookmarkButton = null;
            onAllianceBookmarkButton = null;
        }
    }

    void OnPersonalBookmarkButton(ref POINTER_INFO ptr) {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            // Hidden before the callback runs, so the callback can open other UI without this
            // dialog still showing.
            Utility.SetActiveRecursively(gameObject, false);
            if(onPersonalBookmarkButton != null) {
                onPersonalBookmarkButton();
            }
        }
    }

    void OnAllianceBookmarkButton(ref POINTER_INFO ptr) {
        if(ptr.evt == POINTER_INFO.INPUT_EVENT.TAP) {
            Utility.SetActiveRecursively(gameObject, false);
            if(onAllianceBookmarkButton != null) {
                onAllianceBookmarkButton();
            }
        }
    }
}
