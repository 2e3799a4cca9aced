/*
 * Implements IMockInitializer with an InitializeMock call that performs no setup.
 */
using Solleren.TSS.Models;

public class CardMockInitializer : IMockInitializer
{
    public void InitializeMock()
    {
    }
}
