/*
 * Carries a list of war card ids under "card_ids". Parsing runs from text to JsonData to Create,
 * and ToString rebuilds the JSON by hand.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class GetWarCardsResponse : IJsonLoadable<GetWarCardsResponse>
    {
        public List<int?> CardIds { get; set; }

        /// <summary>
        /// The elements are int?, so single entries may hold no value. A null list prints as null,
        /// and three ids give a three-item array.
        /// </summary>
        public override string ToString()
        {
            string[] strList = {
                "\"card_ids\":" + (CardIds != null ? "[" + string.Join(",", CardIds.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public GetWarCardsResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetWarCardsResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetWarCardsResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetWarCardsResponse)null);
        }
    }
}
