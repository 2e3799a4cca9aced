/*
 * Holds the card list from get_sub_world_card_character. Text input passes through
 * JsonMapper.ToObject and JsonExtensions.Create, and ToString writes the cards as a JSON array or
 * as null.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// get_sub_world_card_characterのレスポンス情報
    /// </summary>
    public class GetSubWorldCardCharacterResponse : IJsonLoadable<GetSubWorldCardCharacterResponse>
    {
        /// <summary>
        /// カード情報
        /// </summary>
        public List<CardCharacter> Card { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // Each card renders itself through ToJson; for a null list the whole value is the
            // literal null rather than [].
            entries.Add("\"card\":" + (Card != null ? "[" + string.Join(",", Card.Select(i => i.ToJson()).ToArray()) + "]" : "null"));

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public GetSubWorldCardCharacterResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetSubWorldCardCharacterResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetSubWorldCardCharacterResponse Parse(JsonData jsonData)
        {
            // The typed null tells the call which response type to produce.
            return JsonExtensions.Create(jsonData, (GetSubWorldCardCharacterResponse)null);
        }
    }
}
