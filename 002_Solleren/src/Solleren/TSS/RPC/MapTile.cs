/*
 * Data object for one map tile. It holds coordinates, optional sprite and relation types, a panel
 * pattern id, an optional protection end date and the village on the tile, and it converts to and
 * from JSON like the other RPC types here.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class MapTile : IMapTile, IJsonLoadable<MapTile>
    {
        public MapTile()
        {
        }

        public MapTile(int mapTileX, int mapTileY, int? dynamicMapTileSpriteType, int? relationType, int panelPatternId, string protectEndDate, SimpleVillage village)
        {
            MapTileX = mapTileX;
            MapTileY = mapTileY;
            DynamicMapTileSpriteType = dynamicMapTileSpriteType;
            RelationType = relationType;
            PanelPatternId = panelPatternId;
            ProtectEndDate = protectEndDate;
            this.Village = village;
        }

        /// <summary>
        /// Exposes Village through the IMapTile interface as ISimpleVillage; it is null when the
        /// tile has no village.
        /// </summary>
        public ISimpleVillage SimpleVillage
        {
            get { return Village; }
        }

        public int MapTileX { get; set; }
        public int MapTileY { get; set; }
        public int? DynamicMapTileSpriteType { get; set; }
        public int? RelationType { get; set; }
        public int PanelPatternId { get; set; }
        /// <summary>
        /// Kept as the raw string; nothing here parses it into a date.
        /// </summary>
        public string ProtectEndDate { get; set; }
        public SimpleVillage Village { get; set; }

        /// <summary>
        /// Absent optional values are written as null, and the village is serialized through its
        /// own ToJson.
        /// </summary>
        public override string ToString()
        {
          var jsonElements = new[] {
            "\"map_tile_x\":" + MapTileX.ToJson(),
            "\"map_tile_y\":" + MapTileY.ToJson(),
            "\"dynamic_map_tile_sprite_type\":" + (DynamicMapTileSpriteType.HasValue ? DynamicMapTileSpriteType.ToJson() : "null"),
            "\"relation_type\":" + (RelationType.HasValue ? RelationType.ToJson() : "null"),
            "\"panel_pattern_id\":" + PanelPatternId.ToJson(),
            "\"protect_end_date\":" + (ProtectEndDate != null ? ProtectEndDate.ToJson() : "null"),
            "\"village\":" + (this.Village != null ? this.Village.ToJson() : "null"),
          };
          return "{" + String.Join(",", jsonElements) + "}";
        }

        /// <summary>
        /// Returns a new instance rather than filling this one.
        /// </summary>
        public MapTile LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static MapTile Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// The null default only selects MapTile as JsonExtensions.Create's result type.
        /// </summary>
        public static MapTile Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(MapTile));
        }

        public static List<MapTile> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), default(List<MapTile>));
        }
    }
}
