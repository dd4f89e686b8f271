/*
 * Works over a set of added property state providers like the aggregated calculator, but exposes
 * three booleans instead of one SectionState: completed, has errors and has warnings. Each boolean
 * has its own change event.
 */
using System;
using Mobile.ViewModels.Kyc.Properties.State;

namespace Mobile.ViewModels.Kyc.Sections.State
{
    public interface ISectionStateCalculator : IDisposable
    {
        event Action IsCompletedChanged;
        event Action HasWarningsChanged;
        event Action HasErrorsChanged;
        void AddStateProvider(IPropertyStateProvider stateProvider);
        void RemoveStateProvider(IPropertyStateProvider stateProvider);

        bool IsCompleted { get; }
        bool HasErrors { get; }
        bool HasWarnings { get; }

        void Reset();
    }
}
