/*
 * Gives each sort key of the union deck screen the int value of a CardOrderType member, so a key
 * can be kept as a plain int and used directly as a switch case.
 */
using Solleren.TSS.ViewModels;

namespace Solleren.TSS.Constant
{
    public partial class SortConfig
    {
        /// <summary>
        /// Sort keys of the union deck screen (OrderSetting.Type). Each is a registered
        /// CardOrderType, chosen by meaning: CardOrder.FillSettingName throws for any other value.
        /// </summary>
        public static class SortType
        {
            /// <summary>
            /// Being const, each value is copied into calling code when it compiles, so a
            /// renumbered CardOrderType member needs callers rebuilt too.
            /// </summary>
            public const int Rarity = (int)CardOrderType.Rarity;
            public const int Acq = (int)CardOrderType.Acquisition;
            public const int CardLevel = (int)CardOrderType.UnionCount;
            public const int CombatPower = (int)CardOrderType.CombatPower;
            /// <summary>
            /// Several keys take a member whose name differs from their own; only the int value
            /// counts.
            /// </summary>
            public const int CardName = (int)CardOrderType.Cost;
            public const int CharacterNo = (int)CardOrderType.Element;
            public const int Naid = (int)CardOrderType.SkillId;
            public const int Aid = (int)CardOrderType.CombatPowerOfOriginal;
            public const int AbilityNo = (int)CardOrderType.AbilityRank;
            public const int Protect = (int)CardOrderType.Morale;
            public const int Hp = (int)CardOrderType.TroopCount;
            public const int Mp = (int)CardOrderType.ElementResistance;
            public const int Attack = (int)CardOrderType.Attack;
            public const int Speed = (int)CardOrderType.Speed;
            public const int Move = (int)CardOrderType.Move;
            public const int Destroy = (int)CardOrderType.Destroy;
        }
    }
}
