/*
 * Write-only string Text property; callers can set it but never read it.
 */
namespace Solleren.TSS.Models
{
    public interface IClipBoardController
    {
        string Text { set; }
    }
}
