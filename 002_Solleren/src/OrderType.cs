using Solleren.TSS.ViewModels;

/// <summary>
/// Sort keys of the deck screens (OrderSetting.Type). Each is a registered CardOrderType, chosen
/// by meaning: CardOrder.FillSettingName throws for any other value.
/// </summary>
public static class OrderType
{
	public const int Rarity = (int)CardOrderType.Rarity;
	public const int CardKind = (int)CardOrderType.Element;
	public const int Level = (int)CardOrderType.UnionCount;
	public const int StatusUp = (int)CardOrderType.CombatPower;
	public const int StatusDown = (int)CardOrderType.CombatPowerOfOriginal;
	public const int HpMin = (int)CardOrderType.TroopCount;
	public const int HpRatio = (int)CardOrderType.Morale;
	public const int HpMax = (int)CardOrderType.Cost;
	public const int HpRecoveryRatio = (int)CardOrderType.ElementResistance;
	public const int Move = (int)CardOrderType.Move;
	public const int MoveType = (int)CardOrderType.Speed;
	public const int HI = (int)CardOrderType.Attack;
	public const int PI = (int)CardOrderType.Destroy;
	public const int PhysicalP = (int)CardOrderType.AttackOfOriginal;
	public const int MagicP = (int)CardOrderType.DestroyOfOriginal;
	public const int ObtainedDateOj = (int)CardOrderType.Acquisition;
	public const int ObtainedDateOb = (int)CardOrderType.AbilityRank;
}
