/*
 * Reads and writes a key as a single string value.
 */
namespace Solleren.TSS.Models
{
    public interface IApKey
    {
        string Read();
        void Write(string apKey);
    }
}
