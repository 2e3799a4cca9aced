/*
 * Displays a box lottery's card lineup in a scroll list, together with the buttons around it.
 * Initialize creates the card detail view once and wires every button. SetParams fills the list:
 * pickup cards are added at once, and normal cards two per item over successive frames. Tapping a
 * card opens its details, and the select-box button opens a change view or a limit notice
 * depending on the remaining box changes. Other buttons hand navigation to the stored page opener,
 * and the scroll buttons jump by about half a visible width.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Solleren.TSS.RPC;
using Solleren.TSS.Models;
using System.Linq;
using UnityEngine;

public class BoxLotLineupView : MonoBehaviour
{
	[SerializeField]
	private SpriteText title;
	[SerializeField]
	private CommonUIScrollList scrollList;
	[SerializeField]
	private GameObject pickupCardPrefab;
	[SerializeField]
	private GameObject normalItemPrefab;
	[SerializeField]
	private UIButton closeButton;
	[SerializeField]
	private UIButton boxLineupButton;
	[SerializeField]
	private UIButton helpButton;
	[SerializeField]
	private UIButton selectBoxButton;
	[SerializeField]
	private UIButton scrollPrevButton;
	[SerializeField]
	private UIButton scrollNextButton;
	[SerializeField]
	private SpriteText boxLotName;
	[SerializeField]
	private GameObject cardInfoPrefab;
	[SerializeField]
	private float cardInfoZOrder;
	[SerializeField]
	private GameObject boxLotChangeViewPrefab;

	// ボックスガシャのカード選択Indexを保持
	private int footerBtnIndex { get; set; }
	private BoxLotView.PageOpener pageOpener;
	private CardDetailInfo cardDetailInfoView;
	private BoxLotChangeView boxLotChangeView;

	public void Initialize(BoxLotView.PageOpener opener)
	{
		// Created only on the first Initialize, so repeated calls reuse one detail view; its z
		// comes from the serialized cardInfoZOrder.
		if (cardDetailInfoView == null)
		{
			cardDetailInfoView = Utility.InstantiateGetComponent<CardDetailInfo>(gameObject, cardInfoPrefab);
			cardDetailInfoView.Initialize(false);
			Vector3 position = cardDetailInfoView.transform.localPosition;
			position.z = this.cardInfoZOrder;
			cardDetailInfoView.transform.localPosition = position;
		}
		scrollPrevButton.SetInputDelegate(OnScrollPrevButton);
		scrollNextButton.SetInputDelegate(OnScrollNextButton);
		this.closeButton.Text = TermDefinition.Instance.Close;
		this.closeButton.SetInputDelegate(OnCloseButton);
		this.boxLineupButton.Text = TermDefinition.Instance.BoxLotOtherLineUp;
		this.boxLineupButton.SetInputDelegate(OnBoxLineupButton);
		this.selectBoxButton.SetInputDelegate(OnSelectBoxButton);
		this.helpButton.SetInputDelegate(OnHelpButton);
		this.title.Text = TermDefinition.Instance.Title_BoxLot;
		this.pageOpener = opener;
	}

	public void Open()
	{
		var boxLotInfo = GameModel.Current.Lot.LotInfo.BoxLotInfo;

		Utility.SetActiveRecursively(gameObject, true);
		Utility.SetActive(cardDetailInfoView.gameObject, false);
		if (this.boxLotChangeView != null) Utility.SetActive(this.boxLotChangeView.gameObject, false);
		// True when no box lot is in progress; the value is passed to Hide for both the
		// other-lineup and the select-box buttons.
		var isBoxLot = boxLotInfo.BoxLot == null;
		this.boxLineupButton.Hide(isBoxLot);
		this.selectBoxButton.Hide(isBoxLot);
	}

	public void Close()
	{
		this.scrollList.ClearList(true);
		Utility.SetActiveRecursively(gameObject, false);
	}

	/// <summary>
	/// リストにカード一覧を表示
	/// </summary>
	/// <param name="boxLotMaster"></param>
	public void SetParams(BoxLotMaster boxLotMaster)
	{
		this.scrollList.ClearList(true);

		BoxLotInfo boxLotInfo = GameModel.Current.Lot.LotInfo.BoxLotInfo;
		// The shown lineup counts as current only if a box is in progress and its lot type matches
		// this master's.
		bool isCurrentBoxLot = boxLotInfo.BoxLot != null && boxLotMaster.LotType == boxLotInfo.BoxLot.LotType;
		// ボックスガシャ名を反映
		if (isCurrentBoxLot)
		{
			List<BoxLotCard> boxCards = boxLotInfo.BoxLot.BoxCards;
			int remainingNumber = boxLotInfo.BoxLot.GetBoxCardCount(boxCards);
			this.boxLotName.Text = string.Format(TermDefinition.Instance.BoxLotLineUpTitleWithRemainingNumber, boxLotMaster.Name, remainingNumber);
		}
		else
		{
			this.boxLotName.Text = string.Format(TermDefinition.Instance.BoxLotLineUpTitle, boxLotMaster.Name);
		}
		this.selectBoxButton.Text = string.Format(TermDefinition.Instance.BoxLotLineUpChangeBoxLot, boxLotInfo.BoxChangeCount);
		// Tapping is disabled when no box changes remain.
		this.selectBoxButton.controlIsEnabled = boxLotInfo.BoxChangeCount > 0;

		// ピックアップカード表示
		IEnumerable<BoxLotLineup> pickupCards = boxLotMaster.Lineup.Where(card => card.ShowType == (int)CardLineupShowType.Pickup);
		foreach (BoxLotLineup card in pickupCards)
		{
			PickupCardListItemView pickup = Utility.InstantiateGetComponent<PickupCardListItemView>(null, this.pickupCardPrefab);
			Utility.SetActiveRecursively(pickup.gameObject, true);
			pickup.Initialize(this.OpenCardInfo);
			pickup.LineupCard.SetParams(card, isCurrentBoxLot);

			this.scrollList.AddItem(pickup.gameObject);
		}

		List<BoxLotLineup> normalLineup = boxLotMaster.Lineup.Where(card => card.ShowType == (int)CardLineupShowType.Normal).ToList();
		// Normal cards are built by a coroutine, one list item per frame.
		StartCoroutine(makeList(normalLineup, isCurrentBoxLot));
	}

	private IEnumerator makeList(List<BoxLotLineup> normalLineup, bool isCurrentBoxLot)
	{
		int index = 0;
		while (index < normalLineup.Count)
		{
			// 通常カード表示
			NormalCardListItemView item = Utility.InstantiateGetComponent<NormalCardListItemView>(null, this.normalItemPrefab);
			Utility.SetActiveRecursively(item.gameObject, true);
			item.Initialize(this.OpenCardInfo);
			// Each item holds two cards. Five normal cards give three items, and the last one gets
			// a null bottom that hides itself.
			item.LineupCardTop.SetParams(normalLineup[index], isCurrentBoxLot);
			index++;
			if (index < normalLineup.Count)
			{
				item.LineupCardBottom.SetParams(normalLineup[index], isCurrentBoxLot);
				index++;
			}
			else
			{
				item.LineupCardBottom.SetParams(null, isCurrentBoxLot);
			}

			this.scrollList.AddItem(item.gameObject);
			yield return null;
		}
	}

	/// <summary>
	/// カードの詳細を表示
	/// </summary>
	/// <param name="cardNumber"></param>
	private void OpenCardInfo(int cardNumber)
	{
		this.cardDetailInfoView.Open();
		this.cardDetailInfoView.SetParams(cardNumber, null);
	}

	/// <summary>
	/// ボックスガシャ変更画面を表示
	/// </summary>
	private void OpenBoxLotChangeView()
	{
		var title = TermDefinition.Instance.BoxLotChangeDialog;
		var boxLotInfo = GameModel.Current.Lot.LotInfo.BoxLotInfo;
		// With changes left, the change view opens; otherwise a dialog with a single Close button
		// reports the limit.
		if (boxLotInfo.BoxChangeCount > 0)
		{
			if (this.boxLotChangeView == null)
			{
				// Created lazily and kept for later opens.
				this.boxLotChangeView = Utility.InstantiateGetComponent<BoxLotChangeView>(gameObject, this.boxLotChangeViewPrefab);
			}
			this.boxLotChangeView.Open();
			// Once a change is confirmed, the page opener shows the changing-box page and this
			// view closes.
			this.boxLotChangeView.SetParams(boxLotInfo, () =>
			{
				this.pageOpener.OpenChangingBox();
				this.Close();
			});
			return;
		}

		// ボックス変更回数がない場合の処理
		GameModel.Current.ShowDialog(TermDefinition.Instance.BoxLotUseLimitOverComment, null,
			new CommonDialogWindow.ButtonStruct(TermDefinition.Instance.Close, s => { GameModel.Current.CloseDialog(); }),
			null, CommonDialogWindow.DialogSize.Auto, CommonDialogWindow.AlignmentType.Center, title, null);
	}

	#region OnButton

	private void OnCloseButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			this.Close();
		}
	}

	private void OnBoxLineupButton(ref POINTER_INFO ptr)
	{
		// This handler and the two after it do nothing when no page opener was passed to
		// Initialize.
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.pageOpener != null)
		{
			this.Close();
			this.pageOpener.OpenDetail();
		}
	}

	private void OnSelectBoxButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.pageOpener != null)
		{
			OpenBoxLotChangeView();
		}
	}

	private void OnHelpButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP && this.pageOpener != null)
		{
			this.pageOpener.OpenDescriptionPanel();
		}
	}

	private void OnScrollPrevButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			IUIListObject left = null;
			IUIListObject target = null;

			if (scrollList.Count == 0)
			{
				return;
			}

			for (int i = 0; i < scrollList.Count; i++)
			{
				IUIListObject listItem = scrollList.GetItem(i);
				// Takes the first item, scanning from the start, that is null or active in the
				// hierarchy as the reference.
				if (listItem == null || listItem.gameObject.IsActiveInHierarchy())
				{
					left = listItem;
					break;
				}
			}

			// The reference point lies half a visible width to the left of that item.
			float leftPos = left.transform.position.x - scrollList.viewableArea.x * 0.5f;

			// Among the earlier items, keeps the last one whose x is at or left of the reference
			// point. For example, an item at 10 with viewable width 8 gives 6, so with items at 2,
			// 4 and 7 the target is the item at 4.
			for (int i = 0; i < left.Index; i++)
			{
				IUIListObject listItem = scrollList.GetItem(i);
				if (leftPos < listItem.transform.position.x)
				{
					break;
				}
				target = listItem;
			}

			if (target == null)
			{
				// Falls back to the first item when none lies that far left.
				target = scrollList.GetItem(0);
			}

			scrollList.ScrollToItem(target, 0.5f);
		}
	}

	private void OnScrollNextButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			IUIListObject left = null;
			IUIListObject target = null;

			if (scrollList.Count == 0)
			{
				return;
			}

			// Mirrors the previous button, scanning from the end for the reference item.
			for (int i = scrollList.Count - 1; 0 <= i; i--)
			{
				IUIListObject listItem = scrollList.GetItem(i);
				if (listItem == null || listItem.gameObject.IsActiveInHierarchy())
				{
					left = listItem;
					break;
				}
			}

			// The reference point lies half a visible width to the right of that item.
			float leftPos = left.transform.position.x + scrollList.viewableArea.x * 0.5f;

			// Walks forward from the reference item and keeps the last item at or left of that
			// point.
			for (int i = left.Index; i < scrollList.Count; i++)
			{
				IUIListObject listItem = scrollList.GetItem(i);
				if (leftPos < listItem.transform.position.x)
				{
					break;
				}
				target = listItem;
			}

			if (target == null)
			{
				// Falls back to the last item when no target was found.
				target = scrollList.GetItem(scrollList.Count - 1);
			}

			scrollList.ScrollToItem(target, 0.5f);
		}
	}
	#endregion
}
