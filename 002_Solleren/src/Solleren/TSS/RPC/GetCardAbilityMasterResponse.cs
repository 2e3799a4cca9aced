/*
 * Holds the card ability master data as a list of CardAbilityMaster rows, filled from JSON by
 * Parse and turned back into a JSON object with one array by ToString.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class GetCardAbilityMasterResponse : IJsonLoadable<GetCardAbilityMasterResponse>
    {
        /// <summary>カードアビリティマスタ情報</summary>
        public List<CardAbilityMaster> CardAbilityMst { get; set; }

        public override string ToString()
        {
            // The rows keep their list order in the card_ability_mst array, and an empty list is
            // written as [].
            string[] strList = {
                "\"card_ability_mst\":[" + string.Join(",", CardAbilityMst.Select(i => i.ToJson()).ToArray()) + "]",
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public GetCardAbilityMasterResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetCardAbilityMasterResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetCardAbilityMasterResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetCardAbilityMasterResponse)null);
        }
    }
}
