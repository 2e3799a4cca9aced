/*
 * Shows one selected card skill with actions to reserve it into skill stock or delete it for SP,
 * plus a help button. SetDetail must run first: it stores the card model, pair and skill, places a
 * hidden copy of the skill row, configures the buttons, then asks the skill-stock model for the
 * stock count and expected skill, revealing the row and invoking the caller's callback when that
 * reply arrives. The button handlers confirm through common dialogs, run the operation behind the
 * busy indicator, and end in ShowSkillOperateResultMessage, which reloads the card, refreshes the
 * shared CardSkillView and dismisses this panel.
 */
using System;
using UnityEngine;

using Solleren.Extensions;
using Solleren.TSS;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

/// <summary>
/// カードスキルの操作制御を行うクラス
/// </summary>
public class CardSkillOperateView : MonoBehaviour
{
    #region 定数
    /// <summary> 操作不可時の削除ボタンX座標 </summary>
    private const float SkillDeleteButtonPosX = 0.0f;
    #endregion

    /// <summary> スキル表示プレハブ </summary>
    [SerializeField]
    GameObject skillDetailItemPrefab;

    /// <summary> 背景 </summary>
    [SerializeField]
    CommonPanelBackground background;

    /// <summary> スキル登録ボタン </summary>
    [SerializeField]
    UIButton stockButton;

    /// <summary> 削除ボタン </summary>
    [SerializeField]
    UIButton deleteButton;

    /// <summary> ヘルプボタン </summary>
    [SerializeField]
    UIButton helpButton;

    /// <summary> 説明文テキスト </summary>
    [SerializeField]
    SpriteText descriptionText;

    /// <summary> 残登録数テキスト </summary>
    [SerializeField]
    SpriteText stokNumText;

    /// <summary> カードスキルを管理するコンポーネント</summary>
    CardSkillView cardSkillView;

    /// <summary>選択したカードの武将データ </summary>
    CardMasterPair selectCardPair;

    /// <summary>スキルデータ </summary>
    Skill selectedSkill;

    /// <summary>スキルデータのマスター情報</summary>
    SkillMaster selectedSkillMaster;

    /// <summary> スキルストックボタンを押下したときに返却されるスキル情報(レベル込み) </summary>
    Skill expectedSkill;

    // 表示するコンポーネント
	GameObject skillPanel;

    /// <summary> スキル表示の相対座標 </summary>
    public Vector3 skillDetailPosition
    {
        // A new vector is built on every read, so callers can modify the result freely.
        get
        {
            return new Vector3(0.0f, 8.0f, -0.2f);
        }
    }

    /// <summary>
    /// Set by SetDetail; used when reserving a stock and to reload the card after an operation
    /// finishes.
    /// </summary>
    private CardModelBase cardModel;

    /// <summary>
    /// Drops the references the component holds when its GameObject is destroyed.
    /// </summary>
    void OnDestroy()
    {
        this.skillDetailItemPrefab = null;
        this.background = null;
        this.stockButton = null;
        this.deleteButton = null;
        this.helpButton = null;
        this.descriptionText = null;
        this.stokNumText = null;
        this.cardSkillView = null;
        this.selectCardPair = null;
        this.selectedSkill = null;
        this.selectedSkillMaster = null;
        this.expectedSkill = null;
        this.skillPanel = null;
    }

