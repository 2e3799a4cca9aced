/*
 * A single parameterless call that initializes mock state.
 */
namespace Solleren.TSS.Models
{
    public interface IMockInitializer
    {
        void InitializeMock();
    }
}
