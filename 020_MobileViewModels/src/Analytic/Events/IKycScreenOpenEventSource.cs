/*
 * Trigger-and-event pair for KYC screen openings: callers invoke Raise, handlers subscribe to
 * Raised.
 */
using System;

namespace Mobile.ViewModels.Analytic.Events
{
    public interface IKycScreenOpenEventSource
    {
        event Action Raised;
        void Raise();
    }
}
