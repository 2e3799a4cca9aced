/*
 * A single row of the take-over item list; it only writes a given label into its sprite text.
 */
using UnityEngine;

public class TakeOverConfirmationListItem : MonoBehaviour
{
	/**
	 * アイテム名を表示するスプライトテキスト
	 */
	[SerializeField]
	SpriteText item;

	/**
	 * アイテム名をセットする
	 * @param	itemName : アイテム名
	 */
	public void SetItemName(string itemName)
	{
		item.Text = itemName;
	}
}
