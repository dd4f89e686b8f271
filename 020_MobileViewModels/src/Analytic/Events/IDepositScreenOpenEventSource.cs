/*
 * Trigger-and-event pair for deposit screen openings: callers invoke Raise, handlers subscribe to
 * Raised.
 */
using System;

namespace Mobile.ViewModels.Analytic.Events
{
    public interface IDepositScreenOpenEventSource
    {
        event Action Raised;
        void Raise();
    }
}
