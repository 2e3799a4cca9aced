/*
 * Models a response with no fields. ToString always returns "{}", and Parse builds the object from
 * JSON text or JsonData through Create.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class SeeDungeonReportResponse : IJsonLoadable<SeeDungeonReportResponse>
    {
        public override string ToString()
        {
            return "{}";
        }

        public SeeDungeonReportResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static SeeDungeonReportResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static SeeDungeonReportResponse Parse(JsonData jsonData)
        {
            // The typed null only names the type for Create.
            return jsonData.Create((SeeDungeonReportResponse)null);
        }
    }
}
