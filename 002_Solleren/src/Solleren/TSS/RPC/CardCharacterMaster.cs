/*
 * Holds one card's master record and interprets it. Six-element status lists are read through
 * fixed positions, card-type codes are mapped to material checks, and the whole record round-trips
 * through JSON. A CardParameter value becomes a list position by subtracting ParameterOffset, so
 * MAX_HP through DESTROY map to positions 0 through 5, and MAX minus the offset gives the expected
 * list length of 6. Parse and ParseList build instances from LitJson data through
 * JsonExtensions.Create, and ToString writes the same fields back out under snake_case keys. The
 * base and limit stat accessors assume BaseStatus and LimitStatus hold at least six non-null
 * entries.
 */
using System.Collections.Generic;
using System.Linq;
using Solleren.TSS.Constant;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// カードキャラクターマスターデータ
    /// </summary>
    public class CardCharacterMaster : ICardCharacterMaster, IJsonLoadable<CardCharacterMaster>
    {
        // 合体コストのパラメータインデックスを調整するための数値
        private const int ParameterOffset = 2;

        /// <summary>
        /// パラメータ種別
        /// </summary>
        public enum CardParameter
        {
            /// <summary>
            /// HP is 1, so subtracting ParameterOffset gives -1, which is not a position in the
            /// status lists. GetStatus and GetLimitStatus always index -1 for it and throw
            /// ArgumentOutOfRangeException. GetLimitBreakStatus does the same once its list has six
            /// entries.
            /// </summary>
            HP = 1,
            /// <summary>
            /// MAX_HP through DESTROY take the consecutive values 2 to 7. After subtracting
            /// ParameterOffset these are list positions 0 to 5, the same positions the Base and
            /// Limit accessors read, so inserting or reordering members here shifts every lookup.
            /// </summary>
            MAX_HP,
            MAX_MP,
            ATTACK,
            SPEED,
            MOVE,
            DESTROY,
            /// <summary>
            /// MAX (8) is a bound, not a stat: GetLimitBreakParameterCount turns it into the
            /// expected list length 8 - 2 = 6.
            /// </summary>
            MAX
        }

        /// <summary>
        /// カードタイプ
        /// </summary>
        public enum CardTypeEnum
        {
            /// <summary>
            /// These are the codes compared against the int CardType property. 0 is an ordinary
            /// card, and every later member counts as a material in IsMaterial.
            /// </summary>
            Usually=0,
            UnionMaterial,
            SkillUnionMaterial,
            LimitBreakUnionMaterial,
            ArousalUnionMaterial,
            SkillLimitBreakUnionMaterial
        }

        /// <summary>
        /// 覚醒したかどうか
        /// </summary>
        public bool HasBeenArousal;

        /// <summary>
        /// Leaves every property at its default, so all lists are null and the stat accessors fail
        /// until the lists are filled.
        /// </summary>
        public CardCharacterMaster()
        {
        }

        /// <summary>
        /// Assigns each argument to its property as given; the lists are stored by reference, so
        /// later changes made through the caller's lists are seen here.
        /// </summary>
        public CardCharacterMaster(int cardNumber, int characterId, int cardType, string characterName, Rarity rarity, double cost, Element element, string illustratorName, string cvName, string imagePath, string publicationDate, List<double?> baseStatus, List<double?> limitStatus, int? limitBreakMaxLevel, List<double?> limitBreak, List<Rarity?> limitBreakTargetRarity, Element? limitBreakTargetElement, int? arousalCardNumber, List<int?> baseElementResistance, List<int?> baseStateResistance, int skillId, int? skillLevel, int? abilityId, int? collaboId)
        {
            CardNumber = cardNumber;
            CharacterId = characterId;
            CardType = cardType;
            CharacterName = characterName;
            Rarity = rarity;
            Cost = cost;
            Element = element;
            IllustratorName = illustratorName;
            CvName = cvName;
            ImagePath = imagePath;
            PublicationDate = publicationDate;
            BaseStatus = baseStatus;
            LimitStatus = limitStatus;
            LimitBreakMaxLevel = limitBreakMaxLevel;
            LimitBreak = limitBreak;
            LimitBreakTargetRarity = limitBreakTargetRarity;
            LimitBreakTargetElement = limitBreakTargetElement;
            ArousalCardNumber = arousalCardNumber;
            BaseElementResistance = baseElementResistance;
            BaseStateResistance = baseStateResistance;
            SkillId = skillId;
            SkillLevel = skillLevel;
            AbilityId = abilityId;
            CollaboId = collaboId;
        }

        /// <summary>
        /// 移動とブレイクかどうか
        /// </summary>
        public static bool IsDouble(CardParameter statusParameter)
        {
            // True only for MOVE and DESTROY, which occupy the last two status positions (4 and
            // 5).
            return statusParameter == CardParameter.MOVE || statusParameter == CardParameter.DESTROY;
        }

        /// <summary>
        /// 指定したパラメータ名のパラメータインデックスを取得
        /// </summary>
        public static CardParameter GetParameterIndex(CardParameter statusParameter)
        {
            // Returns the list position still typed as CardParameter, so callers must cast it to
            // int before indexing. The result can coincide with an unrelated member: ATTACK (4)
            // gives 2, which is the value of MAX_HP.
            return statusParameter - ParameterOffset;
        }

        /// <summary>
        /// 作成可能なリミットブレイク素材枚数を取得
        /// </summary>
        public static int GetLimitBreakParameterCount()
        {
            // 8 - 2 = 6 is the number of stat positions; GetLimitBreakStatus uses it to reject a
            // LimitBreak list of any other length.
            return (int)CardParameter.MAX - ParameterOffset;
        }

        /// <summary>
        /// 基本HP
        /// </summary>
        public int BaseMaxHp
        {
            get
            {
                // Position 0 equals MAX_HP - ParameterOffset. Value throws
                // InvalidOperationException if the entry is null, and the int cast truncates
                // toward zero, so 120.9 becomes 120.
                return (int)BaseStatus[0].Value;
            }
        }

        /// <summary>
        /// 基本MP
        /// </summary>
        public int BaseMaxMp
        {
            get
            {
                return (int)BaseStatus[1].Value;
            }
        }

        /// <summary>
        /// 基本こうげき
        /// </summary>
        public int BaseAttack
        {
            get
            {
                return (int)BaseStatus[2].Value;
            }
        }

        /// <summary>
        /// 基本すばやさ
        /// </summary>
        public int BaseSpeed
        {
            get
            {
                return (int)BaseStatus[3].Value;
            }
        }

        /// <summary>
        /// 基本移動距離
        /// </summary>
        public double BaseMove
        {
            get
            {
                // Position 4 is returned as a double without truncation, unlike the integer stats
                // around it.
                return BaseStatus[4].Value;
            }
        }

        /// <summary>
        /// 基本壊す力
        /// </summary>
        public int BaseDestroy
        {
            get
            {
                return (int)BaseStatus[5].Value;
            }
        }

        /// <summary>
        /// リミットブレイク最大HP
        /// </summary>
        public int LimitMaxHp
        {
            get
            {
                // Uses the same positions as the base accessors but reads from LimitStatus, with
                // the same null and truncation behaviour.
                return (int)LimitStatus[0].Value;
            }
        }

        /// <summary>
        /// リミットブレイク最大MP
        /// </summary>
        public int LimitMaxMp
        {
            get
            {
                return (int)LimitStatus[1].Value;
            }
        }

        /// <summary>
        /// リミットブレイクこうげき
        /// </summary>
        public int LimitAttack
        {
            get
            {
                return (int)LimitStatus[2].Value;
            }
        }

        /// <summary>
        /// リミットブレイクすばやさ
        /// </summary>
        public int LimitSpeed
        {
            get
            {
                return (int)LimitStatus[3].Value;
            }
        }

        /// <summary>
        /// リミットブレイク移動距離
        /// </summary>
        public double LimitMove
        {
            get
            {
                return LimitStatus[4].Value;
            }
        }

        /// <summary>
        /// リミットブレイク壊す力
        /// </summary>
        public int LimitDestroy
        {
            get
            {
                return (int)LimitStatus[5].Value;
            }
        }

        /// <summary>
        /// 指定したパラメータの数値を返す
        /// </summary>
        public double GetStatus(CardParameter statusParameter)
        {
            // The position is the enum value minus ParameterOffset, so SPEED (5) reads
            // BaseStatus[3]. No truncation happens here, so every stat keeps its fraction.
            return (double)(BaseStatus[(int)statusParameter - ParameterOffset].Value);
        }

        /// <summary>
        /// 指定したパラメータのリミットブレイクした時の数値を返す
        /// </summary>
        public double GetLimitStatus(CardParameter statusParameter)
        {
            // Mirrors GetStatus on LimitStatus, with the same index mapping and the same exception
            // for a null entry.
            return (double)(LimitStatus[(int)statusParameter - ParameterOffset].Value);
        }

        /// <summary>
        /// 指定したパラメータのリミットブレイクした時の素材を返す
        /// </summary>
        public double? GetLimitBreakStatus(CardParameter statusParameter)
        {
            // Returns null unless LimitBreak holds exactly 6 entries, so a short or oversized list
            // is treated as no data rather than indexed. With a full list it returns the entry
            // itself, which may still be null; for example, DESTROY reads LimitBreak[5].
            return LimitBreak == null || LimitBreak.Count != GetLimitBreakParameterCount() ? null : LimitBreak[(int)statusParameter - ParameterOffset];
        }

        /// <summary>
        /// 高レアリティかどうか
        /// </summary>
        public bool IsHighRarity
        {
            get
            {
                // Compares the numeric values of the Rarity enum, so the result depends on that
                // enum's declaration order: any rarity numbered at or above GOLD counts.
                return (int)Rarity >= (int)Rarity.GOLD;
            }
        }

        /// <summary>
        /// 合体素材かどうか
        /// </summary>
        public bool IsMaterial
        {
            get
            {
                // CardType is a raw int, so codes outside CardTypeEnum fall to default and are not
                // materials. SkillLimitBreakUnionMaterial is counted here although none of the
                // single-type properties below checks for it.
                switch (CardType)
                {
                    case (int)CardTypeEnum.UnionMaterial:
                    case (int)CardTypeEnum.SkillUnionMaterial:
                    case (int)CardTypeEnum.LimitBreakUnionMaterial:
                    case (int)CardTypeEnum.ArousalUnionMaterial:
                    case (int)CardTypeEnum.SkillLimitBreakUnionMaterial:
                        return true;
                    default:
                        return false;
                }
             }
        }

        /// <summary>
        /// 合体素材かどうか
        /// </summary>
        public bool IsUnionMaterial
        {
            get
            {
                // Matches code 1 only. The other material types return false here even though
                // IsMaterial is true for them.
                return CardType == (int)CardTypeEnum.UnionMaterial;
            }
        }

        /// <summary>
        /// 合成器素材かどうか
        /// </summary>
        public bool IsSkillUnionMaterial
        {
            get
            {
                return CardType == (int)CardTypeEnum.SkillUnionMaterial;
            }
        }

        /// <summary>
        /// リミットブレイク素材かどうか
        /// </summary>
        public bool IsLimitBreakMaterial
        {
            get
            {
                return CardType == (int)CardTypeEnum.LimitBreakUnionMaterial;
            }
        }

        /// <summary>
        /// 覚醒素材かどうか
        /// </summary>
        public bool IsArousalMaterial
        {
            get
            {
                return CardType == (int)CardTypeEnum.ArousalUnionMaterial;
            }
        }

        /// <summary>
        /// レアリティ
        /// </summary>
        public string RarityDisplay
        {
            get
            {
                // The text comes from Constants.GetRarityText using TermDefinition.Instance, so it
                // follows whatever terms that instance holds.
                return Constants.GetRarityText(TermDefinition.Instance, Rarity);
            }
        }
        /// <summary>
        /// リミットブレイクが有効かどうか
        /// </summary>
        public bool LimitBreakEnabled
        {
            get
            {
                // A null level and a level of 0 or below both mean disabled.
                return (LimitBreakMaxLevel.HasValue && LimitBreakMaxLevel.Value > 0);
            }
        }

        /// <summary>
        /// 基本ステータスのコスト計算
        /// </summary>
        public int GetBaseCombatPower()
        {
            // Sums HP, MP, attack and speed only; move and destroy are left out. Each term is
            // truncated to int separately, so 100.6, 20, 30 and 15.9 give 100 + 20 + 30 + 15 =
            // 165.
            var result = 0;
            result += BaseMaxHp;
            result += BaseMaxMp;
            result += BaseAttack;
            result += BaseSpeed;

            return result;
        }

        public int CardNumber { get; set; }

        public int CharacterId { get; set; }

        public int CardType { get; set; }

        public string CharacterName { get; set; }

        public Rarity Rarity { get; set; }

        public double Cost { get; set; }

        public Element Element { get; set; }

        public string IllustratorName { get; set; }

        public string CvName { get; set; }

        public string ImagePath { get; set; }

        public string PublicationDate { get; set; }

        /// <summary>
        /// Holds six stat values at positions 0 to 5, in CardParameter order starting from MAX_HP.
        /// Entries are nullable, but every accessor that reads them calls Value.
        /// </summary>
        public List<double?> BaseStatus { get; set; }

        public List<double?> LimitStatus { get; set; }

        public int? LimitBreakMaxLevel { get; set; }

        /// <summary>
        /// Per-stat limit-break values, read only through GetLimitBreakStatus, which ignores the
        /// list unless it has exactly six entries.
        /// </summary>
        public List<double?> LimitBreak { get; set; }

        public List<Rarity?> LimitBreakTargetRarity { get; set; }

        public Element? LimitBreakTargetElement { get; set; }

        public int? ArousalCardNumber { get; set; }

        public List<int?> BaseElementResistance { get; set; }

        public List<int?> BaseStateResistance { get; set; }

        public int SkillId { get; set; }

        public int? SkillLevel { get; set; }

        public int? AbilityId { get; set; }

        public int? CollaboId { get; set; }

        public override string ToString()
        {
            // Writes fields in constructor order under snake_case keys. Nullable and reference
            // fields that are null are written as the literal null, and lists are written element
            // by element. HasBeenArousal is not part of the output.
            string[] fields = new string[]
            {
                "\"card_number\":" + JsonExtensions.ToJson(CardNumber),
                "\"character_id\":" + JsonExtensions.ToJson(CharacterId),
                "\"card_type\":" + JsonExtensions.ToJson(CardType),
                "\"character_name\":" + JsonExtensions.ToJson(CharacterName),
                "\"rarity\":" + JsonExtensions.ToJson(Rarity),
                "\"cost\":" + JsonExtensions.ToJson(Cost),
                "\"element\":" + JsonExtensions.ToJson(Element),
                "\"illustrator_name\":" + JsonExtensions.ToJson(IllustratorName),
                "\"cv_name\":" + (CvName != null ? JsonExtensions.ToJson(CvName) : "null"),
                "\"image_path\":" + (ImagePath != null ? JsonExtensions.ToJson(ImagePath) : "null"),
                "\"publication_date\":" + (PublicationDate != null ? JsonExtensions.ToJson(PublicationDate) : "null"),
                "\"base_status\":" + (BaseStatus != null ? "[" + string.Join(",", BaseStatus.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]" : "null"),
                "\"limit_status\":" + (LimitStatus != null ? "[" + string.Join(",", LimitStatus.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]" : "null"),
                "\"limit_break_max_level\":" + (LimitBreakMaxLevel.HasValue ? JsonExtensions.ToJson(LimitBreakMaxLevel) : "null"),
                "\"limit_break\":" + (LimitBreak != null ? "[" + string.Join(",", LimitBreak.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]" : "null"),
                "\"limit_break_target_rarity\":" + (LimitBreakTargetRarity != null ? "[" + string.Join(",", LimitBreakTargetRarity.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]" : "null"),
                "\"limit_break_target_element\":" + (LimitBreakTargetElement.HasValue ? JsonExtensions.ToJson(LimitBreakTargetElement) : "null"),
                "\"arousal_card_number\":" + (ArousalCardNumber.HasValue ? JsonExtensions.ToJson(ArousalCardNumber) : "null"),
                "\"base_element_resistance\":" + (BaseElementResistance != null ? "[" + string.Join(",", BaseElementResistance.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]" : "null"),
                "\"base_state_resistance\":" + (BaseStateResistance != null ? "[" + string.Join(",", BaseStateResistance.Select(i => JsonExtensions.ToJson(i)).ToArray()) + "]" : "null"),
                "\"skill_id\":" + JsonExtensions.ToJson(SkillId),
                "\"skill_level\":" + (SkillLevel.HasValue ? JsonExtensions.ToJson(SkillLevel) : "null"),
                "\"ability_id\":" + (AbilityId.HasValue ? JsonExtensions.ToJson(AbilityId) : "null"),
                "\"collabo_id\":" + (CollaboId.HasValue ? JsonExtensions.ToJson(CollaboId) : "null")
            };
            // Joins the key/value pairs with commas inside braces, producing one JSON object with
            // no whitespace.
            return "{" + string.Join(",", fields) + "}";
        }

        public CardCharacterMaster LoadJson(LitJson.Solleren.JsonData json)
        {
            // Returns whatever Parse builds from json; the values of this instance play no part.
            return Parse(json);
        }

        public static CardCharacterMaster Parse(string json)
        {
            // Parses the text with LitJson's JsonMapper first, then reuses the JsonData overload.
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }

        public static CardCharacterMaster Parse(LitJson.Solleren.JsonData jsonData)
        {
            // The typed null argument only selects the CardCharacterMaster overload of
            // JsonExtensions.Create.
            return JsonExtensions.Create(jsonData, (CardCharacterMaster)null);
        }

        public static List<CardCharacterMaster> ParseList(string json)
        {
            // Follows the same pattern as Parse, with a null of list type selecting the overload
            // that yields a list of cards.
            return JsonExtensions.Create(LitJson.Solleren.JsonMapper.ToObject(json), (List<CardCharacterMaster>)null);
        }
    }
}
