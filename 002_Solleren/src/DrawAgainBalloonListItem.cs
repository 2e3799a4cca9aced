/*
 * Shows one discount or special-lot balloon for the lot kind last passed to Open. Open hides all
 * three, opens the matching one, fills it from GameModel and shifts it by offsetY. OnEnable
 * reopens the same balloon without refilling or moving it.
 */
using UnityEngine;
using Solleren.TSS.Models.Lot;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using System.Linq;

public class DrawAgainBalloonListItem : MonoBehaviour
{
	[SerializeField]	DiscountGoldLotBalloon 		goldLotBalloon;
	[SerializeField]	DiscountReamGoldLotBalloon 	reamGoldLotBalloon;
	[SerializeField] SpecialLotBalloon specialLotBalloon;
	[SerializeField] float offsetY;
	
	/// <summary>
	/// Defaults to GoldLot, so enabling the object before any Open call shows the gold balloon.
	/// </summary>
	LotKind				lotKind 	= LotKind.GoldLot;

	void OnEnable()
	{
		CloseAllBalloon();
		switch (lotKind)
		{
		case LotKind.GoldLot:		goldLotBalloon.Open();		break;
		case LotKind.ReamGoldLot:	reamGoldLotBalloon.Open();	break;
			case LotKind.SpecialLot: specialLotBalloon.Open(); break;
		}
	}
	
	public void Open(int lotType, LotKind lotKind)
	{
		this.lotKind = lotKind;
		CloseAllBalloon();
		// Kinds other than the three handled leave every balloon hidden.
		switch (lotKind)
		{
		case LotKind.GoldLot:
			goldLotBalloon.Open();
			goldLotBalloon.SetParams(GameModel.Current.Lot.LotInfo.GoldLotInfo);
			MoveBalloon(goldLotBalloon.gameObject);
			break;
		case LotKind.ReamGoldLot:
			reamGoldLotBalloon.Open();
			reamGoldLotBalloon.SetParams(GameModel.Current.Lot.LotInfo.ReamGoldLotInfo);
			MoveBalloon(reamGoldLotBalloon.gameObject);
			break;
		case LotKind.SpecialLot:
			var specialLot = GameModel.Current.Lot.LotInfo.SpecialLotInfo.SingleOrDefault(e => e.LotType == lotType);
			specialLotBalloon.Open();
			specialLotBalloon.SetParams(specialLot);
			MoveBalloon(specialLotBalloon.gameObject);
			break;
		}
	}

	private void MoveBalloon(GameObject target)
	{
		var position = target.transform.localPosition;
		// The offset is added to the balloon's current local position rather than set to a fixed
		// value.
		position.y += offsetY;
		target.transform.localPosition = position;
	}

	public void Close()
	{
		Utility.SetActiveRecursively(gameObject, false);
	}
	
	void CloseAllBalloon()
	{
		Utility.SetActiveRecursively(goldLotBalloon.gameObject, false);
		Utility.SetActiveRecursively(reamGoldLotBalloon.gameObject, false);
		Utility.SetActiveRecursively(specialLotBalloon.gameObject, false);
	}
}
