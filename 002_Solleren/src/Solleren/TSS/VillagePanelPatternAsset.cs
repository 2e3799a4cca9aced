/*
 * Turns background ids and levels into resource paths. Two builders return city panel material
 * paths, and a lookup maps an id and level pair to a map panel material name plus the rectangle to
 * use with it. Numbers are written as two-digit zero-padded text, so id 3 and level 2 become
 * "0302".
 */
using System.Collections.Generic;
using Solleren.TSS.Models;
using UnityEngine;

namespace Solleren.TSS
{
    internal static class VillagePanelPatternAsset
    {
        /// <summary>
        /// Pairs a material name with its rectangle for one entry of the lookup.
        /// </summary>
        private class MapPanelPattern
        {
            public MapPanelPattern(string name, Rect rect)
            {
                this.name = name;
                this.rect = rect;
            }

            public string name;
            public Rect rect;
        }

		/// <param name="backgroundId">Background identifier.</param>
		/// <param name="backgroundLevel">Background level.</param>
		/// <param name="isExtraPanel">If set to <c>true</c> is extra panel.</param>
        public static string GetCityBasePanelResourcePath(int backgroundId, int backgroundLevel, bool isExtraPanel)
        {
            var level = 1;
            
            var isExtra = isExtraPanel ? "Extra" : string.Empty;

            // For example, id 3 with the extra flag set gives
            // "City/Materials/CityBaseExtraPanel_0301".
            var path = "City/Materials/CityBase" + isExtra + "Panel_" + backgroundId.ToString("D2") + level.ToString("D2");

            return path;
        }

		/// <param name="backgroundId">Background identifier.</param>
		/// <param name="backgroundLevel">Background level.</param>
		/// <param name="isExtraPanel">If set to <c>true</c> is extra panel.</param>
        public static string GetCityUpperPanelResourcePath(int backgroundId, int backgroundLevel, bool isExtraPanel)
        {
            backgroundId = 1;
            backgroundLevel = 1;

            var isExtra = isExtraPanel ? "Extra" : string.Empty;

            // With the extra flag clear, the path comes out as
            // "City/Materials/CityUpperPanel_0101".
            var path = "City/Materials/CityUpper" + isExtra + "Panel_" + backgroundId.ToString("D2") + backgroundLevel.ToString("D2");

            return path;
        }

		/// <param name="backgroundId">Background identifier.</param>
		/// <param name="backgroundLevel">Background level.</param>
		/// <param name="rect">Rect.</param>
        public static string GetMapPanelPatternAssetName(int backgroundId, int backgroundLevel, out Rect? rect)
        {
            // Width shared by every pattern rectangle. All entries have x 0 and height 0.5 and
            // differ only in name and in y, which is 0 or 0.5.
            var widthPercent = 0.9238281f;

            // "d2" pads to two digits, so an id of 100 or more gives three digits and matches no
            // key.
            var key = backgroundId.ToString("d2") + backgroundLevel.ToString("d2");

            // The table is built anew on each call. For example, id 2 with level 3 gives key
            // "0203", which maps to MapPanelPattern_02 at y 0.5.
            var patternNameDict = new Dictionary<string, MapPanelPattern>
            {
                {"0001", new MapPanelPattern("MapPanelPattern_01", new Rect(0, 0, widthPercent, 0.5f))},
                {"0101", new MapPanelPattern("MapPanelPattern_02", new Rect(0, 0, widthPercent, 0.5f))},
                {"0102", new MapPanelPattern("MapPanelPattern_02", new Rect(0, 0, widthPercent, 0.5f))},
                {"0103", new MapPanelPattern("MapPanelPattern_02", new Rect(0, 0, widthPercent, 0.5f))},
                {"0201", new MapPanelPattern("MapPanelPattern_02", new Rect(0, 0.5f, widthPercent, 0.5f))},
                {"0202", new MapPanelPattern("MapPanelPattern_02", new Rect(0, 0.5f, widthPercent, 0.5f))},
                {"0203", new MapPanelPattern("MapPanelPattern_02", new Rect(0, 0.5f, widthPercent, 0.5f))},
                {"0301", new MapPanelPattern("MapPanelPattern_05", new Rect(0, 0.5f, widthPercent, 0.5f))},
                {"0302", new MapPanelPattern("MapPanelPattern_05", new Rect(0, 0.5f, widthPercent, 0.5f))},
                {"0303", new MapPanelPattern("MapPanelPattern_05", new Rect(0, 0.5f, widthPercent, 0.5f))},
                {"0401", new MapPanelPattern("MapPanelPattern_05", new Rect(0, 0, widthPercent, 0.5f))},
                {"0402", new MapPanelPattern("MapPanelPattern_05", new Rect(0, 0, widthPercent, 0.5f))},
                {"0403", new MapPanelPattern("MapPanelPattern_05", new Rect(0, 0, widthPercent, 0.5f))},
            };

            // An unknown pair, such as id 5, returns null for both the name and the rect, so
            // callers must check the result.
            if (patternNameDict.ContainsKey(key))
            {
                rect = patternNameDict[key].rect;
                return "Map/Materials/" + patternNameDict[key].name;
            }

            rect = null;
            return null;
        }
    }
}