    /// <summary>
    /// スキルの登録可能情報を探索する
    /// </summary>
    /// <param name="cardModel">カードのモデル</param>
    /// <param name="index">選択中のスキルインデックス</param>
    /// <param name="selectedSkill">選択中のスキル</param>
    /// <param name="pair">カード</param>
    /// <param name="callback">スキルの探索が終了したら発火させるコールバック</param>
    public void SetDetail(CardModelBase cardModel, int index, Skill selectedSkill, CardMasterPair pair, System.Action callback)
	{
        // カードのモデルを格納しておく
        this.cardModel = cardModel;

		// カード詳細情報表示で使っているコンポーネント
		this.cardSkillView = GameObject.Find("CardDetailPanel").transform.FindChild ("CardSkillView").GetComponent<CardSkillView>();

		// UIを表示する
		if (this.skillPanel == null)
		{
			// The row is instantiated only on the first call; later calls reuse it and only
			// re-parent, reposition and refill it.
			this.skillPanel = UnityEngine.Object.Instantiate ( this.skillDetailItemPrefab ) as GameObject;
		}

		// The row stays hidden until the CheckSkillStock reply below turns it back on.
		Utility.SetActiveRecursively(this.skillPanel, false);
		this.skillPanel.transform.parent = this.transform;
		this.skillPanel.transform.localPosition = this.skillDetailPosition;

        // カードとスキルデータを代入する
		this.selectCardPair    = pair;
		this.selectedSkill     = selectedSkill;
        // The master's SkillName is what every confirmation and result dialog shows.
        this.selectedSkillMaster = GameModel.Current.Master.GetSkillMaster(selectedSkill.SkillId);
        // Fills the row for the given slot; CardSkillDetailView passes null as the last argument
        // where this passes true.
        this.cardSkillView.SetData(this.skillPanel, index, pair, true);

        // 背景を表示
        this.background.Title = TermDefinition.Instance.SkillOperateTitle;
        // The title and handlers are reassigned on every SetDetail call, so the panel can be
        // reused for another skill.
        this.background.CloseButton.SetInputDelegate(this.OnCloseButton);

		// 削除ボタンのテキストを設定する
		this.deleteButton.Text = TermDefinition.Instance.Delete;
		this.deleteButton.SetInputDelegate(this.OnSkillDeleteButton);

        // ヘルプボタンのイベントを登録
        this.helpButton.SetInputDelegate(this.OnHelpButton);

	    // スキルストックボタンの判定を行う
		ChargeItemMaster chargeItemMaster = GameModel.Current.Master.GetChargeMaster(ChargeItemMaster.ItemId.CODE_CHARGE_ITEM_SKILL_STOCK);
		// With the skill-stock charge item present in the master, the stock button is usable only
		// while it is sold; without it the button is hidden and the delete button moved to the
		// centre.
		if(chargeItemMaster != null)
		{
            this.stockButton.controlIsEnabled = chargeItemMaster.IsSold;
            this.stockButton.Text = TermDefinition.Instance.SkillStock;
            this.stockButton.SetInputDelegate(this.OnSkillStockButton);
        }
		else
		{
			// スキルストックボタンを非表示にして
			this.stockButton.Hide(true);

			// 削除ボタンを中央寄せする
			Vector3 pos = this.deleteButton.transform.localPosition;
			// X = 0 centres the delete button once the stock button beside it is hidden.
			pos.x = SkillDeleteButtonPosX;
			this.deleteButton.transform.localPosition = pos;
		}

        // スキルストック数のテキストと見出しを代入する
        int cardID    = this.selectCardPair.Card.CardId;
        int skillID   = this.selectedSkill.SkillId;
        // The stock limit comes from the master data and is compared with the reply's count below.
        int stockMax  = GameModel.Current.Master.SmallMasters.Data.SkillStockLimit;

        // スキルストックの状態をリフレッシュする
        GameModel.Current.IndicatorController.BeginIndicator();
        // The indicator begun just above is ended only inside this reply, so the screen stays busy
        // until the check returns.
        GameModel.Current.SkillStock.CheckSkillStock(cardID, skillID, (t) =>
        {
            // expectedSkill supplies the level shown in the stock confirmation dialog, so it holds
            // nothing useful until the first reply arrives.
            this.expectedSkill = t.Skill;

            // スキルストックの処理が完了したのでインジケータを止める
            GameModel.Current.IndicatorController.EndIndicator();

            // 取得できたスキルストック数が上限よりも少なければ説明文と残数を表示する
            if (t.StockQuantity < stockMax)
            {
                this.descriptionText.Text = "[#24162A]" + t.WarningMessage;
                this.stokNumText.Text = string.Format(TermDefinition.Instance.StockNum, t.StockQuantity, stockMax);
            }
            // 上限に達していたらスキルストックボタンを押せないようにする
            else
            {
                this.descriptionText.Text = "[#FF3C3C]" + TermDefinition.Instance.LimitStockMessage;
                this.stokNumText.Text = "[#FF3C3C]" + string.Format(TermDefinition.Instance.StockNum, t.StockQuantity, stockMax);
                this.stockButton.controlIsEnabled = false;
            }

            // 全体表示を戻す
            Utility.SetActiveRecursively(this.skillPanel, true);

            // コールバックが登録されていたら発火させる
            callback();
        });
	}

