/*
 * Holds a facility id, a level_required value, a count_required value and a boolean local flag,
 * with JSON conversion both ways. Text is parsed through JsonMapper.ToObject into Parse(JsonData),
 * which LoadJson forwards to, and ParseList reads a list of rows from one string. ToString writes
 * the four values as a flat JSON object.
 */
using LitJson.Solleren;
using System.Linq;
using System.Collections.Generic;
namespace Solleren.TSS.RPC
{
    public class DependenceFacilityMaster : IJsonLoadable<DependenceFacilityMaster>
    {
        /// <summary>
        /// default constructor
        /// </summary>
        public DependenceFacilityMaster()
        {
        }
        /// <summary>
        /// destructive constructor
        /// </summary>
        public DependenceFacilityMaster(int facilityId, int levelRequired, int countRequired, bool localFlg)
        {
            this.FacilityId = facilityId;
            this.LevelRequired = levelRequired;
            this.CountRequired = countRequired;
            // No argument is checked, so zero or negative level and count values are stored as
            // given.
            this.LocalFlg = localFlg;
        }

        /// <summary>
        /// facility_id
        /// </summary>
        public int FacilityId { get; set; }
        /// <summary>
        /// level_required
        /// </summary>
        public int LevelRequired { get; set; }
        /// <summary>
        /// count_required
        /// </summary>
        public int CountRequired { get; set; }
        /// <summary>
        /// local_flg
        /// </summary>
        public bool LocalFlg { get; set; }
    
        /// <summary>
        /// JSON文字列を取得します
        /// </summary>
        public override string ToString()
        {
            // All four fields are value types, so every key is always present. The order is
            // facility_id, level_required, count_required, local_flg.
            string[] elements = {
                "\"facility_id\":" + this.FacilityId.ToJson(),
                "\"level_required\":" + this.LevelRequired.ToJson(),
                "\"count_required\":" + this.CountRequired.ToJson(),
                "\"local_flg\":" + this.LocalFlg.ToJson(),
            };
            // With four pieces the join puts three commas between them inside the braces.
            return "{" + string.Join(",", elements) + "}";
        }
        public DependenceFacilityMaster LoadJson(JsonData json)
        {
            // Returns the result of Parse and leaves this instance unchanged.
            return Parse(json);
        }
    
        /// <summary>
        /// JSON文字列をパースメソッド
        /// </summary>
        public static DependenceFacilityMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
    
        /// <summary>
        /// LitJsonオブジェクトをパースメソッド
        /// </summary>
        public static DependenceFacilityMaster Parse(JsonData jsonData)
        {
            // The cast null only gives Create its target type.
            return jsonData.Create((DependenceFacilityMaster)null);
        }
    
        /// <summary>
        /// JSON リストをパースする
        /// </summary>
        public static List<DependenceFacilityMaster> ParseList(string json)
        {
            // Reads the text once and asks Create for a List of rows.
            return JsonMapper.ToObject(json).Create((List<DependenceFacilityMaster>)null);
        }
    }
}
