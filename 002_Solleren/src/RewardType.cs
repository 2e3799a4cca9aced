/// <summary>
/// Codes of RewardItem.RewardType that the reward views switch on. Gold, mana, crystal, the gold
/// ticket and the medal have the numbers of RewardItem.RewardTypes (Money 1, Mana 2, Crystal 3,
/// TicketOfGold 12, Medal 13); the others are numbered from 101.
/// </summary>
public static class RewardType
{
	public const int RESOURCE_GOLD = 1;
	public const int RESOURCE_MANA = 2;
	public const int RESOURCE_CRYSTAL = 3;
	public const int GASYA_GOLD = 12;
	public const int ONE_MEDAL = 13;
	public const int RESOURCE_GOLD_SILVER_BOX = 101;
	public const int RESOURCE_GOLD_GOLD_BOX = 102;
	public const int RESOURCE_PLAY_POINT = 103;
	public const int GASYA_SILVER = 104;
	public const int GASYA_PLATINUM = 105;
	public const int SIXTYFOURGASYA_SILVER = 106;
	public const int ITEM = 107;
	public const int GoalItem = 108;
	public const int GelatoneToken = 109;
	public const int SpecialEventCard = 110;
	public const int EnhancementCardTotalGrow = 111;
	public const int EnhancementCardTotalDrain = 112;
	public const int EnhancementCardTotalTrick = 113;
	public const int ToolTicketG = 114;
	public const int ToolTicketS = 115;
	public const int ToolTicketR = 116;
	public const int ToolTicketSSR = 117;
	public const int BlessingPointItem = 118;
	public const int UnitUnlockItem = 119;
	public const int HurryUpTokenPack = 120;
}
