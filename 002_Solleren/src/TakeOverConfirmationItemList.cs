/*
 * Fills a scroll list with one row per entry in GameModel.Current.TakeOver.TakingOverItems, when
 * that collection is not null. Each row is created from listItemPrefab and labelled through
 * TakeOverConfirmationListItem. Every call to Initialize appends rows; nothing clears rows left by
 * earlier calls.
 */
using UnityEngine;
using Solleren.TSS.Models;

public class TakeOverConfirmationItemList : MonoBehaviour
{
	/**
	 * スクロールリスト
	 */
	[SerializeField]
	UIScrollList scrollList;

	/**
	 * スクロールリストのアイテムテンプレート
	 */
	[SerializeField]
	GameObject listItemPrefab;

	/**
	 * 初期化処理
	 */
	public void Initialize()
	{
		GameModel game = GameModel.Current;
		// 引き継ぎアイテム情報が無ければ何もしない
		if( game.TakeOver.TakingOverItems == null )
			return;

		// スクロールの表示物を生成し、リストに登録する
		foreach (Solleren.TSS.RPC.TakingOverWorldItem value in game.TakeOver.TakingOverItems)
		{
			// リストアイテムを生成
			GameObject item = Utility.Instantiate(gameObject, listItemPrefab);

			// 表示テキストを作成
			string text = string.Format ("{0:s} {1:s} {2:d}", value.ItemName, TermDefinition.Instance.Times, value.ItemCount);
			// The prefab must carry TakeOverConfirmationListItem, or listItem is null and the next
			// line throws. A label reads as the item name, the Times term, then the count, e.g.
			// "Potion <Times> 3".
			TakeOverConfirmationListItem listItem = item.GetComponent<TakeOverConfirmationListItem> ();
			listItem.SetItemName (text);

			// アイテムを追加
			scrollList.AddItem(item);
		}
	}
}
