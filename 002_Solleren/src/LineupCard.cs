/*
 * A lineup card slot: SetParams loads the card's master data and shows its illustration. A tap
 * passes the stored card number to the callback from Initialize, but only while IsExist is true.
 */
using System;
using Solleren.TSS.Models;
using UnityEngine;

public class LineupCard : MonoBehaviour
{
	public bool IsExist { get; set; }

	public void Initialize(Action<int> openCardInfo, bool isExist)
	{
		this.openCardInfo = openCardInfo;
		this.IsExist = isExist;
		UIButton component = base.GetComponent<UIButton>();
		component.SetInputDelegate(new EZInputDelegate(this.OnButton));
	}

	
	public void SetParams(int cardNumber)
	{
		Solleren.TSS.RPC.CardCharacterMaster cardMaster = GameModel.Current.Master.GetCardMaster(cardNumber);
		this.cardNumber = cardNumber;
		Utility.SetActiveSelf(base.gameObject, true);
		this.cardIllust.IllustMaterial = null;
		int skillLevel;
		// A master with no skill level falls back to level 1.
		if (cardMaster.SkillLevel != null)
		{
			skillLevel = cardMaster.SkillLevel.Value;
		}
		else
		{
			skillLevel = 1;
		}
		this.cardIllust.SetData(cardMaster.CardNumber, skillLevel, CardDetailIllust.IllustType.Lineup);
	}

	
	private void OnButton(ref POINTER_INFO ptr)
	{
		if (ptr.evt == POINTER_INFO.INPUT_EVENT.TAP)
		{
			Action<int> action = this.openCardInfo;
			// Taps do nothing without a callback or while IsExist is false, and before SetParams
			// the number passed would be 0.
			if (action != null && this.IsExist)
			{
				action(this.cardNumber);
			}
		}
	}

	
	[SerializeField]
	private CardDetailIllust cardIllust;
	
	private int cardNumber;
	
	private Action<int> openCardInfo;
}
