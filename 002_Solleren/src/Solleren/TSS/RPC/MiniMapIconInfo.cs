/*
 * Describes one minimap icon, made of a position, a color string, an icon type and a drawing
 * priority, and converts it to and from JSON. Parse, LoadJson and ParseList all end in Create, and
 * ToString writes the four values as a flat object.
 */
using System.Collections.Generic;
using System.Linq;
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public class MiniMapIconInfo : IJsonLoadable<MiniMapIconInfo>
    {
        public MiniMapIconInfo()
        {
        }

        public MiniMapIconInfo(Position position, string color, int iconType, int drawingPriority)
        {
            Position = position;
            Color = color;
            IconType = iconType;
            DrawingPriority = drawingPriority;
        }

        /// <summary>
        /// Position is a nested object; ToString writes its ToJson text inline as the value of
        /// "position".
        /// </summary>
        public Position Position { get; set; }
        public string Color { get; set; }
        public int IconType { get; set; }
        public int DrawingPriority { get; set; }

        public override string ToString()
        {
            string[] strList = {
                "\"position\":" + Position.ToJson(),
                "\"color\":" + Color.ToJson(),
                "\"icon_type\":" + IconType.ToJson(),
                "\"drawing_priority\":" + DrawingPriority.ToJson(),
            };
            return "{" + string.Join(",", strList) + "}";
        }

        public MiniMapIconInfo LoadJson(JsonData json)
        {
            return Parse(json);
        }

        public static MiniMapIconInfo Parse(string json)
        {
            return Parse(JsonMapper.ToObject(json));
        }

        public static MiniMapIconInfo Parse(JsonData jsonData)
        {
            return jsonData.Create((MiniMapIconInfo)null);
        }

        /// <summary>
        /// Parses a JSON array string into one MiniMapIconInfo per element, through the same Create
        /// path.
        /// </summary>
        public static List<MiniMapIconInfo> ParseList(string json)
        {
            return JsonMapper.ToObject(json).Create((List<MiniMapIconInfo>)null);
        }
    }
}
