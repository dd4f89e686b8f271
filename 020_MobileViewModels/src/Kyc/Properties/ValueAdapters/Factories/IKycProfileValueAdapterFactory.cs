/*
 * Builds a typed value adapter from three delegates: one reads a value from IKycProfile, one
 * writes it back, and one reads the validity flag from IKycProfileValidityInformation.
 */
using System;
using Common.Domain.CId.ProfileManagement;

namespace Mobile.ViewModels.Kyc.Properties.ValueAdapters.Factories
{
    public interface IKycProfileValueAdapterFactory
    {
        IKycProfileValueAdapter<TValue> CreateAdapter<TValue>(
            Func<IKycProfile, TValue> valueGetter,
            Action<IKycProfile, TValue> valueSetter,
            Func<IKycProfileValidityInformation, bool> validityInformationValueGetter);
    }
}
