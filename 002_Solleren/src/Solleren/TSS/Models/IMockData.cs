/*
 * Internal hook for putting a T-typed data value into a mock.
 */
namespace Solleren.TSS.Models
{
    internal interface IMockData<T>
    {
        void SetData(T data);
    }
}
