/*
 * Models a response with no fields. ToString always returns "{}", and both Parse overloads build
 * the object from JSON through Create.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class ProtectCardCharacterResponse : IJsonLoadable<ProtectCardCharacterResponse>
    {
        public override string ToString()
        {
            return "{}";
        }

        public ProtectCardCharacterResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static ProtectCardCharacterResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static ProtectCardCharacterResponse Parse(JsonData jsonData)
        {
            // The typed null only tells the compiler which type Create should build.
            return jsonData.Create((ProtectCardCharacterResponse)null);
        }
    }
}
