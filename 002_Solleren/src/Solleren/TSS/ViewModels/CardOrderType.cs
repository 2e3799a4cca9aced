/*
 * Lists the keys cards can be sorted by. Each key is tagged with the Japanese label its
 * display-name attribute supplies for the interface. Members take implicit values from zero, so
 * Rarity is the default order. Adding a member in the middle shifts every later value.
 */
namespace Solleren.TSS.ViewModels
{
    public enum CardOrderType
    {
        [Es.Commons.DisplayNameAttribute("レアリティ")]
        Rarity,
        [Es.Commons.DisplayNameAttribute("入手")]
        Acquisition,
        [Es.Commons.DisplayNameAttribute("合体数")]
        UnionCount,
        [Es.Commons.DisplayNameAttribute("COST")]
        Cost,
        [Es.Commons.DisplayNameAttribute("属性")]
        Element,
        [Es.Commons.DisplayNameAttribute("兵数")]
        TroopCount,
        [Es.Commons.DisplayNameAttribute("戦力")]
        CombatPower,
        [Es.Commons.DisplayNameAttribute("攻撃")]
        Attack,
        [Es.Commons.DisplayNameAttribute("移動")]
        Move,
        [Es.Commons.DisplayNameAttribute("破壊")]
        Destroy,
        [Es.Commons.DisplayNameAttribute("士気")]
        Morale,
        [Es.Commons.DisplayNameAttribute("おすすめ")]
        Recommend,

        /// <summary>
        /// The keys from here on add the card number and skill. The (素) labels mark the OfOriginal
        /// variants of the plain combat power, attack, move and destroy keys above.
        /// </summary>
        [Es.Commons.DisplayNameAttribute("No.")]
        CardNumber,
        [Es.Commons.DisplayNameAttribute("離脱スキル")]
        SkillId,
        [Es.Commons.DisplayNameAttribute("戦力(素)")]
        CombatPowerOfOriginal,
        [Es.Commons.DisplayNameAttribute("攻撃(素)")]
        AttackOfOriginal,
        [Es.Commons.DisplayNameAttribute("移動(素)")]
        MoveOfOriginal,
        [Es.Commons.DisplayNameAttribute("破壊(素)")]
        DestroyOfOriginal,
        /// <summary>
        /// Carries the same display label as Rarity, so both show identical text.
        /// </summary>
        [Es.Commons.DisplayNameAttribute("レアリティ")]
        AbilityRank,
        [Es.Commons.DisplayNameAttribute("耐性")]
        ElementResistance,
        [Es.Commons.DisplayNameAttribute("速度")]
        Speed
    }
}
