/*
 * Full-screen navigable page with a warning flag, a warning message and a parameterless
 * WarningsChanged event.
 */
using System;
using Mobile.ViewModels.Analytic;

namespace Mobile.ViewModels.Kyc
{
    public interface IViewModelWithWarnings : IFullScreenViewModel, INavigatableViewModel, IAnalyticIdProvider, ITitleProvider
    {
        bool HasWarnings { get; }

        string WarningMessage { get; }

        event Action WarningsChanged;
    }
}
