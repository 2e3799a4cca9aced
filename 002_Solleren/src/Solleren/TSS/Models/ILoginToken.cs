/*
 * Reads and writes a login token as a single string.
 */
namespace Solleren.TSS.Models
{
    public interface ILoginToken
    {
        string Read();
        void Write(string loginToken);
    }
}
