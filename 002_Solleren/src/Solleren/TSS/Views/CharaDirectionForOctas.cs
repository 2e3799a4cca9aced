/*
 * Numbers eight facing directions counterclockwise from Right, so each step turns 45 degrees. For
 * example, Down is 6, or 270 degrees.
 */
namespace Solleren.TSS.Views
{
    public enum CharaDirectionForOctas
    {
        Right = 0,
        RightUp = 1,
        Up = 2,
        LeftUp = 3,
        Left = 4,
        LeftDown = 5,
        Down = 6,
        RightDown = 7,
    }
}
