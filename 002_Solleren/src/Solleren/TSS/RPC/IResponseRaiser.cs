/*
 * Lets a type raise its responded notification with the LitJson data it received.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public interface IResponseRaiser
    {
        void RaiseResponded(JsonData jsonData);
    }
}
