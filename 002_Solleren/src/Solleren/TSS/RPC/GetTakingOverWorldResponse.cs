/*
 * Holds what get_taking_over_world returns for a carry-over: a world list, a CP count, an optional
 * item list and a card count. Parse builds the object from text or JsonData through
 * JsonExtensions.Create, and ToString writes the four keys in declaration order.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// get_taking_over_worldのレスポンス情報
    /// </summary>
    public class GetTakingOverWorldResponse : IJsonLoadable<GetTakingOverWorldResponse>
    {
        /// <summary>
        /// 引継ぎワールド情報
        /// </summary>
        public List<TakingOverWorldInfo> TakingOverWorld { get; set; }

        /// <summary>
        /// CP数
        /// </summary>
        public int Cp { get; set; }

        /// <summary>
        /// アイテム一覧
        /// </summary>
        public List<TakingOverWorldItem> TakingOverItems { get; set; }

        /// <summary>
        /// カード数
        /// </summary>
        public int TakingOverCardNum { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            // The world list is always bracketed with no null branch; an empty list prints
            // "taking_over_world":[].
            entries.Add("\"taking_over_world\":[" + string.Join(",", TakingOverWorld.Select(i => i.ToJson()).ToArray()) + "]");
            entries.Add("\"cp\":" + Cp.ToJson());
            // Only the item list is null-checked; with TakingOverItems null the entry reads
            // "taking_over_items":null, while an empty list reads [].
            entries.Add("\"taking_over_items\":" + (TakingOverItems != null ? "[" + string.Join(",", TakingOverItems.Select(i => i.ToJson()).ToArray()) + "]" : "null"));
            // Both counts are non-nullable ints, so they always print a number.
            entries.Add("\"taking_over_card_num\":" + TakingOverCardNum.ToJson());

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public GetTakingOverWorldResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetTakingOverWorldResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static GetTakingOverWorldResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (GetTakingOverWorldResponse)null);
        }
    }
}
