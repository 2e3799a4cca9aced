using Solleren.TSS.Models.Lot;

/// <summary>
/// BoxLotLineup.ShowType, numbered as BoxLotLineupType.
/// </summary>
public enum CardLineupShowType
{
	Normal = (int)BoxLotLineupType.NormalCard,
	Pickup = (int)BoxLotLineupType.PickupCard,
}
