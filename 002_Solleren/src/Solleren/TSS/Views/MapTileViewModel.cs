/*
 * Maps tile data to a sprite rectangle in the map tile table and to a display element index. A
 * dynamic sprite type in the tile detail overrides everything; otherwise the tile type and its
 * power pick a ranked sprite. GetTileElement takes the element from the tile, from an NPC card
 * master entry, or gives -1.
 */
using System;
using Solleren.Extensions;
using Solleren.TSS.Constant;
using Solleren.TSS.Map;
using Solleren.TSS.Models;
using Solleren.TSS.RPC;
using UnityEngine;
using Object = System.Object;

namespace Solleren.TSS.Views
{
    public class MapTileViewModel
    {
        /// <summary>
        /// Power bands for resource tiles: 1 gives Plain1, any other value below 3 (including 0 or
        /// negatives) gives Plain2, 3 to 4 rank 1, 5 to 7 rank 2, 8 and above rank 3.
        /// </summary>
        private const int RankPowerThresholdlowest = 1;
        private const int RankPowerThresholdLow = 3;
        private const int RankPowerThresholdMiddle = 5;
        private const int RankPowerThresholdHigh = 8;

        public static Rect GetSpritePosition(MapTileData data)
        {
            var type = GetMapTileSpriteType(data);
            // The sprite type is used as the key into the shared constant table of UV rectangles.
            return Constants.MapTileSpritePositionsTable[type];
        }

        public static Rect LoadingSpritePosition
        {
            get { return Constants.MapTileSpritePositionsTable[MapTileSpriteType.Base]; }
        }

        public static Rect BlockSpritePosition
        {
            get { return Constants.MapTileSpritePositionsTable[MapTileSpriteType.Block]; }
        }

        static MapTileSpriteType GetMapTileSpriteType(MapTileData data)
        {
            if (null != data.Detail)
            {
                // A dynamic type in the detail is cast straight to the enum and skips the type and
                // power ranking entirely.
                if (data.Detail.DynamicMapTileSpriteType.HasValue)
                    return (MapTileSpriteType) data.Detail.DynamicMapTileSpriteType.Value;
            }

            return GetMapTileSpriteType(data.TileType, data.TileElement, data.TilePower);
        }

        static MapTileSpriteType GetMapTileSpriteType(
            MapTileData.Type tileType, MapTileData.Element element, int power)
        {
            switch (tileType)
            {
                case MapTileData.Type.Money:
                    // E.g. a Money tile with power 6 fails the first three tests and returns
                    // Gold2; with power 9 it returns Gold3.
                    if (power == RankPowerThresholdlowest) return MapTileSpriteType.Plain1;
                    else if (power < RankPowerThresholdLow) return MapTileSpriteType.Plain2;
                    else if (power < RankPowerThresholdMiddle) return MapTileSpriteType.Gold1;
                    else if (power < RankPowerThresholdHigh) return MapTileSpriteType.Gold2;
                    else return MapTileSpriteType.Gold3;

                case MapTileData.Type.Mana:
                    if (power == RankPowerThresholdlowest) return MapTileSpriteType.Plain1;
                    else if (power < RankPowerThresholdLow) return MapTileSpriteType.Plain2;
                    else if (power < RankPowerThresholdMiddle) return MapTileSpriteType.Mana1;
                    else if (power < RankPowerThresholdHigh) return MapTileSpriteType.Mana2;
                    else return MapTileSpriteType.Mana3;

                case MapTileData.Type.Composite:
                    if (power == RankPowerThresholdlowest) return MapTileSpriteType.Plain1;
                    else if (power < RankPowerThresholdLow) return MapTileSpriteType.Plain2;
                    else if (power < RankPowerThresholdMiddle) return MapTileSpriteType.Composite1;
                    else if (power < RankPowerThresholdHigh) return MapTileSpriteType.Composite2;
                    else return MapTileSpriteType.Composite3;

                // These fixed tile types ignore power and element.
                case MapTileData.Type.Crystal:
                    return MapTileSpriteType.Crystal;

                case MapTileData.Type.Barren:
                    return MapTileSpriteType.Barren;

                case MapTileData.Type.NpcCastle:
                    return MapTileSpriteType.NpcCastle;

                case MapTileData.Type.NpcFort:
                    return MapTileSpriteType.NpcFort;

                case MapTileData.Type.Cathedral:
                    return MapTileSpriteType.Cathedral;

                case MapTileData.Type.Temple:
                    return MapTileSpriteType.Temple;

                // Unlisted types fall back to Base, the same rectangle that LoadingSpritePosition
                // returns.
                default:
                    return MapTileSpriteType.Base;
            }
        }

        /// <summary>
        /// Returns a zero-based element index or -1. Without detail, TileElement minus one is used,
        /// so enum value 1 becomes 0. With detail, an enemy card number looks up the NPC card
        /// master's element; a village of type 3 without a card falls back to the tile element; any
        /// other village gives -1.
        /// </summary>
        public static int GetTileElement(MapTileData tile)
        {
            int element;
            if (tile.Detail == null)
            {
                element = (int) tile.TileElement - 1;
            }
            else
            {
                var cardNumber = tile.Detail.SimpleVillage.EnemyCardNumber;
                if (cardNumber.HasValue)
                {
                    var card = GameModel.Current.Master.GetNPCCardMaster(cardNumber.Value);
                    element = card.Element.Index();
                }
                else if (tile.Detail.SimpleVillage.VillageType == 3)
                {
                    element = (int) tile.TileElement - 1;
                }
                else
                {
                    element = -1;
                }
            }

            return element;
        }
    }

    /// <summary>
    /// Pairs one sprite type with its UV rectangle; both public fields are set only by the
    /// constructor.
    /// </summary>
    public class MapTileSpritePositionsTable
    {
        public MapTileSpriteType MapTileSpriteType;
        public Rect SpriteUVs;

        public MapTileSpritePositionsTable(MapTileSpriteType mapTileSpriteType, Rect spriteUVs)
        {
            MapTileSpriteType = mapTileSpriteType;
            SpriteUVs = spriteUVs;
        }
    }
}
