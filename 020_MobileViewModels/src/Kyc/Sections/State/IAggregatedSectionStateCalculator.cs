/*
 * Collects property state providers into a single SectionState with a change event, and allows
 * providers to be removed and the state to be Reset.
 */
using System;
using Mobile.ViewModels.Kyc.Properties.State;

namespace Mobile.ViewModels.Kyc.Sections.State
{
    public interface IAggregatedSectionStateCalculator : IDisposable
    {
        event Action StateChanged;
        void AddStateProvider(IPropertyStateProvider stateProvider);
        void RemoveStateProvider(IPropertyStateProvider stateProvider);
        SectionState State { get; }

        void Reset();
    }
}
