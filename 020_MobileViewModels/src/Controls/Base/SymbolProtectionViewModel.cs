/*
 * Extends the protection base with profit figures for the current symbol and size. Pips changes,
 * size changes, symbol resets and enabled toggles all reach Recalculate. While enabled,
 * Recalculate builds fresh profit and balance-percentage value sources, or shows a shared "-"
 * placeholder when validation reports errors; while disabled, it releases them. The instance also
 * serves as the IPipsValueProvider for its estimated-price source and signals it through
 * PipsChanged. It disposes the entry price source, the estimated price view model, the validator
 * and whichever profit sources it holds.
 */
using System;
using Common.Domain.ValueSources;
using Common.ViewModels.Profit;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Validation;
using Mobile.ViewModels.Apps.TradeApp.Orders.EntryPrices;
using Mobile.ViewModels.Apps.TradeApp.Orders.Protections;
using Mobile.ViewModels.Services;
using Mobile.ViewModels.ValueSources;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Controls.Base
{
    public abstract class SymbolProtectionViewModel : ProtectionViewModel, ISymbolProtectionViewModel, IPipsValueProvider
    {
        private readonly IFrontendProfitValuesFactory _profitValuesFactory;
        private readonly ISizeContext _sizeContext;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolProtectionViewModelValidator _validator;
        
        protected readonly IEntryPriceValueSource EntryPriceValueSource;

        public Common.Domain.Symbols.ISymbol Symbol => _symbolContext.Value;

        public IThreadSafeValueSourceViewModel<decimal?> EstimatedPriceViewModel { get; }
        
        private Common.Domain.Sizes.Size Size => _sizeContext.Value;

        public event Action PipsChanged;

        /// <summary>
        /// Static and shared by every instance, so it is never disposed; the setters and dispose
        /// paths compare against it before disposing.
        /// </summary>
        private static readonly IThreadSafeValueSourceViewModel<string> _defaultValueSourceViewModel = new ConstantValueSource<string>("-").ToThreadSafeViewModel();

        private IThreadSafeValueSourceViewModel<string> _balancePercent;
        public IThreadSafeValueSourceViewModel<string> BalancePercent
        {
            get => _balancePercent;

            // Replacing a value disposes the old one unless it is the shared placeholder, so each
            // other assigned view model is owned here until replaced.
            private set
            {
                if (_balancePercent == value)
                {
                    return;
                }

                if (_balancePercent != _defaultValueSourceViewModel) _balancePercent?.Dispose();
                _balancePercent = value;

                RaisePropertyChanged();
            }
        }

        private IThreadSafeValueSourceViewModel<string> _profit;

        public IThreadSafeValueSourceViewModel<string> Profit
        {
            get => _profit;

            // Same disposal rule as the BalancePercent setter.
            private set
            {
                if (_profit == value)
                {
                    return;
                }

                if (_profit != _defaultValueSourceViewModel) _profit?.Dispose();
                _profit = value;

                RaisePropertyChanged();
            }
        }

        protected SymbolProtectionViewModel(
            ISymbolProtectionViewModelValidator validator,
            IEntryPriceValueSource entryPriceValueSource,
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, IDigitsInfoValueSource> digitsInfoValueSourceFactory,
            ISizeContext sizeContext,
            IFrontendProfitValuesFactory profitValuesFactory,
            IPipsDefaultValueService pipsDefaultValueService,
            IFactory<IEntryPriceValueSource, IPipsValueProvider, IEstimatedPriceValueSource> estimatedPriceValueSourceFactory)
            : base(validator, pipsDefaultValueService, symbolContext, digitsInfoValueSourceFactory)
        {
            _symbolContext = symbolContext;
            _sizeContext = sizeContext;
            _profitValuesFactory = profitValuesFactory;

            _validator = validator;

            EntryPriceValueSource = entryPriceValueSource;

            _sizeContext.ValueChanged += OnSizeChanged;
            _symbolContext.ValueChanged += OnSymbolChanged;

            // Passes this instance as the IPipsValueProvider; PipsChanged, raised in
            // OnPipsValueChanged, is how that source learns of new pips.
            EstimatedPriceViewModel = estimatedPriceValueSourceFactory
                .Create(EntryPriceValueSource, this)
                .ToThreadSafeViewModel<decimal?>();
        }

        private void OnSymbolChanged()
        {
            // Raises a PipsDefaultValue change from this class's own subscription; the base
            // handler resets the pips and also raises it.
            OnPipsDefaultValueChanged();
        }
        
        #region IPipsValueProvider

        /// <summary>
        /// Reached from the base on pips edits, symbol resets and IsEnabled toggles, so
        /// recalculation covers all three.
        /// </summary>
        protected override void OnPipsValueChanged()
        {
            base.OnPipsValueChanged();

            PipsChanged.Raise();
            
            Recalculate();
        }

        #endregion

        private void OnSizeChanged()
        {
            Recalculate();
        }

        private void StartCalculations()
        {
            // With validation errors, the placeholder replaces both figures, and the setters
            // dispose any previous sources; nothing is computed from the invalid pips.
            if (HasErrors)
            {
                BalancePercent = _defaultValueSourceViewModel;
                Profit = _defaultValueSourceViewModel;
                return;
            }

            UpdateProfit();
            UpdateBalance();
        }

        private void StopCalculations()
        {
            // Writes the backing fields directly, so no PropertyChanged is raised, and the next
            // assignment through a setter finds null and disposes nothing.
            if (Profit != _defaultValueSourceViewModel) Profit?.Dispose();
            _profit = null;

            if (BalancePercent != _defaultValueSourceViewModel) BalancePercent?.Dispose();
            _balancePercent = null;
        }

        private void UpdateBalance()
        {
            // Each call builds a new source from the current symbol, size and pips; the setter
            // disposes the one it replaces.
            BalancePercent = _profitValuesFactory.ProfitInBalancePercentageAsString(Symbol, Size, PipsValue).ToThreadSafeViewModel();
        }

        private void UpdateProfit()
        {
            Profit = _profitValuesFactory.ProfitInDepositAssetAsString(Symbol, Size, PipsValue).ToThreadSafeViewModel();
        }

        private void Recalculate()
        {
            // Example: disabling makes the base call OnPipsValueChanged, which reaches here with
            // IsEnabled false and releases both sources.
            if (IsEnabled)
            {
                StartCalculations();
            }
            else
            {
                StopCalculations();
            }
        }

        public override void Dispose()
        {
            // Unhooked first, so size or symbol changes during teardown cannot rebuild sources
            // that are about to be disposed.
            _sizeContext.ValueChanged -= OnSizeChanged;
            _symbolContext.ValueChanged -= OnSymbolChanged;

            EntryPriceValueSource.Dispose();
            EstimatedPriceViewModel.Dispose();
            
            if (Profit != _defaultValueSourceViewModel) Profit?.Dispose();
            if (BalancePercent != _defaultValueSourceViewModel) BalancePercent?.Dispose();

            // The validator is disposed here even though the base also receives it.
            _validator.Dispose();

            base.Dispose();
        }
    }
}
