/*
 * Maps a JSON reply that carries no fields. ToString always yields "{}", and both Parse overloads
 * funnel into the JsonData one, where the Create call builds the object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class DeleteSkillResponse : IJsonLoadable<DeleteSkillResponse>
    {
        public override string ToString()
        {
            return "{}";
        }

        public DeleteSkillResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static DeleteSkillResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static DeleteSkillResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((DeleteSkillResponse)null);
        }
    }
}
