/*
 * Maps a panel id and a facility id to and from a JSON object. The Parse overloads and ParseList
 * build objects through the Create extension, and ToString writes the two values back out under
 * hand-written snake_case keys.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class MaterialPanel : IJsonLoadable<MaterialPanel>
    {
        public MaterialPanel()
        {
        }

        public MaterialPanel(int panelId, int facilityId)
        {
            PanelId = panelId;
            FacilityId = facilityId;
        }

        public int PanelId { get; set; }
        public int FacilityId { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"panel_id\":" + PanelId.ToJson(),
                "\"facility_id\":" + FacilityId.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public MaterialPanel LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static MaterialPanel Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static MaterialPanel Parse(JsonData jsonData)
        {
            // Casting null to MaterialPanel only gives the compiler the target type for Create;
            // the null itself carries no data.
            return jsonData.Create((MaterialPanel)null);
        }

        public static List<MaterialPanel> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<MaterialPanel>)null);
        }
    }
}
