/*
 * Holds the card character master data as a list of CardCharacterMaster rows, built from JSON by
 * Parse and written back by ToString under a single card_character_mst array.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class GetCardCharacterMasterResponse : IJsonLoadable<GetCardCharacterMasterResponse>
    {
        /// <summary>カードキャラクターマスタ情報</summary>
        public List<CardCharacterMaster> CardCharacterMst { get; set; }

        public override string ToString()
        {
            // Row order is kept as in the list, each row goes through its own ToJson, and an empty
            // list gives an empty array.
            string[] strList = {
                "\"card_character_mst\":[" + string.Join(",", CardCharacterMst.Select(i => i.ToJson()).ToArray()) + "]",
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public GetCardCharacterMasterResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetCardCharacterMasterResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetCardCharacterMasterResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetCardCharacterMasterResponse)null);
        }
    }
}
