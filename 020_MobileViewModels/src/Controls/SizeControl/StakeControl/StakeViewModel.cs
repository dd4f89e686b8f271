/*
 * View model for entering a size as a stake amount. It plugs stake-specific pieces into the shared
 * size view model base: the stake part of a Size as the shown value, the symbol's stake
 * constraints, a stake-based Size factory and a predefined stakes source. When the stake
 * constraints change, the size resets to the default value. The label is the trading account's
 * deposit asset name, translated.
 */
using Common.Domain.Account;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Core.Container;
using Mobile.LocalizedStrings.Symbols;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.Domain.Context;
using Mobile.Domain.Tutorial;
using Mobile.ViewModels.Controls.SizeControl.PredefinedSizes;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.SizeControl.StakeControl
{
    public sealed class StakeViewModel : AbstractSizeViewModel, IStakeViewModel
    {
        private readonly ISymbolNameTranslatorService _symbolNameTranslatorService;
        private readonly ITradingAccountInfo _trader;

        public StakeViewModel(ISymbolContext symbolContext,
            IFactory<ISymbolContext, ISymbolContextSizeConstraintsObserver> symbolContextSizeConstraintsObserver,
            ISizeContext sizeContext, IPredefinedSizesSourceFactory predefinedSizesSourceFactory,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory, ITradingAccountInfo trader,
            ISymbolNameTranslatorService symbolNameTranslatorService, ISizeViewModelValidator sizeViewModelValidator,
            ITutorialAvailabilityValueSource tutorialAvailabilityValueSource)
            : base(symbolContext, size => size.Stake, sizeContext, sizeViewModelValidator, sizeKindValueSourceFactory,
                symbolContextSizeConstraintsObserver, tutorialAvailabilityValueSource)
        {
            // Subscribed before the remaining fields are assigned. Dispose removes the same
            // handler.
            SymbolContextSizeConstraintsObserver.StakesChanged += OnStakeConstraintsChanged;

            _trader = trader;
            _symbolNameTranslatorService = symbolNameTranslatorService;

            // Built from the same symbol context given to the base, so the predefined list follows
            // the symbol this view model edits.
            PredefinedValues =
                predefinedSizesSourceFactory.CreatePredefinedStakesSource(symbolContext).ToThreadSafeViewModel();

            // Called last, once the fields and PredefinedValues are assigned.
            RefreshErrors();
        }

        /// <summary>
        /// When the account has no deposit asset, the null-conditional passes null to the
        /// translator.
        /// </summary>
        public override string Label => _symbolNameTranslatorService.Translate(_trader.GetDepositAssetOrNull()?.DisplayName, true);

        private void OnStakeConstraintsChanged()
        {
            // Drops whatever size was entered and rebuilds DefaultValue as a stake.
            Size = CreateNewSize(DefaultValue, SymbolContext.Value);
        }

        protected override UISizeKind GetUISizeKind()
        {
            return UISizeKind.Stake;
        }

        protected override ISizeConstraints GetConstraints(ISymbol symbolModel)
        {
            return symbolModel.StakeConstraints;
        }

        protected override Size CreateNewSize(decimal newValue, ISymbol symbolMode)
        {
            return Size.FromStake(newValue);
        }

        public override void Dispose()
        {
            SymbolContextSizeConstraintsObserver.StakesChanged -= OnStakeConstraintsChanged;
            base.Dispose();
        }
    }
}
