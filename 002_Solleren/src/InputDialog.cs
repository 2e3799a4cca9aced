/*
 * Drives a text-input popup. Display fills the labels and button captions, stores the accept and
 * decline callbacks, activates the popup and seeds the input field. On a tap, either button runs
 * its callback if one is set and then deactivates the popup. The accept button is enabled only
 * while the field holds text.
 */
using System;
using UnityEngine;
public class InputDialog : MonoBehaviour
{
	
	private void Start()
	{
		// Hooked once in Start, so the same handlers serve every later Display.
		this.acceptButton.SetInputDelegate(new EZInputDelegate(this.OnAcceptButton));
		this.declineButton.SetInputDelegate(new EZInputDelegate(this.OnDeclineButton));
	}

	
	public void Display(string message, string title, string defaultText, string acceptButtonText, string declineButtonText, Action<string> onAccept, Action onDecline)
	{
		this.text.Text = message;
		this.titleText.Text = title;
		this.acceptButton.Text = acceptButtonText;
		this.declineButton.Text = declineButtonText;
		this.onAccept = onAccept;
		this.onDecline = onDecline;
		Utility.SetActiveRecursively(base.gameObject, true);
		this.inputText.SetValueChangedDelegate(new EZValueChangedDelegate(this.ValidateInputText));
		this.inputText.Text = defaultText;
	}

	
	public void SetMaxLength(int length)
	{
		this.inputText.maxLength = length;
	}

	
	public void Close()
	{
		Utility.SetActiveRecursively(base.gameObject, false);
	}

	
	private void ValidateInputText(IUIObject obj)
	{
		// Empty text disables accept; the flag is written only when it changes.
		bool hasText = this.inputText.Text.Length != 0;
		if (this.acceptButton.controlIsEnabled != hasText)
		{
			this.acceptButton.controlIsEnabled = hasText;
		}
	}

	
	private void OnAcceptButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			// Accept passes the field's current text; both callbacks are optional.
			if (this.onAccept != null)
			{
				this.onAccept(this.inputText.Text);
			}
			this.Close();
		}
	}

	
	private void OnDeclineButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (this.onDecline != null)
			{
				this.onDecline();
			}
			this.Close();
		}
	}

	
	[SerializeField]
	private SpriteText text;
	
	[SerializeField]
	private SpriteText titleText;
	
	[SerializeField]
	private UITextField inputText;
	
	[SerializeField]
	private UIButton acceptButton;
	
	[SerializeField]
	private UIButton declineButton;
	
	private Action<string> onAccept;
	
	private Action onDecline;
}
