/*
 * Declares an EventDrivenBehavior subclass that adds no members of its own.
 */
using Solleren.TSS.Infrastructure;
using Solleren.TSS.Models;

public class WorldPresentBoxController : EventDrivenBehavior
{
}
