/*
 * Shows one card of a box lottery lineup: its illustration plus either its remaining and total
 * counts for the current box, or its total count otherwise. Initialize wires the tap to an
 * open-info callback. SetParams stores the data and refreshes the visuals, and OnEnable repeats
 * this with the stored data, so a reactivated item picks up fresh remaining counts.
 */
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System;
using UnityEngine;

public class BoxLotLineupCard : MonoBehaviour
{
	[SerializeField]
	private CardDetailIllust cardIllust;
	[SerializeField]
	private SpriteText cardNum;
	[SerializeField]
	private Material cardIllustGrayscaleMaterial;
	[SerializeField]
	private SimpleSprite remainingNumberBackground;
	[SerializeField]
	private SimpleSprite soldOutSprite;

	private BoxLotLineup cardInfo;
	private bool isCurrentBoxLotCard;
	private Action<int> openCardInfo = null;

	private readonly Rect remainingNumberBackgroundUVs = new Rect(0.7558594f, 0.43066406f, 0.14355469f, 0.032226562f);
	private readonly Rect remainingNumberBackgroundSoldOutUVs = new Rect(0.7558594f, 0.47265625f, 0.14355469f, 0.032226562f);

	public void Initialize(Action<int> openCardInfo)
	{
		this.openCardInfo = openCardInfo;
		UIButton button = GetComponent<UIButton>();
		button.SetInputDelegate(OnButton);
	}

	/// <summary>
	/// パラメータを反映する
	/// </summary>
	/// <param name="info"></param>
	/// <param name="isCurrentBoxLotCard"></param>
	public void SetParams(BoxLotLineup info, bool isCurrentBoxLotCard)
	{
		this.cardInfo = info;
		this.isCurrentBoxLotCard = isCurrentBoxLotCard;
		// A null lineup entry hides the item, as with the empty bottom slot of a two-card row.
		Utility.SetActiveSelf(gameObject, cardInfo != null);
		if (this.cardInfo != null)
		{
			// The material, background UVs and sold-out stamp are reset on every call, so a reused
			// item does not keep the sold-out look.
			this.cardIllust.IllustMaterial = null;
			this.remainingNumberBackground.SetUVs(this.remainingNumberBackgroundUVs);
			this.soldOutSprite.gameObject.SetActive(false);

			if (isCurrentBoxLotCard)
			{
				int remainingNumber = GetRemainingNumber(info.CardNumber);
				// 現在のボックスガシャの場合は残り枚数を表示
				this.cardNum.Text = string.Format("{0}/{1}", remainingNumber, cardInfo.TotalNum);
				// For example, 3 of 10 left shows "3/10". At 0 the illustration turns greyscale
				// and the sold-out background and stamp appear.
				if (remainingNumber == 0)
				{
					this.cardIllust.IllustMaterial = this.cardIllustGrayscaleMaterial;
					this.remainingNumberBackground.SetUVs(this.remainingNumberBackgroundSoldOutUVs);
					this.soldOutSprite.gameObject.SetActive(true);
				}
			}
			else
			{
				// 現在のボックスガシャでない場合は総枚数を表示
				this.cardNum.Text = string.Format(TermDefinition.Instance.CardCount, cardInfo.TotalNum);
			}

			// スキルレベル
			CardCharacterMaster master = GameModel.Current.Master.GetCardMaster(cardInfo.CardNumber);
			// Skill level falls back to 1 when the master has none.
			int skillLevel = master.SkillLevel ?? 1;
			this.cardIllust.SetData(cardInfo.CardNumber, skillLevel, CardDetailIllust.IllustType.Lineup);
		}
	}

	private void OnEnable()
	{
		SetParams(cardInfo, isCurrentBoxLotCard);
	}

	/// <summary>
	/// 引いた回数から残り枚数を計算
	/// </summary>
	private int GetRemainingNumber(int cardNumber)
	{
		// Reads RemainNum for the matching card in the current box. The card number must be in
		// that list, since Find returns null otherwise.
		BoxLotCard boxLotCard = GameModel.Current.Lot.LotInfo.BoxLotInfo.BoxLot.BoxCards.Find(card => card.CardNumber == cardNumber);
		return boxLotCard.RemainNum;
	}

	void OnButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			if (openCardInfo != null)
			{
				// Passes this card's number, so SetParams must have been given data before a tap.
				openCardInfo(cardInfo.CardNumber);
			}
		}
	}
}
