/*
 * Groups three lists of territories, under removing, removed and canceled, and converts them to
 * and from JSON. Parse, LoadJson and ParseList build objects through Create. ToString writes each
 * list as a JSON array and checks it for null itself instead of passing the list to a single
 * ToJson call.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class OperatedTerritoryInfo : IJsonLoadable<OperatedTerritoryInfo>
    {
        public OperatedTerritoryInfo()
        {
        }

        /// <summary>
        /// Stores the caller's list references as given, so later changes to those lists show up in
        /// this object.
        /// </summary>
        public OperatedTerritoryInfo(List<Territory> removingTerritory, List<Territory> removedTerritory, List<Territory> canceledTerritory)
        {
            RemovingTerritory = removingTerritory;
            RemovedTerritory = removedTerritory;
            CanceledTerritory = canceledTerritory;
        }

        public List<Territory> RemovingTerritory { get; set; }
        public List<Territory> RemovedTerritory { get; set; }
        public List<Territory> CanceledTerritory { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"removing_territory\":" + (RemovingTerritory != null ? "[" + string.Join(",", RemovingTerritory.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"removed_territory\":" + (RemovedTerritory != null ? "[" + string.Join(",", RemovedTerritory.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"canceled_territory\":" + (CanceledTerritory != null ? "[" + string.Join(",", CanceledTerritory.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public OperatedTerritoryInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static OperatedTerritoryInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static OperatedTerritoryInfo Parse(JsonData jsonData)
        {
            return jsonData.Create((OperatedTerritoryInfo)null);
        }

        public static List<OperatedTerritoryInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<OperatedTerritoryInfo>)null);
        }
    }
}
