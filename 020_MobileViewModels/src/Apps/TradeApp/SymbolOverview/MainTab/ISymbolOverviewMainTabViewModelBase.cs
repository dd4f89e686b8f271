/*
 * Describes the common base of the symbol overview main tab. It exposes view models for the chart,
 * sentiment, news, description, Autochartist, details, trade statistics, market hours and leverage
 * cards. It is an active-state tab that also has analytics id, title, action button and tutorial
 * roles. The quick trade and regular trade main tabs each extend it with their own main card type.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    using Cards;
    using Cards.Autochartists;
    using Cards.Details;
    using Cards.Main;
    using Analytic;
    using Common.Domain;
    using Common.ViewModels.Threading;
    using MvvmCross.Core.ViewModels;
    using Symbols.Info;
    using Tabs;
    using Common.ViewModels.SymbolInfo;
    using Main.ActionButton;
    using Tutorial;

    public interface ISymbolOverviewMainTabViewModelBase: ITabViewModelWithActiveState, IAnalyticIdProvider, ITitleProvider, IActionButtonOwner, IViewModelWithTutorial
    {
        ISymbolOverviewChartCardViewModel SymbolOverviewChartCardViewModel { get; }
        ISymbolOverviewSentimentsCardViewModel SymbolOverviewSentimentsCardViewModel { get; }
        ISymbolOverviewNewsCardViewModel SymbolOverviewNewsCardViewModel { get; }
        ISymbolOverviewSymbolDescriptionCardViewModel SymbolOverviewSymbolDescriptionCardViewModel { get; }
        ISymbolOverviewAutochartistsCardViewModel SymbolOverviewAutochartistsCardViewModel { get; }
        ISymbolOverviewDetailsCardViewModel SymbolOverviewDetailsCardViewModel { get; }
        ISymbolOverviewTradeStatisticsCardViewModel SymbolOverviewTradeStatisticsCardViewModel { get; }
        ISymbolOverviewMarketHoursCardViewModel SymbolOverviewMarketHoursCardViewModel { get; }
        ISymbolOverviewLeverageCardViewModel SymbolOverviewLeverageCardViewModel { get; }
        /// <summary>
        /// Card setup is a separate, parameterless call on the tab rather than part of the card
        /// properties.
        /// </summary>
        void InitializeCards();
    }
}
