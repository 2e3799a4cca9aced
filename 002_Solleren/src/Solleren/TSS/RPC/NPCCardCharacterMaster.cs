/*
 * Carries the master data for one NPC card (card number, character, rarity, cost and element) and
 * exposes it through ICardCharacterMaster. Instances come from the full constructor or from the
 * static Parse helpers, which convert LitJson data through JsonExtensions.Create. ToString turns
 * an instance back into a JSON object with snake_case keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    // npc_card_character_master
    public class NPCCardCharacterMaster : ICardCharacterMaster, IJsonLoadable<NPCCardCharacterMaster>
    {
        #region Constructor
        public NPCCardCharacterMaster()
        {
        }
        /// <summary>
        /// Cost is a double, so fractional costs are kept as given.
        /// </summary>
        public NPCCardCharacterMaster(int cardNumber, int characterId, string characterName, Rarity rarity, double cost, Element element)
        {
            CardNumber = cardNumber;
            CharacterId = characterId;
            CharacterName = characterName;
            Rarity = rarity;
            Cost = cost;
            Element = element;
        }
        #endregion

        #region Properties
        #endregion

        #region Instance Properties
        /// <summary>
        /// エリア制圧情報（火掌握率等）を持つカード番号
        /// </summary>
        public int CardNumber { get; set; }

        /// <summary>
        /// キャラクター番号
        /// </summary>
        public int CharacterId { get; set; }

        /// <summary>
        /// カード名
        /// </summary>
        public string CharacterName { get; set; }

        /// <summary>
        /// レア度マスタ番号
        /// </summary>
        public Rarity Rarity { get; set; }

        /// <summary>
        /// カードのコスト
        /// </summary>
        public double Cost { get; set; }

        /// <summary>
        /// カードの属性
        /// </summary>
        public Element Element { get; set; }
        #endregion

        #region Instance Methods
        /// <summary>
        /// Rarity and Element are cast to System.Enum before ToJson, so the call binds to a ToJson
        /// that accepts System.Enum rather than one for the concrete enum type. Numeric fields are
        /// written through their own overloads.
        /// </summary>
        public override string ToString()
        {
            var items = new string[] { 
                "\"card_number\":" + CardNumber.ToJson(),
                "\"character_id\":" + CharacterId.ToJson(),
                "\"character_name\":" + CharacterName.ToJson(),
                "\"rarity\":" + (Rarity as System.Enum).ToJson(),
                "\"cost\":" + Cost.ToJson(),
                "\"element\":" + (Element as System.Enum).ToJson(),
            }
            ;
            return "{" + string.Join(",", items) + "}";
        }
        #endregion

        #region IJsonLoadable メンバ

        /// <summary>
        /// Builds a new object from json and leaves this instance unchanged.
        /// </summary>
        public NPCCardCharacterMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        #endregion

        #region Static Methods
        public static NPCCardCharacterMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static NPCCardCharacterMaster Parse(JsonData jsonData)
        {
            // The cast null only carries the target type into the call.
            return JsonExtensions.Create(jsonData, (NPCCardCharacterMaster)null);
        }
        public static List<NPCCardCharacterMaster> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), (List<NPCCardCharacterMaster>)null);
        }
        #endregion
    }
}
