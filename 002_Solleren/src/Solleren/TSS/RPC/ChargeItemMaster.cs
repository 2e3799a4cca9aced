/*
 * Holds one purchasable item record and converts it to and from JSON. ToString writes a JSON
 * object with snake_case keys, and the Parse methods and LoadJson build instances from JSON
 * through the LitJson mapper. The ItemId enum names item codes that callers cast to int, as
 * PurchaseAddCost does for its request.
 */
using System.Collections.Generic;

namespace Solleren.TSS.RPC
{
    public class ChargeItemMaster : IJsonLoadable<ChargeItemMaster>
    {
        public ChargeItemMaster()
        {
        }
        
        public ChargeItemMaster(int chargeItemId, string chargeItemName, int price, bool isSold, int? validDays, string chargeItemComment, int? groupId)
        {
            ChargeItemId = chargeItemId;
            ChargeItemName = chargeItemName;
            Price = price;
            IsSold = isSold;
            ValidDays = validDays;
            ChargeItemComment = chargeItemComment;
            GroupId = groupId;
        }
        
        /// <summary>
        /// The values are fixed codes and are not contiguous. Callers send them as ints, so
        /// changing a number changes what is requested. The last member sits out of numeric order,
        /// which does not affect its value.
        /// </summary>
        public enum ItemId
        {
            CODE_CHARGE_ITEM_GACHA_GOLD = 1,
            CODE_CHARGE_ITEM_GACHA_SILVER = 2,
            CODE_CHARGE_ITEM_MATERIAL_BONUS_MONEY_SHORT = 3,
            CODE_CHARGE_ITEM_MATERIAL_BONUS_MONEY_LONG = 4,
            CODE_CHARGE_ITEM_MATERIAL_BONUS_MANA_SHORT = 5,
            CODE_CHARGE_ITEM_MATERIAL_BONUS_MANA_LONG = 6,
            CODE_CHARGE_ITEM_GACHA_GOLD_FIRST = 7,
            CODE_CHARGE_ITEM_DUNGEON_WIN = 8,
            CODE_CHARGE_ITEM_ADD_QUEUE = 15,
            CODE_CHARGE_ITEM_EXEC_QUEUE = 16,
            CODE_CHARGE_ITEM_ADD_COST_SHORT = 18,
            CODE_CHARGE_ITEM_ADD_COST_LONG = 19,
            CODE_CHARGE_ITEM_LEARN_SKILL = 24,
            CODE_CHARGE_ITEM_IMMEDIATE_RETURN = 26,
            CODE_CHARGE_ITEM_ADD_USER_CARD = 36,
            CODE_CHARGE_ITEM_REDUCE_TIME_OF_DUNGEON = 40,
            CODE_CHARGE_ITEM_SKILL_STOCK = 27,
        }
        
        public int ChargeItemId { get; set; }
        
        public string ChargeItemName { get; set; }
        
        public int Price { get; set; }
        
        public bool IsSold { get; set; }
        
        public int? ValidDays { get; set; }
        
        public string ChargeItemComment { get; set; }
        
        public int? GroupId { get; set; }
        
        public override string ToString()
        {
            // Keys are written in a fixed order, and the three nullable fields are written as the
            // null literal when they hold no value.
            List<string> paramList = new List<string>
            {
                "\"charge_item_id\":" + ChargeItemId.ToJson(),
                "\"charge_item_name\":" + ChargeItemName.ToJson(),
                "\"price\":" + Price.ToJson(),
                "\"is_sold\":" + IsSold.ToJson(),
                "\"valid_days\":" + (ValidDays == null ? "null" : ValidDays.ToJson()),
                "\"charge_item_comment\":" + (ChargeItemComment == null ? "null" : ChargeItemComment.ToJson()),
                "\"group_id\":" + (GroupId == null ? "null" : GroupId.ToJson()),
            };
            // Joins the entries with commas and wraps them in braces, giving one JSON object with
            // no whitespace between entries.
            return "{" + string.Join(",", paramList.ToArray()) + "}";
        }

        public ChargeItemMaster LoadJson(LitJson.Solleren.JsonData json)
        {
            // Ignores the current instance's fields and returns a new object parsed from json.
            return Parse(json);
        }

        public static ChargeItemMaster Parse(string json)
        {
            return Parse(LitJson.Solleren.JsonMapper.ToObject(json));
        }

        public static ChargeItemMaster Parse(LitJson.Solleren.JsonData jsonData)
        {
            // The null cast to ChargeItemMaster only gives Create its target type.
            return jsonData.Create((ChargeItemMaster)null);
        }

        public static List<ChargeItemMaster> ParseList(string json)
        {
            // Parses the whole text and builds a list, with the typed null selecting the list
            // type.
            return LitJson.Solleren.JsonMapper.ToObject(json).Create((List<ChargeItemMaster>)null);
        }
    }
}
