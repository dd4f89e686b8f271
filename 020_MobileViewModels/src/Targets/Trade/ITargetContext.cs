/*
 * Holds the current target and signals changes to it through a parameterless event.
 */
using Common.Domain.Targets;
using System;

namespace Mobile.ViewModels.Targets.Trade
{
    public interface ITargetContext
    {
        ITarget Target { get; }
        event Action Changed;
    }
}
