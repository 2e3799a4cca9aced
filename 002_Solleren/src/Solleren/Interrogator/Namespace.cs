// Imported by ArousalSkillRevolutionWindow.cs, GeneralUnionWindow.cs,
// SelectLimitBreakSkillItemView.cs, SelectLimitBreakSkillPanel.cs, SkillLimitBreakConfirmDialog.cs,
// which use nothing from it: declared so that the using lines resolve.
namespace Solleren.Interrogator
{
}
