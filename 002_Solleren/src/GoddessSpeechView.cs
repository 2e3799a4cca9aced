/*
 * Shows the goddess's lines in the shared conversation view, using a tall non-modal window. When
 * the player taps through the message, it runs the callback the caller passed to Call. Completed
 * runs that callback and then unsubscribes.
 */
using UnityEngine;
using System;

public class GoddessSpeechView : MonoBehaviour
{
    [SerializeField]
    private ConversationView conversationView = null;

    private Action _completeFunction;

	void OnEnable()
	{
		// Removing the handler before adding it keeps a single subscription however often the
		// panel is enabled.
		conversationView.Completed -= Completed;
        conversationView.Completed += Completed;

        this.conversationView.WindowSize = new Vector2(452, 96);
        Utility.SetActiveRecursively(conversationView.gameObject, true);
        conversationView.Modal = false;
	}

    private void Completed() {
        if (_completeFunction != null) {
            _completeFunction();
            conversationView.Completed -= Completed;
        }
    }

	public void Call(string msg, Action completeFunc)
	{
        _completeFunction = completeFunc;
        conversationView.Completed -= Completed;
        conversationView.Completed += Completed;
		conversationView.SetMessage(msg);
	}
}
