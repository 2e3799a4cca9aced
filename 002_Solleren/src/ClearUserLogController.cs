/*
 * Shows a caution screen where the player can clear the saved login token and the web view cache,
 * or go back to the Title scene. Start wires the tap handlers, fades the scene in and fills in the
 * localized texts. A tap on the clear button blanks the token, clears the cache, swaps in the
 * finished message and hides the clear button.
 */
using UnityEngine;
using Solleren.TSS.Models;

public class ClearUserLogController : MonoBehaviour {

	[SerializeField]
	private SpriteText message; 

	[SerializeField]
	private UIButton backButton;

	[SerializeField]
	private UIButton clearLogButton;

	// Use this for initialization
	void Start ()
    {
		clearLogButton.SetInputDelegate(ClearLogButtonDelegate);
		backButton.SetInputDelegate(BackButtonDelegate);

		GameModel.Current.SceneChanger.FadeIn();

		// The same bracketed prefix goes before both the caution text and the finished text, so
		// both messages keep the same markup.
		message.Text = "[#FF3C3C]" + TermDefinition.Instance.ClearUserLogCaution;

		backButton.Text = TermDefinition.Instance.Back;
		clearLogButton.Text = TermDefinition.Instance.TakeActionClearUserLog;

	}

	void OnDestroy ()
    {
		message = null;
		backButton = null;
		clearLogButton = null;
	}

    void ClearLogButtonDelegate (ref POINTER_INFO ptr)
    {
        // Only a tap acts. Any other pointer event on the button is ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            GameModel.Current.LoginInfo.LoginToken = string.Empty;
            GameModel.Current.WebViewController.ClearWebCache();

		    message.Text = "[#FF3C3C]" + TermDefinition.Instance.ClearUserLogFinished;
		    // Hiding the button leaves only the back button as the way off this screen.
		    clearLogButton.Hide(true);
        }
	}

    void BackButtonDelegate (ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
		    GameModel.Current.SceneChanger.Change ("Title");
        }
	}
}
