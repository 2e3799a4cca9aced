/*
 * Gives the card screens named int sort keys, each the int value of a CardOrderType member, so
 * OrderSetting.Type can hold a plain int that casts back to that enum.
 */
using Solleren.TSS.ViewModels;

namespace Solleren.TSS.Constant
{
    public partial class OrderSetting
    {
        /// <summary>
        /// Sort keys of the take-over and war card screens (OrderSetting.Type). Each is a
        /// registered CardOrderType, chosen by meaning: CardOrder.FillSettingName throws for any
        /// other value.
        /// </summary>
        public static class OrderType
        {
            /// <summary>
            /// Rarity and RARITY hold the same value, as do ELEMENT and CardIconOrder, Time and
            /// GET_DATETIME, and OwnNum and EVOLUTION, so a switch over these keys can use only one
            /// name of each pair as a case label.
            /// </summary>
            public const int Rarity = (int)CardOrderType.Rarity;
            public const int RARITY = (int)CardOrderType.Rarity;
            public const int ELEMENT = (int)CardOrderType.Element;
            public const int CardIconOrder = (int)CardOrderType.Element;
            public const int Time = (int)CardOrderType.Acquisition;
            public const int GET_DATETIME = (int)CardOrderType.Acquisition;
            public const int OwnNum = (int)CardOrderType.UnionCount;
            public const int EVOLUTION = (int)CardOrderType.UnionCount;
            /// <summary>
            /// From here on, each name maps to a different CardOrderType member, and the member
            /// need not match the name: LEVEL sorts by combat power and CardName by cost.
            /// </summary>
            public const int LEVEL = (int)CardOrderType.CombatPower;
            public const int CardName = (int)CardOrderType.Cost;
            public const int CVName = (int)CardOrderType.Recommend;
            public const int CharInfo = (int)CardOrderType.SkillId;
            public const int BaseHP = (int)CardOrderType.TroopCount;
            public const int BaseAtk = (int)CardOrderType.AttackOfOriginal;
            public const int BaseDef = (int)CardOrderType.DestroyOfOriginal;
            public const int TOGETHER_ATTACK_ID = (int)CardOrderType.Attack;
            public const int TOGETHER_BREAK_ID = (int)CardOrderType.Destroy;
            public const int Decoration = (int)CardOrderType.AbilityRank;
            public const int Hse = (int)CardOrderType.Speed;
        }
    }
}
