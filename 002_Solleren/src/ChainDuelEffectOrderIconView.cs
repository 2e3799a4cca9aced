/*
 * Crops one order badge out of a shared texture sheet and applies it to the sibling SimpleSprite.
 * Start applies the inspector values, and SetImage can later replace them by choosing a table by
 * deck count and an entry by order and side.
 */
using UnityEngine;

/// <summary>
/// 連戦順アイコン
/// </summary>
public class ChainDuelEffectOrderIconView : MonoBehaviour
{
	#region SerializeField

	[SerializeField] OrderType		orderType;		// 順番の種類
	[SerializeField] DirectionType	directionType;	// 方向
	[SerializeField] bool				isFor2Decks;	// 2部隊用

	#endregion

	public enum OrderType
	{
		First,
		Second,
		Last,
	}

	public enum DirectionType
	{
		Right,
		Left,
		// The player's side faces right, the opponent's left (DuelUserView).
		OWN = Right,
		OPPONENT = Left,
	}

	static readonly Rect[] imageRects = new Rect[] {
		new Rect(692,   0, 166, 60),
		new Rect(692,  60, 166, 60),
		new Rect(692, 120, 166, 60),
		new Rect(858,   0, 166, 60),
		new Rect(858,  60, 166, 60),
		new Rect(858, 120, 166, 60),
	};

	static readonly Rect[] imageRectsFor2Decks = new Rect[] {
		new Rect(692, 180, 166, 60),
		new Rect(692, 120, 166, 60),
		new Rect(858, 180, 166, 60),
		new Rect(858, 120, 166, 60),
	};

	/// <summary>
	/// イメージの切り取りを行う
	/// </summary>
	private void Start()
	{
		SetImage(orderType, directionType, isFor2Decks);
	}

	/// <summary>
	/// イメージの切り取り
	/// </summary>
	/// <param name="orderType">順番の種類</param>
	/// <param name="directionType">方向の種類</param>
	/// <param name="isFor2Decks">2部隊用</param>
	public void SetImage(OrderType orderType, DirectionType directionType, bool isFor2Decks)
	{
		this.orderType = orderType;
		this.directionType = directionType;
		this.isFor2Decks = isFor2Decks;

		// Each side owns a run of 3 entries, or 2 in the two-deck table, with Right first. For
		// example, Last (2) on the Left (1) with three decks gives 2 + 1*3 = 5, the last rect of
		// imageRects; First on the Left with two decks gives 0 + 1*2 = 2.
		var rectNo = (int)orderType + (int)directionType * (isFor2Decks ? 2 : 3);
		var rects = isFor2Decks ? imageRectsFor2Decks : imageRects;
		var uvs = Utility.ToImageUVs(rects[rectNo], renderer.material.mainTexture);

		var	sprite = GetComponent<SimpleSprite>();
		sprite.SetUVs(uvs);
	}
}
