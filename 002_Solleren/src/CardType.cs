/// <summary>
/// Values of CardCharacterMaster.CardType, numbered as CardCharacterMaster.CardTypeEnum
/// (ArousalUnionMaterial 4, SkillLimitBreakUnionMaterial 5).
/// </summary>
public static class CardType
{
	public const int ARO = 4;
	public const int SKILL_LIMIT = 5;
}
