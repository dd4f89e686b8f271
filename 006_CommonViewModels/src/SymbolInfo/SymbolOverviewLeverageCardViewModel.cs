/*
 * Shows a symbol's dynamic leverage tiers on an expandable card. The constructor requests the
 * leverage from the repository. On success it either hides the card, when dynamic leverage is
 * unsupported, or builds the tier rows and subscribes to later leverage updates, each of which
 * rebuilds the rows. Until a result arrives the card is visible and Tiers is null. Dispose
 * unsubscribes from the leverage and marks the card disposed, so a late result is ignored.
 */
namespace Common.ViewModels.SymbolInfo
{
    using System.Collections.Generic;
    using Common.Domain.Equality;
    using Common.Domain.Promises;
    using Common.Domain.Symbols;
    using Common.Domain.Symbols.Promises;
    using Common.ViewModels.Symbols;
    using Common.ViewModels.ValueStorage;

    public class SymbolOverviewLeverageCardViewModel : ExpandableViewModel, ISymbolOverviewLeverageCardViewModel
    {
        private readonly IDynamicLeverageRepository _dynamicLeverageRepository;
        private readonly ISymbolDynamicLeverageTierViewModelsFactory _dynamicLeverageTierViewModelsFactory;
        private readonly ISymbol _symbolModel;
        private IDynamicLeverage _dynamicLeverage;
        private bool _isDisposed;
        private IEnumerable<ISymbolDynamicLeverageTierViewModel> _tiers;
        private bool _isVisible = true;

        public SymbolOverviewLeverageCardViewModel(ISymbol symbolModel, IValueStorageBase<bool> isExpandedStorage, ISymbolDynamicLeverageTierViewModelsFactory dynamicLeverageTierViewModelsFactory, IDynamicLeverageRepository dynamicLeverageRepository)
            : base(isExpandedStorage)
        {
            _symbolModel = symbolModel;
            _dynamicLeverageTierViewModelsFactory = dynamicLeverageTierViewModelsFactory;
            _dynamicLeverageRepository = dynamicLeverageRepository;

            GetSymbolDynamicLeverage();
        }

        private void GetSymbolDynamicLeverage()
        {
            _dynamicLeverageRepository.GetLeverageBySymbolModelAsync(_symbolModel)
                .OnSuccess(ProcessDynamicLeverage);
        }

        private void ProcessDynamicLeverage(DynamicLeveragePromiseResult result)
        {
            // The unsupported check runs before the disposed check, so a late unsupported result
            // still hides the card.
            if (result.IsDynamicLeverageSupported == false)
            {
                IsVisible = false;
                return;
            }

            // Skipping after disposal matters: Dispose unsubscribes only when _dynamicLeverage is
            // set, so subscribing now would leave a handler that is never removed.
            if (_isDisposed)
            {
                return;
            }

            _dynamicLeverage = result.DynamicLeverage;
            RecreateTiers();
            _dynamicLeverage.Updated += OnLeverageUpdated;
            IsVisible = true;
        }

        private void OnLeverageUpdated()
        {
            RecreateTiers();
        }

        private void RecreateTiers()
        {
            Tiers = _dynamicLeverageTierViewModelsFactory.CreateTierViewModels(_dynamicLeverage.Tiers);
        }

        public override void Dispose()
        {
            // _dynamicLeverage is null when Dispose runs before the repository result arrives;
            // that later result then finds _isDisposed set and returns.
            if (_dynamicLeverage != null)
            {
                _dynamicLeverage.Updated -= OnLeverageUpdated;
            }

            base.Dispose();
            _isDisposed = true;
        }

        public bool IsVisible
        {
            get => _isVisible;
            private set
            {
                if (_isVisible == value)
                {
                    return;
                }

                _isVisible = value;
                RaisePropertyChanged(nameof(IsVisible));
            }
        }

        public IEnumerable<ISymbolDynamicLeverageTierViewModel> Tiers
        {
            get => _tiers;
            private set
            {
                // The tier factory returns a new array on every call, so each rebuild passes this
                // check and raises a change.
                if (ReferenceEquals(_tiers, value))
                {
                    return;
                }

                _tiers = value;
                RaisePropertyChanged(nameof(Tiers));
            }
        }
    }
}
