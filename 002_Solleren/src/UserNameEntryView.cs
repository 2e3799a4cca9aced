using System;
using UnityEngine;
using Solleren.IteratorTasks;
using Solleren.TSS.Models;

/// <summary>
/// 冒険者名入力画面: the player enters a user name (and, where the world allows it, an
/// invitation code), sees the chosen starting direction, and starts the registration that the
/// owning controller supplies through RegisterTaskGenerator.
/// </summary>
public class UserNameEntryView : MonoBehaviour
{
	/// <summary>
	/// Longest user name accepted (the same limit as village names).
	/// </summary>
	private const int MAX_USER_NAME_LENGTH = 12;

	#region SerializeField
	[SerializeField]
	private SpriteText message = null;			// 冒険者名を教えてください

	[SerializeField]
	private UITextField userNameField = null;	// 冒険者名

	[SerializeField]
	private GameObject invitationRoot = null;	// 招待コード欄 (招待できるワールドのみ)

	[SerializeField]
	private SpriteText invitationLabel = null;

	[SerializeField]
	private SpriteText invitationNotice = null;

	[SerializeField]
	private UITextField invitationCodeField = null;	// 招待コード

	[SerializeField]
	private SpriteText locationText = null;		// 現在の出身地

	[SerializeField]
	private UIButton changeLocationButton = null;	// 出身地変更

	[SerializeField]
	private UIButton decideButton = null;		// 決定

	[SerializeField]
	private UIButton backButton = null;			// 戻る
	#endregion

	private WorldSelectionViewModel viewModel;
	private bool isRegistering = false;

	#region Properties
	public WorldSelectionViewModel ViewModel
	{
		set { this.viewModel = value; }
	}

	/// <summary>
	/// Builds the registration task each time the player confirms.
	/// </summary>
	public Func<Task> RegisterTaskGenerator { private get; set; }

	public Action MoveBack { private get; set; }

	/// <summary>
	/// Opens the direction selection; without it the change button is hidden.
	/// </summary>
	public Action MoveSelectLocation { private get; set; }

	/// <summary>
	/// Name put into the field when the panel opens.
	/// </summary>
	public string DefaultUserName { private get; set; }

	/// <summary>
	/// The take-over registration: no invitation code and no direction change here.
	/// </summary>
	public bool IsTakeOver { private get; set; }
	#endregion

	void Start()
	{
		this.message.Text = "[#24162A]" + TermDefinition.Instance.PleaseTellYourPlayerName;
		this.invitationLabel.Text = "[#24162A]" + TermDefinition.Instance.InviteCode;
		this.invitationNotice.Text = "[#24162A]" + TermDefinition.Instance.InviteCodeNoticeMessage;
		this.changeLocationButton.Text = TermDefinition.Instance.ChangeLocation;
		this.changeLocationButton.SetInputDelegate(this.OnChangeLocationButton);
		this.decideButton.Text = TermDefinition.Instance.Confirm;
		this.decideButton.SetInputDelegate(this.OnDecideButton);
		this.backButton.Text = TermDefinition.Instance.Back;
		this.backButton.SetInputDelegate(this.OnBackButton);
		this.userNameField.maxLength = MAX_USER_NAME_LENGTH;
	}

	void OnEnable()
	{
		if (this.viewModel == null)
		{
			return;
		}
		// The field keeps what was typed before; it is filled only while empty.
		if (string.IsNullOrEmpty(this.userNameField.Text) && !string.IsNullOrEmpty(this.DefaultUserName))
		{
			this.userNameField.Text = this.DefaultUserName;
		}
		Utility.SetActiveRecursively(this.invitationRoot, this.viewModel.CanInvite && !this.IsTakeOver);
		Utility.SetActiveRecursively(this.changeLocationButton.gameObject, this.MoveSelectLocation != null && !this.IsTakeOver);
		// The direction shown is the one in the view model, which the location panel changes.
		this.locationText.Text = "[#24162A]" + TermDefinition.Instance.NowStartingLocation + this.viewModel.directionName;
	}

	/// <summary>
	/// 登録完了: goes on to the game as after a login, leaving the registration out of the history.
	/// </summary>
	public void FinishRegister()
	{
		this.isRegistering = false;
		var game = GameModel.Current;
		game.SceneChanger.Clear();
		game.SceneChanger.Change(game.User.IsTutorial ? "Quest" : "City", "AnimationScreen");
	}

	#region Button
	private void OnChangeLocationButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (this.MoveSelectLocation != null) this.MoveSelectLocation();
		}
	}

	private void OnBackButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (this.MoveBack != null) this.MoveBack();
		}
	}

	private void OnDecideButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt != POINTER_INFO.INPUT_EVENT.TAP || this.isRegistering)
		{
			return;
		}

		var userName = (this.userNameField.Text ?? string.Empty).Trim();
		if (userName.Length == 0)
		{
			GameModel.Current.ShowOkDialog(TermDefinition.Instance.PleaseInputUserName);
			return;
		}
		if (userName.Length > MAX_USER_NAME_LENGTH)
		{
			GameModel.Current.ShowOkDialog(TermDefinition.Instance.RegistedNameLenghtOver);
			return;
		}

		this.viewModel.userName = userName;
		var invitationCode = (this.viewModel.CanInvite && !this.IsTakeOver) ? (this.invitationCodeField.Text ?? string.Empty).Trim() : string.Empty;
		this.viewModel.InvitationCode = invitationCode.Length == 0 ? null : invitationCode;

		GameModel.Current.ShowConfirmDialog(
			string.Format(TermDefinition.Instance.UserRegisterConfirmationMessage, userName, this.viewModel.directionName),
			this.Register);
	}
	#endregion

	private void Register()
	{
		if (this.RegisterTaskGenerator == null)
		{
			return;
		}
		// Blocks a second registration until FinishRegister or a failed task.
		this.isRegistering = true;
		GameModel.Current.StartTask(this.RegisterTaskGenerator().OnComplete(t => this.isRegistering = false));
	}
}
