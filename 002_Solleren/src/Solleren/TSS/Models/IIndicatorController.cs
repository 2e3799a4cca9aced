/*
 * Begin and end calls that bracket a busy indicator.
 */
namespace Solleren.TSS.Models
{
    public interface IIndicatorController
    {
        void BeginIndicator();
        void EndIndicator();
    }
}
