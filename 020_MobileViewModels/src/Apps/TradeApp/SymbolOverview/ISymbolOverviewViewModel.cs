/*
 * Describes the symbol overview page, a tabbed full-screen view model opened with
 * SymbolOverviewViewModelParameters. It also supports warm-up with those same parameters, async
 * and explicit initialization, validation and an action button. It exposes the symbol context and
 * a status message view model for the symbol.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    using MvvmCross.Core.ViewModels;
    using System.ComponentModel;
    using Analytic;
    using Domain.Context;
    using Main;
    using Navigation;
    using Tabs;
    using Validation;
    using Domain.Async;
    using Main.ActionButton;

    public interface ISymbolOverviewViewModel: ITabbedPageViewModel, IAnalyticIdProvider, IMvxViewModel, INotifyPropertyChanged, IInitializableViewModel, IWarmUpViewModel<SymbolOverviewViewModelParameters>, IFullScreenViewModelWithParameter<SymbolOverviewViewModelParameters>, ITitleProvider, IAsyncInitialization, IViewModelWithValidation, IActionButtonOwner
    {
        ISymbolStatusMessageForSymbolOverviewViewModel SymbolStatusMessageViewModel { get; }
        ISymbolContext SymbolContext { get; }
    }
}
