/*
 * Implements IMockInitializer with a method that sets up nothing.
 */
using Solleren.TSS.Models;

public class LotMockInitializer : IMockInitializer
{
    public void InitializeMock()
    {
    }
}
