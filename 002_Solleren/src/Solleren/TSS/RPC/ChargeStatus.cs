/*
 * Holds a charge group id and a valid date kept as text, and converts the pair to and from JSON.
 * Parse(string) goes through JsonMapper.ToObject to Parse(JsonData), the method that LoadJson also
 * forwards to. ToString writes charge_group_id and then valid_date.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    public class ChargeStatus : IJsonLoadable<ChargeStatus>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public ChargeStatus()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public ChargeStatus(int chargeGroupId, string validDate)
        {
            this.ChargeGroupId = chargeGroupId;
            // ValidDate is stored as a string, so no date format is checked or parsed here.
            this.ValidDate = validDate;
        }

        /// <summary>
        /// charge_group_id
        /// </summary>
        public int ChargeGroupId { get; set; }
        /// <summary>
        /// valid_date
        /// </summary>
        public string ValidDate { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // ValidDate is passed to ToJson with no null test.
            string[] elements = {
                "\"charge_group_id\":" + this.ChargeGroupId.ToJson(),
                "\"valid_date\":" + this.ValidDate.ToJson(),
            };
            // The result has the form {"charge_group_id":…,"valid_date":…}.
            return "{" + string.Join(",", elements) + "}";
        }
        public ChargeStatus LoadJson(JsonData json)
        {
            // Returns the result of Parse and does not change this instance.
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static ChargeStatus Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static ChargeStatus Parse(JsonData jsonData)
        {
            return jsonData.Create((ChargeStatus)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<ChargeStatus> ParseList(string json)
        {
            // Reads the text once and asks Create for a List of entries.
            return JsonMapper.ToObject(json).Create((List<ChargeStatus>)null);
        }
    }
}
