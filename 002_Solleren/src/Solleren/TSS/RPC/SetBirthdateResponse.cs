/*
 * Response type for set_birthdate, which holds no fields. Parse runs the usual
 * text-to-JsonData-to-Create chain, and ToString always yields an empty object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    /// <summary>
    /// set_birthdateのレスポンス情報
    /// </summary>
    public class SetBirthdateResponse : IJsonLoadable<SetBirthdateResponse>
    {
        public override string ToString()
        {
            List<string> entries = new List<string>();

            // Joining an empty array gives an empty string, so ToString returns {}.
            return "{" + string.Join(",", entries.ToArray()) + "}";
        }

        public SetBirthdateResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static SetBirthdateResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }
        public static SetBirthdateResponse Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, (SetBirthdateResponse)null);
        }
    }
}
