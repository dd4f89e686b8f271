/*
 * Defines a typed read-write value with an event for updates made on the server, layered over a
 * validity flag that has its own change event.
 */
using System;

namespace Mobile.ViewModels.Kyc.Properties.ValueAdapters
{
    public interface IKycProfileValueAdapter<TValue>: IValidityInformationAdapter
    {
        TValue Value { get; set; }

        event Action ValueUpdatedOnServer;
    }

    public interface IValidityInformationAdapter
    {
        bool IsValid { get; }

        event Action IsValidChanged;
    }
}
