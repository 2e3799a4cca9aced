/*
 * Holds troop status entries plus an optional enemy combat power from a JSON reply. Both Parse
 * overloads meet in the JsonData one, and ToString writes the two fields back as a JSON object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class GetStrifeUnitTroopStatusResponse : IJsonLoadable<GetStrifeUnitTroopStatusResponse>
    {
        public List<UnitTroopStatus> UnitTroopStatus { get; set; }
        /// <summary>
        /// Nullable, so a reply may leave it without a value. ToString passes it to ToJson without
        /// a check.
        /// </summary>
        public int? EnemyCombatPower { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"unit_troop_status\":" + (UnitTroopStatus != null ? "[" + string.Join(",", UnitTroopStatus.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"enemy_combat_power\":" + EnemyCombatPower.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public GetStrifeUnitTroopStatusResponse LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static GetStrifeUnitTroopStatusResponse Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static GetStrifeUnitTroopStatusResponse Parse(JsonData jsonData)
        {
            return jsonData.Create((GetStrifeUnitTroopStatusResponse)null);
        }
    }
}
