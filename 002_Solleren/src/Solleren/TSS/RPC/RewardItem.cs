/*
 * Describes one reward (its type code, image, count, optional card number and display name) and
 * formats it for display and for JSON. RewardType is kept as a raw int, and RewardTypes names the
 * known codes. Both FormattedName and GetRewardTypesDescription take their text from Name.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;

namespace Solleren.TSS.RPC
{
    // reward_item
    public class RewardItem : IJsonLoadable<RewardItem>
    {
        #region Constructor
        public RewardItem()
        {
        }
        public RewardItem(int? rewardId, int rewardType, string imageId, int count, int? cardNumber, string name)
        {
            RewardId = rewardId;
            RewardType = rewardType;
            ImageId = imageId;
            Count = count;
            CardNumber = cardNumber;
            Name = name;
        }
        #endregion

        #region Types
        /// <summary>
        /// Values are explicit, so member order does not matter. The list jumps from Medal = 13 to
        /// CollaboPoint = 16, so a RewardType of 14 or 15 has no member here.
        /// </summary>
        public enum RewardTypes
		{
			Money 			= 1,		// 金
			Mana 			= 2,		// マナ
			Crystal 		= 3,		// 希少金属
			KP 				= 4,		// 工
			SP 				= 5,		// 商
			CP 				= 6,		// 兵
			TicketOfChampion= 7,		// チャンピオン召喚チケット
			TicketOfHero	= 8,        // ヒーロー召喚チケット
			TicketOfKnight	= 9,		// ナイト召喚チケット
			Card 			= 10,		// カード
			Fame 			= 11,		// 名声
			TicketOfGold	= 12,       // ゴールド召喚チケット
			Medal			= 13,       // メダル
            CollaboPoint    = 16,       // コラボレーションポイント
        }
        #endregion

        #region Properties

        /// <summary>
        /// Puts Name in place {0} and Count in place {1} of the shared WarRewardFormat text. For
        /// example, a format of "{0} x{1}" with Name "Mana" and Count 300 gives "Mana x300".
        /// </summary>
        public string FormattedName
        {
            get
            {
                return string.Format(TermDefinition.Instance.WarRewardFormat, Name, Count);
            }
        }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Returns Name directly without consulting RewardType.
        /// </summary>
        public string GetRewardTypesDescription()
        {
            return Name;
        }
        #endregion

        #region Instance Properties
        public int? RewardId { get; set; }
        public int RewardType { get; set; }
        public string ImageId { get; set; }
        public int Count { get; set; }
        public int? CardNumber { get; set; }
        public string Name { get; set; }
        #endregion

        #region Instance Methods
        /// <summary>
        /// RewardId, ImageId and CardNumber are checked for null and written as the literal null;
        /// the other fields go straight to ToJson.
        /// </summary>
        public override string ToString()
        {
            var items = new string[] { 
                "\"reward_id\":" +  (RewardId == null ? "null" : RewardId.ToJson()),
                "\"reward_type\":" + RewardType.ToJson(),
                "\"image_id\":" + (ImageId == null ? "null" : ImageId.ToJson()),
                "\"count\":" + Count.ToJson(),
                "\"card_number\":" + (CardNumber == null ? "null" : CardNumber.ToJson()),
                "\"name\":" + Name.ToJson(),
            }
            ;
            return "{" + string.Join(",", items) + "}";
        }
        #endregion

        #region IJsonLoadable メンバ

        /// <summary>
        /// Returns a new instance from Parse rather than filling this one.
        /// </summary>
        public RewardItem LoadJson(JsonData json)
        {
            return Parse(json);
        }

        #endregion

        #region Static Methods
        public static RewardItem Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static RewardItem Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (RewardItem)null);
        }
        public static List<RewardItem> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<RewardItem>)null);
        }
        #endregion
    }
}
