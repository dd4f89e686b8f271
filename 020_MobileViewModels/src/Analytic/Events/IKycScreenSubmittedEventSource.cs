/*
 * Trigger-and-event pair for KYC submissions: callers invoke Raise, handlers subscribe to Raised.
 */
using System;

namespace Mobile.ViewModels.Analytic.Events
{
    public interface IKycScreenSubmittedEventSource
    {
        event Action Raised;
        void Raise();
    }
}
