using UnityEngine;
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

/// <summary>
/// アクティベーション: the shop's Activate button leads here. Shows the activation texts and the
/// platform menu, whose pages activate the account, and keeps the pages' answer (hook
/// ReceivedActivation, "true" or "false") as the account's activation state.
/// </summary>
public class ActivationController : EventDrivenBehavior
{
	/// <summary>
	/// The platform menu (PlatformMenuController) that opens the activation pages.
	/// </summary>
	[SerializeField]
	private UIPanel platformSelectPanel;

	/// <summary>
	/// Tells the activation state, then the pages' answer.
	/// </summary>
	[SerializeField]
	private SpriteText messageText;

	/// <summary>
	/// Brings the platform menu in again.
	/// </summary>
	[SerializeField]
	private UIButton activateButton;

	[SerializeField]
	private UIButton backButton;

	private void Start()
	{
		GameModel.Current.HookController.MessageReceived += OnMessageReceived;
		AddDisposable(GameModel.Current.HookController, h => h.MessageReceived -= OnMessageReceived);

		var menu = platformSelectPanel.GetComponent<PlatformMenuController>();
		menu.SetHeaderMessage(TermDefinition.Instance.ActivationMessage);
		menu.SetSubMessage(TermDefinition.Instance.ActivationSubMessage);
		menu.SetBackButtonMessage(TermDefinition.Instance.Back);

		messageText.Text = GameModel.Current.LoginInfo.IsActivated ? TermDefinition.Instance.AlreadyActivated : string.Empty;
		activateButton.Text = TermDefinition.Instance.DoActivation;
		activateButton.SetInputDelegate(OnActivateButton);
		backButton.Text = TermDefinition.Instance.Back;
		backButton.SetInputDelegate(OnBackButton);

		platformSelectPanel.BringIn();
	}

	/// <summary>
	/// The activation page's answer: "true" keeps the account activated (for this session, and in
	/// PlayerPrefs for the next login, as the login keeps it), anything else tells of the failure.
	/// </summary>
	private void OnMessageReceived(string _HookMethodName, string _value)
	{
		if (_HookMethodName != "ReceivedActivation")
		{
			return;
		}
		if (_value == "true")
		{
			GameModel.Current.LoginInfo.IsActivated = true;
			PlayerPrefs.SetInt("IsActivated", 1);
			PlayerPrefs.Save();
			messageText.Text = TermDefinition.Instance.ActivationSuccess;
		}
		else
		{
			messageText.Text = TermDefinition.Instance.ActivationFailed;
		}
	}

	private void OnActivateButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			platformSelectPanel.BringIn();
		}
	}

	private void OnBackButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			GameModel.Current.SceneChanger.Back();
		}
	}
}
