/*
 * Implements IMockInitializer with an InitializeMock call that performs no setup.
 */
using Solleren.TSS.Models;

public class ChargeCPMockInitializer : IMockInitializer
{
    public void InitializeMock()
    {
    }
}
