/*
 * Card for the overview tab. It creates the main details view model for the context's provider and
 * stores the symbol translator's rendering of the USD code for display. Disposing the card
 * disposes the main details view model.
 */
using Common.ViewModels.Threading;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.LocalizedStrings.Symbols;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview 
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProviderDetailsCardViewModel))]
    public class StrategyProviderDetailsCardViewModel
        : ViewModel, IStrategyProviderDetailsCardViewModel
    {
        private const string UsdCode = "USD";

        public StrategyProviderDetailsCardViewModel(IStrategyProviderContext strategyProviderContext, IFactory<IStrategyProvider, IStrategyProviderMainDetailsViewModel> strategyProviderMainDetailsViewModelFactory, ISymbolNameTranslatorService symbolNameTranslatorService)
        {
            MainDetailsViewModel = strategyProviderMainDetailsViewModelFactory.Create(strategyProviderContext.StrategyProvider);
            // Translated once at construction with false as the second argument; the raw code is
            // never exposed.
            UsdCurrencyCode = symbolNameTranslatorService.Translate(UsdCode, false);
        }

        public string UsdCurrencyCode { get; }

        public IStrategyProviderMainDetailsViewModel MainDetailsViewModel { get; }

        public void Dispose()
        {
            MainDetailsViewModel.Dispose();
        }
    }
}
