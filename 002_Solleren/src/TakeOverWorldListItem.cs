/*
 * Row component for the take-over world list. It exposes its selection button and its world, user
 * and card-count texts, so that TakeOverWorldController can fill each row after instantiating the
 * prefab and attach the button's tap handler. WorldId is a plain settable property.
 */
using UnityEngine;

public class TakeOverWorldListItem : MonoBehaviour
{
	/**
	 * 選択ボタン
	 */
	[SerializeField]
	UIButton selectionButton;

	/**
	 * ワールド名を表示するスプライトテキスト
	 */
	[SerializeField]
	SpriteText worldName;

	/**
	 * ユーザー名を表示するスプライトテキスト
	 */
	[SerializeField]
	SpriteText userName;

	/**
	 * カード枚数を表示するスプライトテキスト
	 */
	[SerializeField]
	SpriteText cardNum;

	/**
	 * ワールドIDを取得設定する
	 */
	public int WorldId { get; set; }

	/**
	 * 選択ボタンを取得する
	 */
	public UIButton SelectionButton { get { return selectionButton; } }

	/**
	 * ワールド名を取得する
	 */
	public SpriteText WorldName { get { return worldName; } }

	/**
	 * ユーザー名を取得する
	 */
	public SpriteText UserName { get { return userName; } }

	/**
	 * カード枚数を取得する
	 */
	public SpriteText CardNum { get { return cardNum; } }
}
