/*
 * Implements IMockInitializer with an InitializeMock call that performs no setup.
 */
using Solleren.TSS.Models;

public class MedalPrizeMockInitializer : IMockInitializer
{
    public void InitializeMock()
    {
    }
}
