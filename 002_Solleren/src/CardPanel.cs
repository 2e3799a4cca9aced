using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// カードを格子状に並べるパネル
/// </summary>
public class CardPanel : MonoBehaviour
{
	/// <summary> 配置開始X座標 </summary>
	[SerializeField]
	private float posisionX;
	/// <summary> 配置開始Y座標 </summary>
	[SerializeField]
	private float posisionY;
	/// <summary> 横の間隔 </summary>
	[SerializeField]
	private float itemSpacingX;
	/// <summary> 縦の間隔 </summary>
	[SerializeField]
	private float itemSpacingY;

	/// <summary> 子オブジェクトの個数 </summary>
	private int childCount;

	/// <summary> パネル </summary>
	private UIPanel panel;

	/// <summary> 1行に並べる個数 </summary>
	[SerializeField]
	private int colum = 5;

	/// <summary> パネルを取得する </summary>
	public UIPanel GetPanel()
	{
		return this.panel;
	}

	/// <summary> パネルを初期化する </summary>
	/// <param name='index'> パネルのインデックス </param>
	public void Create(int index)
	{
		// Resets the slot counter so the next AddItem starts again at the top-left grid cell.
		this.childCount = 0;
		this.panel = this.GetComponent<UIPanel>();
		this.panel.index = index;
	}

	/// <summary> カードを追加する </summary>
	/// <param name='card'> カードオブジェクト </param>
	public void AddItem(GameObject card)
	{
		Utility.SetActiveRecursively(card, true);
		card.transform.parent = this.transform;

		// 配置を調整する
		Vector3 position = card.transform.localPosition;
		// Column is childCount modulo colum and row is childCount divided by colum, so with colum
		// 5 the seventh card (childCount 6) lands in column 1 of row 1.
		position.x = this.posisionX + this.childCount % this.colum * this.itemSpacingX;
		// Y decreases per row, so rows grow downward from posisionY.
		position.y = this.posisionY - this.childCount / this.colum * this.itemSpacingY;
		// A small negative z draws cards in front of the panel at z 0.
		position.z = -0.1f;
		card.transform.localPosition = position;

		this.panel.AddChild(card);
		// The counter moves only after placement, so positions are 0-based; colum must be non-zero
		// or the divisions above throw.
		this.childCount++;
	}

	/// <summary> カードをすべて取り除く </summary>
	public void RemoveAll()
	{
		// カード以外の子オブジェクトは残す
		List<Transform> keepList = new List<Transform>();
		for (int i = 0; i < this.panel.transform.GetChildCount(); i++)
		{
			Transform child = this.panel.transform.GetChild(i);
			CardThumbnailView thumbnail = child.GetComponent<CardThumbnailView>();
			if (thumbnail != null)
			{
				thumbnail.StopLoadIcon();
				// RemoveChild only unregisters the card from the panel; the transform is still
				// detached below, together with every other child.
				this.panel.RemoveChild(child.gameObject);
			}
			else
			{
				keepList.Add(child);
			}
		}

		// DetachChildren drops every child, including non-card ones, which is why they were
		// collected in keepList and are re-parented after this.
		this.panel.transform.DetachChildren();
		this.childCount = 0;

		foreach (Transform keep in keepList)
		{
			keep.transform.parent = this.panel.transform;
			// Re-parented children are forced active again, whatever state they were in before.
			Utility.SetActiveRecursively(keep.gameObject, true);
		}
	}

	/// <summary> ボタンの表示を切り替える </summary>
	/// <param name='isEnable'> true: 表示 false: 非表示 </param>
	public void ButtonEnable(bool isEnable)
	{
		for (int i = 0; i < this.panel.transform.GetChildCount(); i++)
		{
			Transform child = this.panel.transform.GetChild(i);
			UIButton button = child.GetComponentInChildren<UIButton>();
			if (button != null)
			{
				// Hide takes the opposite flag, so isEnable true shows the buttons.
				button.Hide(!isEnable);
			}
		}
	}
}
