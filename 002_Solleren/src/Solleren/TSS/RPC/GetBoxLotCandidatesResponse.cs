/*
 * Lists the candidates of a box lottery as BoxCandidate entries, parsed from JSON by Parse and
 * written back by ToString as an object with one array.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>呼び出し結果</summary>
    public class GetBoxLotCandidatesResponse : IJsonLoadable<GetBoxLotCandidatesResponse>
    {
        /// <summary>BOXガチャの候補</summary>
        public List<BoxCandidate> BoxCandidates { get; set; }

        public override string ToString()
        {
            // Each candidate goes through its own ToJson, and the results are joined by commas, so
            // three candidates give "box_candidates":[x,y,z].
            string[] strList = {
                "\"box_candidates\":[" + string.Join(",", BoxCandidates.Select(i => i.ToJson()).ToArray()) + "]",
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public GetBoxLotCandidatesResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetBoxLotCandidatesResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetBoxLotCandidatesResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetBoxLotCandidatesResponse)null);
        }
    }
}
