/*
 * Describes one map tile. OutlineID packs the tile type into bits 8 to 11, the element into bits 4
 * to 7 and the power into bits 0 to 3. For example, 0x0325 reads as type Mana, element Water and
 * power 5.
 */
namespace Solleren.TSS.Map {
    using Solleren.TSS.RPC;

    public struct MapTileData {

        /// <summary>
        /// With -1 every bit is set, so all three fields read as 15; that is Element.None, but Type
        /// has no member for 15.
        /// </summary>
        public const int OutOfRangeOutline = -1;

        public int OutlineID { get; set; }
        public IMapTile Detail { get; set; }

        public Type TileType {
            get {
                return (Type) ((OutlineID & 0x0f00) >> 8);
            }
        }

        public Element TileElement {
            get {
                return (Element) ((OutlineID & 0x00f0) >> 4);
            }
        }

        public int TilePower {
            get {
                return OutlineID & 0x000f;
            }
        }
        public bool IsLoaded { get; set; }

        public enum Type {
            Composite = 1,
            Money = 2,
            Mana = 3,
            Crystal = 4,
            Barren = 5,
            Castle = 6,
            NpcCastle = 7,
            NpcFort = 8,
            Cathedral = 9,
            Temple = 10,
        }
        public enum Element {
            Fire = 1,
            Water = 2,
            Wind = 3,
            Earth = 4,
            Light = 5,
            Dark = 6,
            None = 15, // 0xf
        }
    }
}
