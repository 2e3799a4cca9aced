/*
 * Lets a type build a T from LitJson data through one LoadJson call.
 */
using LitJson.Solleren;

namespace Solleren.TSS.RPC
{
    public interface IJsonLoadable<T>
    {
        T LoadJson(JsonData json);
    }
}
