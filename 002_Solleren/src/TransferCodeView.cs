/*
 * Collects a transfer code split over four text fields, enables the decide button only when their
 * joined text is exactly 16 characters, then checks the code through the game API and asks the
 * user to confirm the transfer. Start wires the button and field delegates, and every field edit
 * re-runs the length check. A tap on decide either reuses a result already stored in the view
 * model or runs an async API check that fills the view model before the confirmation dialog opens.
 * The ViewModel setter must be called before decide is tapped, because the check reads and writes
 * that object directly.
 */
using System;

using UnityEngine;

/// <summary>
/// 引き継ぎコードを入力してデータ移行を確認するためのクラス
/// </summary>
public class TransferCodeView : MonoBehaviour
{
    /// <summary>
    /// Applies to the combined length of all four fields, not to each field; four fields of 4
    /// characters give 16 and enable the button, while 4+4+4+3 gives 15 and leaves it disabled.
    /// </summary>
    private const int MAX_CODE_LENGTH = 16;
    
    /// <summary>
    /// 上部テキスト
    /// </summary>
    [SerializeField]
    private SpriteText inputTransferCodeMessage;

    /// <summary>
    /// 注意文
    /// </summary>
    [SerializeField]
    private SpriteText noticeMessage;

    /// <summary>
    /// 1桁目
    /// </summary>
    [SerializeField]
    private UITextField transferCode1;

    /// <summary>
    /// 2番目
    /// </summary>
    [SerializeField]
    private UITextField transferCode2;

    /// <summary>
    /// 3桁目
    /// </summary>
    [SerializeField]
    private UITextField transferCode3;

    /// <summary>
    /// 4桁目
    /// </summary>
    [SerializeField]
    private UITextField transferCode4;

    /// <summary>
    /// データ移行を行うボタン
    /// </summary>
    [SerializeField]
    private UIButton decideButton;

    /// <summary>
    /// 1つ戻るボタン
    /// </summary>
    [SerializeField]
    private UIButton backButton;

    /// <summary>
    /// データ
    /// </summary>
    private WorldSelectionViewModel viewModel;

    /// <summary>
    /// 進むボタンが押されたとき
    /// </summary>
    public Action MoveForward;

    /// <summary>
    /// 戻るボタンが押されたとき
    /// </summary>
    public Action MoveBack;

    /// <summary>
    /// データの設定
    /// </summary>
    public WorldSelectionViewModel ViewModel
    {
        set { this.viewModel = value; }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    void Start()
    {
        // The bracketed prefix is prepended as markup ahead of the localized text.
        this.inputTransferCodeMessage.Text = "[#24162A]" + TermDefinition.Instance.PleaseInputTransferCode;
        this.noticeMessage.Text = "[#24162A]" + TermDefinition.Instance.TransferNoticeMessage;
        this.decideButton.Text = TermDefinition.Instance.Confirm;
        this.decideButton.SetInputDelegate(this.OnDecideButton);
        this.backButton.Text = TermDefinition.Instance.Back;
        this.backButton.SetInputDelegate(this.OnBackButton);
        // All four fields share one handler, so an edit in any of them re-evaluates the whole
        // code.
        this.transferCode1.AddValueChangedDelegate(this.OnCodeChanged);
        this.transferCode2.AddValueChangedDelegate(this.OnCodeChanged);
        this.transferCode3.AddValueChangedDelegate(this.OnCodeChanged);
        this.transferCode4.AddValueChangedDelegate(this.OnCodeChanged);
        // Runs once at start so the button matches the fields' initial contents, which disables it
        // while they are empty.
        CheckCodeLength();
    }

    /// <summary>
    /// 決定ボタン押された
    /// </summary>
    /// <param name="ptr">イベント</param>
    private void OnDecideButton(ref POINTER_INFO ptr)
    {
        // Only taps count; other pointer events on the button are ignored.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            CheckTransferCode();
        }
    }

    /// <summary>
    /// 戻るボタンが押された
    /// </summary>
    /// <param name="ptr">イベント</param>
    void OnBackButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            if (this.MoveBack != null) this.MoveBack();
        }
    }

    /// <summary>
    /// コードを取得
    /// </summary>
    /// <returns>引き継ぎコード</returns>
    private string GetTransferCode()
    {
        // Joins the fields in order 1 to 4 with no separator.
        return transferCode1.Text + transferCode2.Text + transferCode3.Text + transferCode4.Text;
    }

    /// <summary>
    /// コードが入力された場合
    /// </summary>
    /// <param name="obj">入力した欄</param>
    private void OnCodeChanged(IUIObject obj)
    {
        CheckCodeLength();
    }

    /// <summary>
    /// コードの長さをチェックして決定ボタンを有効にする
    /// </summary>
    private void CheckCodeLength()
    {
        this.decideButton.controlIsEnabled = GetTransferCode().Length == MAX_CODE_LENGTH;
    }

    /// <summary>
    /// コードが有効化チェック
    /// </summary>
    private void CheckTransferCode() {
        string code = GetTransferCode();
        string firstOwnerId = Solleren.TSS.Models.GameModel.Current.LoginInfo.FirstOwnerID;
	    // すでにチェック済み
	    if(this.viewModel.transferCode == code && this.viewModel.transferUserName != null) {
		    // A stored user name for the same code means the API already accepted it, so the
		    // dialog opens without another request.
		    ShowConfirmDialog();
		    return;
		}
		var task = Solleren.TSS.Models.Tasks.ApiExtensions.CheckElnotixTransferCodeAsync(Solleren.TSS.Models.GameModel.Current.Api, firstOwnerId, code);
		task.OnComplete((t) =>
		{
			// Runs on success and on error, so the indicator started below is always ended.
			Solleren.TSS.Models.GameModel.Current.IndicatorController.EndIndicator();
			// On error the view model is left unchanged and no dialog is shown.
			if (t.Error == null)
			{
                this.viewModel.firstOwnerId = firstOwnerId;
                this.viewModel.transferUserName = t.Result.ElnotixUserName;
                this.viewModel.transferCode = code;
				ShowConfirmDialog();
			}
		});
        // The indicator starts before the task, which the completion handler above relies on to
        // close it.
        Solleren.TSS.Models.GameModel.Current.IndicatorController.BeginIndicator();
        Solleren.TSS.Models.GameModel.Current.StartTask(task);
    }

    /// <summary>
    /// 確認ダイアログを表示
    /// </summary>
    private void ShowConfirmDialog()
    {
        // The message format receives the transfer user name as argument 0 and the inquiry address
        // as argument 1.
        Solleren.TSS.Models.GameModel.Current.ShowDialog(
            String.Format(TermDefinition.Instance.ConfirmTransferMessage, this.viewModel.transferUserName, TermDefinition.Instance.InquiryMailAddress),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Accept, f =>
            {
                // Accept raises MoveForward before closing the dialog, while Decline only closes
                // it.
                if (this.MoveForward != null) this.MoveForward();
                Solleren.TSS.Models.GameModel.Current.CloseDialog();
            }, null),
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Decline, f =>
            {
                Solleren.TSS.Models.GameModel.Current.CloseDialog();
            }, null),
            CommonDialogWindow.DialogSize.Wide);
    }
}
