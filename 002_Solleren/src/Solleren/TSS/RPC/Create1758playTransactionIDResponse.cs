/*
 * Wraps the transaction id returned by create_1758play_transaction_id. Text input goes through
 * JsonMapper.ToObject to JsonData and then to JsonExtensions.Create, and ToString renders Tid as a
 * one-key JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// create_1758play_transaction_idのレスポンス情報
    /// </summary>
    public class Create1758playTransactionIDResponse : IJsonLoadable<Create1758playTransactionIDResponse>
    {
        /// <summary>
        /// 1758playのトランザクションID
        /// </summary>
        public string Tid { get; set; }

        public override string ToString()
        {
            List<string> entries = new List<string>();
            entries.Add("\"tid\":" + Tid.ToJson());

            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        /// <summary>
        /// LoadJson meets the IJsonLoadable contract but never changes this instance, so callers
        /// must use the object it returns.
        /// </summary>
        public Create1758playTransactionIDResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static Create1758playTransactionIDResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static Create1758playTransactionIDResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (Create1758playTransactionIDResponse)null);
        }
    }
}
