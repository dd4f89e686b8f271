/*
 * Holds a stop-loss distance in pips as a decimal, an enabled flag, and a change event.
 */
using System;

namespace Mobile.Domain.Context
{
    public interface IStopLossContext
    {
        decimal PipsValue { get; set; }
        bool IsEnabled { get; set; }
        event Action ValueChanged;
    }
}
