/*
 * Builds and owns the cards of a symbol overview tab for whatever symbol the shared symbol context
 * holds. The constructor only stores one factory per card and creates the toolbar provider and the
 * order action button. The cards themselves are made when InitializeCards calls CreateCards. When
 * the context's symbol changes, every card is disposed and a new set is built, and each card
 * property raises PropertyChanged as it is replaced so bound views pick up the new instance.
 * Derived tabs supply activation handling and can extend CreateCards and DisposeCards. Dispose
 * detaches from the context and releases the provider, the command and the cards.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab
{
    using System.Collections.Generic;

    using Common.Domain.Performance;
    using Common.Domain.Symbols;
    using Common.ViewModels.SymbolInfo;
    using Common.ViewModels.Threading;

    using Core.Container;
    using Core.Container.Attributes;

    using Mobile.Domain.Context;
    using Mobile.Domain.Tutorial;
    using Mobile.LocalizedStrings;
    using Mobile.ViewModels.Analytic;
    using Mobile.ViewModels.Apps.TradeApp.Orders;
    using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.ParametersFactory;
    using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards;
    using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Autochartists;
    using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details;
    using Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Main;
    using Mobile.ViewModels.Base;
    using Mobile.ViewModels.Main.ActionButton;
    using Mobile.ViewModels.Services.Performance;
    using Mobile.ViewModels.Symbols.Trade;
    using Mobile.ViewModels.TabToolbarItems;
    using Mobile.ViewModels.Tutorial;

    public abstract partial class SymbolOverviewMainTabViewModelBase : TabOrScreenViewModel, ISymbolOverviewMainTabViewModelBase
    {
        /// <summary>
        /// Card factories are kept for the life of the tab because every symbol change builds a new
        /// set of cards. Most are called with the symbol itself; the chart factory gets the symbol
        /// name and the details factory gets no argument.
        /// </summary>
        private readonly IFactory<ISymbol, ISymbolOverviewAutochartistsCardViewModel>
            _symbolOverviewAutochartistsCardViewModelFactory;

        private readonly IFactory<string, ISymbolOverviewChartCardViewModel> _symbolOverviewChartCardViewModelFactory;
        private readonly IFactory<ISymbolOverviewDetailsCardViewModel> _symbolOverviewDetailsCardViewModelFactory;
        private readonly ISymbolOverviewLeverageCardViewModelFactory _symbolOverviewLeverageCardViewModelFactory;

        private readonly IFactory<ISymbol, ISymbolOverviewMarketDepthCardViewModel>
            _symbolOverviewMarketDepthCardViewModelFactory;

        private readonly ISymbolOverviewMarketHoursCardViewModelFactory _symbolOverviewMarketHoursCardViewModelFactory;
        private readonly IFactory<ISymbol, ISymbolOverviewNewsCardViewModel> _symbolOverviewNewsCardViewModelFactory;

        private readonly IFactory<ISymbol, ISymbolOverviewSentimentsCardViewModel>
            _symbolOverviewSentimentsCardViewModelFactory;

        private readonly IFactory<ISymbol, ISymbolOverviewSymbolDescriptionCardViewModel>
            _symbolOverviewSymbolDescriptionCardViewModelFactory;

        private readonly ISymbolOverviewTradeStatisticsCardViewModelFactory
            _symbolOverviewTradeStatisticsCardViewModelFactory;

        /// <summary>
        /// Created once in the constructor and kept across every card set; only Dispose releases
        /// it.
        /// </summary>
        private readonly ISymbolOverviewTabViewModelToolbarItemsProvider _tabToolbarItemsProvider;
        /// <summary>
        /// Protected so derived tabs can hand the context on to their own cards. Its Value must be
        /// non-null whenever cards are built, because CreateCards reads Value.Name directly.
        /// </summary>
        protected readonly ISymbolContext SymbolContext;
        /// <summary>
        /// Backing fields for the card properties. They stay null until the first CreateCards and,
        /// after a rebuild, refer to the newest set.
        /// </summary>
        private ISymbolOverviewAutochartistsCardViewModel _symbolOverviewAutochartistsCardViewModel;
        private ISymbolOverviewChartCardViewModel _symbolOverviewChartCardViewModel;
        private ISymbolOverviewDetailsCardViewModel _symbolOverviewDetailsCardViewModel;
        private ISymbolOverviewLeverageCardViewModel _symbolOverviewLeverageCardViewModel;
        private ISymbolOverviewMarketDepthCardViewModel _symbolOverviewMarketDepthCardViewModel;
        private ISymbolOverviewMarketHoursCardViewModel _symbolOverviewMarketHoursCardViewModel;
        private ISymbolOverviewNewsCardViewModel _symbolOverviewNewsCardViewModel;
        private ISymbolOverviewSentimentsCardViewModel _symbolOverviewSentimentsCardViewModel;
        private ISymbolOverviewSymbolDescriptionCardViewModel _symbolOverviewSymbolDescriptionCardViewModel;
        private ISymbolOverviewTradeStatisticsCardViewModel _symbolOverviewTradeStatisticsCardViewModel;

        /// <summary>
        /// Keeps the card factories; the cards themselves are built by InitializeCards and rebuilt
        /// whenever the symbol in the context changes.
        /// </summary>
        protected SymbolOverviewMainTabViewModelBase(
            ISymbolContext symbolContext,
            IFactory<string, ISymbolOverviewChartCardViewModel> symbolOverviewChartCardViewModelFactory,
            IFactory<ISymbol, ISymbolOverviewSentimentsCardViewModel> symbolOverviewSentimentsCardViewModelFactory,
            IFactory<ISymbol, ISymbolOverviewMarketDepthCardViewModel> symbolOverviewMarketDepthCardViewModelFactory,
            IFactory<ISymbol, ISymbolOverviewNewsCardViewModel> symbolOverviewNewsCardViewModelFactory,
            IFactory<ISymbol, ISymbolOverviewSymbolDescriptionCardViewModel> symbolOverviewSymbolDescriptionCardViewModelFactory,
            IFactory<ISymbol, ISymbolOverviewAutochartistsCardViewModel> symbolOverviewAutochartistsCardViewModelFactory,
            IFactory<ISymbolOverviewDetailsCardViewModel> symbolOverviewDetailsCardViewModelFactory,
            ISymbolOverviewTradeStatisticsCardViewModelFactory symbolOverviewTradeStatisticsCardViewModelFactory,
            ISymbolOverviewMarketHoursCardViewModelFactory symbolOverviewMarketHoursCardViewModelFactory,
            ISymbolOverviewLeverageCardViewModelFactory symbolOverviewLeverageCardViewModelFactory,
            ICreateOrderActionButtonCommandFactory createOrderActionButtonCommandFactory,
            ICreateMarketOrderParametersFromSymbolContextFactory createOrderParametersFactory,
            IFactory<ISymbolOverviewTabViewModelToolbarItemsProvider> toolbarItemsProviderFactory)
        {
            SymbolContext = symbolContext;
            _symbolOverviewChartCardViewModelFactory = symbolOverviewChartCardViewModelFactory;
            _symbolOverviewSentimentsCardViewModelFactory = symbolOverviewSentimentsCardViewModelFactory;
            _symbolOverviewMarketDepthCardViewModelFactory = symbolOverviewMarketDepthCardViewModelFactory;
            _symbolOverviewNewsCardViewModelFactory = symbolOverviewNewsCardViewModelFactory;
            _symbolOverviewSymbolDescriptionCardViewModelFactory = symbolOverviewSymbolDescriptionCardViewModelFactory;
            _symbolOverviewAutochartistsCardViewModelFactory = symbolOverviewAutochartistsCardViewModelFactory;
            _symbolOverviewDetailsCardViewModelFactory = symbolOverviewDetailsCardViewModelFactory;
            _symbolOverviewTradeStatisticsCardViewModelFactory = symbolOverviewTradeStatisticsCardViewModelFactory;
            _symbolOverviewMarketHoursCardViewModelFactory = symbolOverviewMarketHoursCardViewModelFactory;
            _symbolOverviewLeverageCardViewModelFactory = symbolOverviewLeverageCardViewModelFactory;
            _tabToolbarItemsProvider = toolbarItemsProviderFactory.Create();

            // The tutorial steps that point at the chart and the trade buttons of this tab.
            SupportedSteps = new[]
            {
                TutorialStep.PriceChangeChart, TutorialStep.TradeButtons, TutorialStep.BuyTradeButton,
                TutorialStep.SellTradeButton
            };
            // The command is built from the market order parameters factory and lives for the
            // whole tab, not per symbol.
            ActionButtonCommand = createOrderActionButtonCommandFactory.Create(createOrderParametersFactory);

            // Through this subscription the context holds a reference to the tab until Dispose
            // removes the handler.
            SymbolContext.ValueChanged += OnSymbolContextChanged;
        }

        /// <summary>
        /// Derived tabs decide what activation means; the base keeps no active state of its own.
        /// </summary>
        public abstract void OnActivated();
        public abstract void OnDeactivated();

        /// <summary>
        /// Like every card property, the setter is private and raises PropertyChanged, so a view
        /// bound to the old card switches to the new one after a symbol change.
        /// </summary>
        public ISymbolOverviewMarketDepthCardViewModel SymbolOverviewMarketDepthCardViewModel
        {
            get => _symbolOverviewMarketDepthCardViewModel;
            private set
            {
                _symbolOverviewMarketDepthCardViewModel = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Fixed screen id for analytics, the same for every symbol.
        /// </summary>
        public string AnalyticScreenId => "SymbolOverview";

        /// <summary>
        /// Read from the localized strings each time, so it follows the app language.
        /// </summary>
        public string Title => MobileStrings.Overview;

        /// <summary>
        /// Passed through from the provider on each read.
        /// </summary>
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection =>
            _tabToolbarItemsProvider.TabToolbarItemViewModelCollection;

        public ISymbolOverviewChartCardViewModel SymbolOverviewChartCardViewModel
        {
            get => _symbolOverviewChartCardViewModel;
            private set
            {
                _symbolOverviewChartCardViewModel = value;
                RaisePropertyChanged();
            }
        }

        public ISymbolOverviewSentimentsCardViewModel SymbolOverviewSentimentsCardViewModel
        {
            get => _symbolOverviewSentimentsCardViewModel;
            private set
            {
                _symbolOverviewSentimentsCardViewModel = value;
                RaisePropertyChanged();
            }
        }

        public ISymbolOverviewNewsCardViewModel SymbolOverviewNewsCardViewModel
        {
            get => _symbolOverviewNewsCardViewModel;
            private set
            {
                _symbolOverviewNewsCardViewModel = value;
                RaisePropertyChanged();
            }
        }

        public ISymbolOverviewSymbolDescriptionCardViewModel SymbolOverviewSymbolDescriptionCardViewModel
        {
            get => _symbolOverviewSymbolDescriptionCardViewModel;
            private set
            {
                _symbolOverviewSymbolDescriptionCardViewModel = value;
                RaisePropertyChanged();
            }
        }

        public ISymbolOverviewAutochartistsCardViewModel SymbolOverviewAutochartistsCardViewModel
        {
            get => _symbolOverviewAutochartistsCardViewModel;
            private set
            {
                _symbolOverviewAutochartistsCardViewModel = value;
                RaisePropertyChanged();
            }
        }

        public ISymbolOverviewDetailsCardViewModel SymbolOverviewDetailsCardViewModel
        {
            get => _symbolOverviewDetailsCardViewModel;
            private set
            {
                _symbolOverviewDetailsCardViewModel = value;
                RaisePropertyChanged();
            }
        }

        public ISymbolOverviewTradeStatisticsCardViewModel SymbolOverviewTradeStatisticsCardViewModel
        {
            get => _symbolOverviewTradeStatisticsCardViewModel;
            private set
            {
                _symbolOverviewTradeStatisticsCardViewModel = value;
                RaisePropertyChanged();
            }
        }

        public ISymbolOverviewMarketHoursCardViewModel SymbolOverviewMarketHoursCardViewModel
        {
            get => _symbolOverviewMarketHoursCardViewModel;
            private set
            {
                _symbolOverviewMarketHoursCardViewModel = value;
                RaisePropertyChanged();
            }
        }


        public ISymbolOverviewLeverageCardViewModel SymbolOverviewLeverageCardViewModel
        {
            get => _symbolOverviewLeverageCardViewModel;
            private set
            {
                _symbolOverviewLeverageCardViewModel = value;
                RaisePropertyChanged();
            }
        }

        /// <summary>
        /// Set once in the constructor; the steps do not change with the symbol.
        /// </summary>
        public IEnumerable<TutorialStep> SupportedSteps { get; }

        /// <summary>
        /// Must be called before the cards are read, because until then every card property is
        /// null.
        /// </summary>
        public void InitializeCards()
        {
            // The whole build is timed as one trace scope, inside which each card also has its own
            // named scope.
            using (SystemTrace.Measure())
            {
                CreateCards();
            }
        }

        public ActionButtonCommand ActionButtonCommand { get; }

        /// <summary>
        /// This tab shows no info message, so this always returns null.
        /// </summary>
        public string TabInfoMessage
        {
            get { return null; }
        }

        /// <summary>
        /// Runs on each ValueChanged of the context. The old cards are disposed first and stay in
        /// their properties until each setter in CreateCards replaces them, so for that short span
        /// the properties return disposed cards. If the event fires before InitializeCards, the
        /// null-conditional disposals skip the missing cards and this call builds the first set.
        /// </summary>
        private void OnSymbolContextChanged()
        {
            DisposeCards();
            CreateCards();
        }

        /// <summary>
        /// Builds one card per factory for the context's current symbol, each in its own named
        /// trace scope so its creation cost shows separately. Each assignment goes through the
        /// property setter, so one call raises ten PropertyChanged notifications, in the order of
        /// the code below.
        /// </summary>
        protected virtual void CreateCards()
        {
            using (SystemTrace.Measure(() => "Resolve ISymbolOverviewChartCardViewModel"))
            {
                // The chart card is keyed by the symbol name rather than the symbol object. A null
                // Value throws here, before any card of the new set is created.
                SymbolOverviewChartCardViewModel = _symbolOverviewChartCardViewModelFactory.Create(SymbolContext.Value.Name);
            }

            using (SystemTrace.Measure(() => "Resolve ISymbolOverviewSentimentsCardViewModel"))
            {
                SymbolOverviewSentimentsCardViewModel = _symbolOverviewSentimentsCardViewModelFactory.Create(SymbolContext.Value);
            }

            using (SystemTrace.Measure(() => "Resolve ISymbolOverviewMarketDepthCardViewModel"))
            {
                SymbolOverviewMarketDepthCardViewModel = _symbolOverviewMarketDepthCardViewModelFactory.Create(SymbolContext.Value);
            }

            using (SystemTrace.Measure(() => "Resolve ISymbolOverviewNewsCardViewModel"))
            {
                SymbolOverviewNewsCardViewModel = _symbolOverviewNewsCardViewModelFactory.Create(SymbolContext.Value);
            }

            using (SystemTrace.Measure(() => "Resolve ISymbolOverviewAutochartistsCardViewModel"))
            {
                SymbolOverviewAutochartistsCardViewModel = _symbolOverviewAutochartistsCardViewModelFactory.Create(SymbolContext.Value);
            }

            using (SystemTrace.Measure(() => "Resolve ISymbolOverviewDetailsCardViewModel"))
            {
                // The details card gets nothing from the factory call, so it receives no symbol at
                // creation.
                SymbolOverviewDetailsCardViewModel = _symbolOverviewDetailsCardViewModelFactory.Create();
            }

            using (SystemTrace.Measure(() => "Resolve ISymbolOverviewTradeStatisticsCardViewModel"))
            {
                SymbolOverviewTradeStatisticsCardViewModel = _symbolOverviewTradeStatisticsCardViewModelFactory.Create(SymbolContext.Value);
            }

            using (SystemTrace.Measure(() => "Resolve ISymbolOverviewMarketHoursCardViewModel"))
            {
                SymbolOverviewMarketHoursCardViewModel = _symbolOverviewMarketHoursCardViewModelFactory.Create(SymbolContext.Value);
            }

            using (SystemTrace.Measure(() => "Resolve ISymbolOverviewLeverageCardViewModel"))
            {
                SymbolOverviewLeverageCardViewModel = _symbolOverviewLeverageCardViewModelFactory.Create(SymbolContext.Value);
            }

            using (SystemTrace.Measure(() => "Resolve ISymbolOverviewSymbolDescriptionCardViewModel"))
            {
                SymbolOverviewSymbolDescriptionCardViewModel = _symbolOverviewSymbolDescriptionCardViewModelFactory.Create(SymbolContext.Value);
            }
        }

        /// <summary>
        /// Null-conditional calls let this run before the first CreateCards, when every card is
        /// still null. The fields are not cleared, so the properties keep pointing at the disposed
        /// cards until the next CreateCards replaces them.
        /// </summary>
        protected virtual void DisposeCards()
        {
            SymbolOverviewChartCardViewModel?.Dispose();
            SymbolOverviewSentimentsCardViewModel?.Dispose();
            SymbolOverviewMarketDepthCardViewModel?.Dispose();
            SymbolOverviewNewsCardViewModel?.Dispose();
            SymbolOverviewAutochartistsCardViewModel?.Dispose();
            SymbolOverviewDetailsCardViewModel?.Dispose();
            SymbolOverviewTradeStatisticsCardViewModel?.Dispose();
            SymbolOverviewMarketHoursCardViewModel?.Dispose();
            SymbolOverviewLeverageCardViewModel?.Dispose();
            SymbolOverviewSymbolDescriptionCardViewModel?.Dispose();
        }

        /// <summary>
        /// Detaches from the context first, so a symbol change after this point cannot rebuild
        /// cards. It then releases the tab-lifetime provider and command, and finally the current
        /// cards.
        /// </summary>
        public virtual void Dispose()
        {
            SymbolContext.ValueChanged -= OnSymbolContextChanged;

            _tabToolbarItemsProvider.Dispose();
            ActionButtonCommand.Dispose();

            // Goes through the virtual method, so cards added by a derived tab are disposed too.
            DisposeCards();
        }
    }
}
