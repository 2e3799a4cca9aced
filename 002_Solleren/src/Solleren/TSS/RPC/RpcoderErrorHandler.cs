/*
 * Callback signature that carries an RPC error's type, message and target scene name.
 */
namespace Solleren.TSS.RPC
{
    public delegate void RpcoderErrorHandler(string errorType, string message, string targetScene);
}
