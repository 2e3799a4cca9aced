/*
 * Sliced sprite settings: a read-only unclipped UV rect and size per pixel, plus settable borders,
 * stretching, tiling offset, center and texel sizing.
 */
using UnityEngine;
public interface ISlicedSprite
{
    Rect UnclippedUVRect { get; }
    float SizePerPixel { get; }
    bool StretchVertically { get; set; }
    bool StretchHorizontally { get; set; }
    Vector2 TopLeftBorder { get; set; }
    Vector2 BottomRightBorder { get; set; }
    Vector2 TilingOffset { get; set; }
    bool HasCenter { get; set; }
    Vector2 SizePerTexel { get; set; }
    bool PixelPerTexel { get; set; }
}
