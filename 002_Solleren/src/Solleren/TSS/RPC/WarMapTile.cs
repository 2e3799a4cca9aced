/*
 * Data object for a war map tile. It has the same fields as MapTile plus an optional TilePoint,
 * and holds a WarSimpleVillage in place of SimpleVillage. Because it implements IMapTile, code
 * written against that interface handles both tile kinds.
 */
using System;
using System.Collections.Generic;
using Solleren.TSS.Models;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class WarMapTile : IMapTile, IJsonLoadable<WarMapTile>
    {
        public WarMapTile()
        {
        }

        public WarMapTile(int mapTileX, int mapTileY, int? dynamicMapTileSpriteType, int? relationType, int panelPatternId, string protectEndDate, int? tilePoint, WarSimpleVillage village)
        {
            MapTileX = mapTileX;
            MapTileY = mapTileY;
            DynamicMapTileSpriteType = dynamicMapTileSpriteType;
            RelationType = relationType;
            PanelPatternId = panelPatternId;
            ProtectEndDate = protectEndDate;
            TilePoint = tilePoint;
            this.Village = village;
        }

        /// <summary>
        /// Returns Village typed as ISimpleVillage, which requires WarSimpleVillage to implement
        /// that interface; it is null when no village is on the tile.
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
        /// Raw string; it is not parsed into a date here.
        /// </summary>
        public string ProtectEndDate { get; set; }
        public int? TilePoint { get; set; }
        public WarSimpleVillage Village { get; set; }

        /// <summary>
        /// tile_point is written between protect_end_date and village, and absent optional values
        /// become null.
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
            "\"tile_point\":" + (TilePoint.HasValue ? TilePoint.ToJson() : "null"),
            "\"village\":" + (this.Village != null ? this.Village.ToJson() : "null"),
          };
          return "{" + String.Join(",", jsonElements) + "}";
        }

        /// <summary>
        /// Returns a new parsed tile; this instance is unchanged.
        /// </summary>
        public WarMapTile LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static WarMapTile Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        /// <summary>
        /// The null default only selects WarMapTile as the result type.
        /// </summary>
        public static WarMapTile Parse(JsonData jsonData)
        {
            return JsonExtensions.Create(jsonData, default(WarMapTile));
        }

        public static List<WarMapTile> ParseList(string json)
        {
            return JsonExtensions.Create(JsonMapper.ToObject(json), default(List<WarMapTile>));
        }
    }
}
