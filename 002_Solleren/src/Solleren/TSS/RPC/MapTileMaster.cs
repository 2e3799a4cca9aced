/*
 * Describes one map tile kind: ids, panel counts, optional hourly money and mana, daily crystal,
 * material panels and an optional enemy card count. Instances come from the full constructor, from
 * Parse, or from ParseList for a JSON array. ToString writes all nine properties back under
 * snake_case keys.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class MapTileMaster : IJsonLoadable<MapTileMaster>
    {
        public MapTileMaster()
        {
        }

        /// <summary>
        /// Assigns each argument in order with no checks, so a nullable yield passed as null stays
        /// null.
        /// </summary>
        public MapTileMaster(int mapTileInfoId, int panelPatternId, int panelCount, int expandPanelCount, int? hourMoney, int? hourMana, int? dayCrystal, List<MaterialPanel> materialPanel, int? enemyCardNumber)
        {
            MapTileInfoId = mapTileInfoId;
            PanelPatternId = panelPatternId;
            PanelCount = panelCount;
            ExpandPanelCount = expandPanelCount;
            HourMoney = hourMoney;
            HourMana = hourMana;
            DayCrystal = dayCrystal;
            MaterialPanel = materialPanel;
            EnemyCardNumber = enemyCardNumber;
        }

        public int MapTileInfoId { get; set; }
        public int PanelPatternId { get; set; }
        public int PanelCount { get; set; }
        public int ExpandPanelCount { get; set; }
        /// <summary>
        /// HourMoney, HourMana, DayCrystal and EnemyCardNumber are nullable, so a tile can lack a
        /// value instead of having zero. Code reading them must handle the case with no value.
        /// </summary>
        public int? HourMoney { get; set; }
        public int? HourMana { get; set; }
        public int? DayCrystal { get; set; }
        public List<MaterialPanel> MaterialPanel { get; set; }
        public int? EnemyCardNumber { get; set; }

        public override string ToString()
        {
            // Only MaterialPanel gets a null check and array form here; the nullable ints go
            // straight to ToJson.
            string[] strList = {
                "\"map_tile_info_id\":" + MapTileInfoId.ToJson(),
                "\"panel_pattern_id\":" + PanelPatternId.ToJson(),
                "\"panel_count\":" + PanelCount.ToJson(),
                "\"expand_panel_count\":" + ExpandPanelCount.ToJson(),
                "\"hour_money\":" + HourMoney.ToJson(),
                "\"hour_mana\":" + HourMana.ToJson(),
                "\"day_crystal\":" + DayCrystal.ToJson(),
                "\"material_panel\":" + (MaterialPanel != null ? "[" + string.Join(",", MaterialPanel.Select(i => i.ToJson()).ToArray()) + "]" : "null"),
                "\"enemy_card_number\":" + EnemyCardNumber.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public MapTileMaster LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static MapTileMaster Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static MapTileMaster Parse(JsonData jsonData)
        {
            return jsonData.Create((MapTileMaster)null);
        }

        /// <summary>
        /// Builds the list in one Create call from the parsed array.
        /// </summary>
        public static List<MapTileMaster> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<MapTileMaster>)null);
        }
    }
}
