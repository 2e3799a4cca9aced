/*
 * Carries the card characters offered for strife deck building under the JSON key "cards".
 * Parse(string) converts text with JsonMapper.ToObject and passes it to Parse(JsonData), whose
 * Create call builds the object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class GetCardsForStrifeDeckBuildingResponse : IJsonLoadable<GetCardsForStrifeDeckBuildingResponse>
    {
        public List<CardCharacter> Cards { get; set; }

        /// <summary>
        /// An unset Cards list is written as null and an empty one as []. Otherwise each card's
        /// ToJson text is comma-joined in brackets.
        /// </summary>
        public override string ToString()
        {
            string[] strList = {
                "\"cards\":" + (Cards != null ? "[" + string.Join(",", Cards.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public GetCardsForStrifeDeckBuildingResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetCardsForStrifeDeckBuildingResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetCardsForStrifeDeckBuildingResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetCardsForStrifeDeckBuildingResponse)null);
        }
    }
}
