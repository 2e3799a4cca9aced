using Solleren.TSS.ViewModels;

/// <summary>
/// Sort keys compared with OrderSetting.Type; each is a registered CardOrderType.
/// </summary>
public static class SortOrderType
{
	public const int BaseSkillId = (int)CardOrderType.SkillId;
}