	/// <summary>スキル操作画面を非表示にする </summary>
	private void HideSkillOperatePanel()
	{
		// Dismisses this panel, then tells the shared CardSkillView to leave its operate state.
		UIPanel panel = this.GetComponent<UIPanel>();
		panel.Dismiss ();

		// ゲージ表示切り替え
		this.cardSkillView.SetHideOperate(false);
	}

    /// <summary>
    /// スキルストックボタンを押下した際の処理
    /// </summary>
    /// <param name="ptr"></param>
    private void OnSkillStockButton(ref POINTER_INFO ptr)
    {
	    // Only taps act; other pointer events do nothing.
	    if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
	    {
            string message = string.Empty;

            // スキルストック数が上限に達していない
            if (GameModel.Current.SkillStock.SkillStockCount < GameModel.Current.Master.SmallMasters.Data.SkillStockLimit)
            {
                // Message lines: skill name with the expected level, the confirm text, then the
                // red stock notice.
                message = string.Format("{0} Lv{1}\n{2}\n[#FF3C3C]{3}",
                                                     this.selectedSkillMaster.SkillName,
                                                     this.expectedSkill.SkillLevel,
                                                     TermDefinition.Instance.ReserveConfirmText,
                                                     TermDefinition.Instance.SkillStockNotice);


                // OK ボタンを押したときのイベント
                CommonDialogWindow.ButtonStruct acceptButtonStruct = new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Accept,
                    (f) =>
                    {
                        int cardID = this.selectCardPair.Card.CardId;
                        int skillID = this.selectedSkill.SkillId;

                        // スキルストック操作のため、インジケータを回す
                        GameModel.Current.IndicatorController.BeginIndicator();
                        // The operation runs on the server; the dialog stays open until OnComplete
                        // fires.
                        GameModel.Current.SkillStock.ReserveSkillStock(this.cardModel, cardID, skillID)
                                                    .OnComplete(t =>
                                                    {
                                                        // スキルストックの処理が完了したのでインジケータを止める
                                                        GameModel.Current.IndicatorController.EndIndicator();

                                                        // The dialog closes whether or not the reserve
                                                        // succeeded.
                                                        GameModel.Current.CloseDialog();

                                                        // スキルストックの登録に失敗したらここで処理を終了する
                                                        if (t.Error != null)
                                                        {
                                                            // On error, no result message appears and this panel
                                                            // stays open.
                                                            return;
                                                        }

                                                        // 完了したらメッセージ表示
                                                        this.ShowReserveSkillConfirmation();
                                                    });
                    },
                    null);

                // NG ボタンを押したときのイベント
                CommonDialogWindow.ButtonStruct declineButtonStruct = new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Decline,
                    (f) =>
                    {
                        GameModel.Current.CloseDialog();
                    },
                    null);

                // Shows the two-button confirmation; nothing is reserved until Accept is pressed.
                GameModel.Current.ShowDialog(message, acceptButtonStruct, declineButtonStruct);
            }
      }
    }

    /// <summary>
    /// スキルストック登録時の結果表示
    /// </summary>
    public void ShowReserveSkillConfirmation()
    {
        // The result text is a format string whose placeholder receives the skill name.
        this.ShowSkillOperateResultMessage(TermDefinition.Instance.ReserveStockResopondMessage, this.selectedSkillMaster.SkillName);
    }

    /// <summary>
	/// スキル削除ボタンのイベント
	/// </summary>
	/// <param name="ptr">イベント座標</param>
	private void OnSkillDeleteButton(ref POINTER_INFO ptr)
	{
		// Only taps act; other pointer events do nothing.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			int currentSp = GameModel.Current.User.UserPoint.Sp;
			int spCost = GameModel.Current.User.DeleteSkillCost;
			string message = "";
			
			// Equal SP is enough: with 30 SP and a cost of 30 the confirm dialog appears, with 29
			// the shortage dialog does.
			if (currentSp >= spCost)
			{
				// Message shows the SP cost, the skill name, the delete confirmation and the
				// current SP.
				message = spCost + TermDefinition.Instance.SP + TermDefinition.Instance.Consume + 
                    "\n" + this.selectedSkillMaster.SkillName + "\n" + TermDefinition.Instance.DeleteConfirmText +
                    "\n\n" + TermDefinition.Instance.CurrentSP + ":" + currentSp;

                CommonDialogWindow.ButtonStruct accepButtonStruct = new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Accept,
                    (f) =>
                    {
                        GameModel.Current.IndicatorController.BeginIndicator();
                        // ShowSkillDeleteConfirmation is the completion callback and stops the
                        // indicator started here; the dialog closes at once without waiting for
                        // it.
                        this.selectCardPair.Card.DeleteSkill(this.selectedSkill.SkillId, false, this.ShowSkillDeleteConfirmation);
                        GameModel.Current.CloseDialog();
						
                    },
                    null);

                CommonDialogWindow.ButtonStruct declineButtonStruct = new CommonDialogWindow.ButtonStruct(
                    TermDefinition.Instance.Decline,
                    (f) =>
                    {
                        GameModel.Current.CloseDialog();
                    },
                    null);

                GameModel.Current.ShowDialog(message, accepButtonStruct, declineButtonStruct);
            }
            else
			{
				// Shortage message gets the cost through the format string and appends the current
				// SP; only an OK button is offered.
				message = string.Format(TermDefinition.Instance.NotEnoughSPForDeleteSkill, spCost) + "\n" + TermDefinition.Instance.CurrentSP + ":" + currentSp;
            
                GameModel.Current.ShowDialog(message, 
                    new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Ok,
                        (f) =>
                        {
                            GameModel.Current.CloseDialog();
                        },
                        null),
                    null);
            }
        }
    }

    /// <summary>
    /// スキル削除が成功したらメッセージを表示する
    /// </summary>
    public void ShowSkillDeleteConfirmation()
    {
        // Ends the indicator begun by the delete Accept handler.
        GameModel.Current.IndicatorController.EndIndicator();
        this.ShowSkillOperateResultMessage(TermDefinition.Instance.DeleteResopondMessage, this.selectedSkillMaster.SkillName);
    }

    /// <summary>
    /// 閉じるボタンを押した時のイベント
    /// </summary>
    /// <param name="ptr">POINTER_INFO</param>
    private void OnCloseButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // 表示を消す
            this.HideSkillOperatePanel();
        }
    }

    /// <summary>
    /// ヘルプボタンを押した時のイベント
    /// </summary>
    /// <param name="ptr">POINTER_INFO</param>
    private void OnHelpButton(ref POINTER_INFO ptr)
    {
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
        {
            // The help address is built from the HTML base URL, the user's TSS id and fixed page
            // parameters, and stored on the model before the Help scene is loaded.
            GameModel.Current.TargetHelpURL = GameModel.Current.HtmlBaseURL + "/help/detail.php?TSSID=" + GameModel.Current.User.TssID + "&cid=6&page_name=union6";
            GameModel.Current.SceneChanger.Change("Help");
        }
    }

    /// <summary>
    /// スキルストック操作結果を表示する
    /// </summary>
    /// <param name="message">メッセージ</param>
    /// <param name="skillName">スキル名</param>
    private void ShowSkillOperateResultMessage(string message, string skillName)
    {
        // 操作結果のダイアログを表示する
        GameModel.Current.ShowDialog(string.Format(message, skillName), 
            new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close,
            (f) =>
            {
                // The card is reloaded from the card model by id so the outline and skill detail
                // reflect the card after the operation.
                this.selectCardPair = this.cardModel.Cards.GetCardAndMaster(this.selectCardPair.Card.CardId);
                this.cardSkillView.SetOutline(this.selectCardPair, false);
                this.cardSkillView.UpdateSkillDetail();

                // The dialog is closed before the panel is hidden, so both go away on the same
                // press.
                GameModel.Current.CloseDialog();

                // スキルストック操作画面を非表示にする
                this.HideSkillOperatePanel();
                
            },
            null), 
            null);
    }
}
