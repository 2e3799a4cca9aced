/*
 * Holds the NPC card character master data as a list of NPCCardCharacterMaster rows, parsed from
 * JSON by Parse and written back by ToString as an object holding one array.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class GetNPCCardCharacterMasterResponse : IJsonLoadable<GetNPCCardCharacterMasterResponse>
    {
        /// <summary>カードキャラクターマスタ情報</summary>
        public List<NPCCardCharacterMaster> NpcCardCharacterMst { get; set; }

        public override string ToString()
        {
            // The array is named npc_card_character_mst and keeps the list order, so the first row
            // in the list comes first in the output.
            string[] strList = {
                "\"npc_card_character_mst\":[" + string.Join(",", NpcCardCharacterMst.Select(i => i.ToJson()).ToArray()) + "]",
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public GetNPCCardCharacterMasterResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetNPCCardCharacterMasterResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetNPCCardCharacterMasterResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetNPCCardCharacterMasterResponse)null);
        }
    }
}
