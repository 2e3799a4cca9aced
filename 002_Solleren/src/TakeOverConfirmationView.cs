/*
 * Fills the take-over confirmation screen once, in Start. It sets the two button labels, a header,
 * the destination world name, and the CP amount. It then builds the item list and sets the card
 * texts. It exposes the decision and back buttons so other code can attach handlers; this class
 * only sets their labels. The world lookup uses TakeOver.SelectWorldId, which the world-selection
 * dialog sets before this scene loads.
 */
using UnityEngine;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

public class TakeOverConfirmationView : MonoBehaviour
{
	/**
	 * ヘッダーメッセージを表示するスプライトテキストのオブジェクト
	 */
	[SerializeField]
	SpriteText headerMessage;

	/**
	 * 引き継ぎ先のワールド名を表示するスプライトテキストのオブジェクト
	 */
	[SerializeField]
	SpriteText worldName;

	/**
	 * CP量を表示するスプライトテキストのオブジェクト
	 */
	[SerializeField]
	SpriteText cpAmount;

	/**
	 * 引き継ぎカードがメインワールドのカードであることを表示するスプライトテキストのオブジェクト
	 */
	[SerializeField]
	SpriteText cardsOfMainWorld;

	/**
	 * 引き継ぎカードが無い場合に表示するメッセージのスプライトテキストオブジェクト
	 */
	[SerializeField]
	SpriteText noCardsMessage;

	/**
	 * 決定ボタン
	 */
	[SerializeField]
	UIButton decisionButton;

	/**
	 * 戻るボタン
	 */
	[SerializeField]
	UIButton backButton;

	/**
	 * 引き継ぎアイテム一覧
	 */
	[SerializeField]
	TakeOverConfirmationItemList itemList;

	/**
	 * 決定ボタンの取得
	 */
	public UIButton DecisionButton
	{
		get { return decisionButton; }
	}

	/**
	 *  戻るボタンの取得
	 */
	public UIButton BackButton
	{
		get { return backButton; }
	}

	void Start ()
	{
		DecisionButton.Text = TermDefinition.Instance.Confirm;
		BackButton.Text = TermDefinition.Instance.Back;

		GameModel game = GameModel.Current;

		// 取得した引き継ぎ先ワールドの情報を保存
		TakingOverWorldInfo takingOverWorldInfo = game.TakeOver.GetTakingOverWorldInfo (game.TakeOver.SelectWorldId);

		// 表示テキストを作成
		headerMessage.Text = "[#24162A]" + TermDefinition.Instance.TakeOverConfirmationHeaderMessage;
		// The destination name comes from game.World. The name of the world looked up by
		// SelectWorldId is used only in the card text below.
		worldName.Text = TermDefinition.Instance.TakeOverAfterWorld + TermDefinition.Instance.Colon + game.World.WorldName;
		cpAmount.Text = TermDefinition.Instance.CP + TermDefinition.Instance.Colon + game.TakeOver.Cp;

		// アイテム一覧を初期化
		itemList.Initialize();

		// 引き継ぎカードテキストの書き換え
		if( takingOverWorldInfo != null )
		{
			// When the lookup returns null, cardsOfMainWorld keeps whatever text it already had.
			// Otherwise the world name fills the term's {0} slot.
			cardsOfMainWorld.Text = string.Format( TermDefinition.Instance.TakeOverAllCardsOfMainWorld, takingOverWorldInfo.WorldName );
		}

		// SubWorldCards must be non-null. When it holds any cards, the message is emptied; when
		// its Count is 0, the no-cards notice is shown.
		noCardsMessage.Text = game.TakeOver.SubWorldCards.Count > 0 ? string.Empty : TermDefinition.Instance.NoTakeOverCardsMessage;
	}
}
