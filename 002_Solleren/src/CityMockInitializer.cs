/*
 * Implements IMockInitializer with an InitializeMock call that performs no setup.
 */
using Solleren.TSS.Models;

public class CityMockInitializer : IMockInitializer
{
    public void InitializeMock()
    {
    }
}
