/*
 * Hosts the size editors for units, lots, stake and fake stake, and exposes the one that matches
 * the UI size kind for the symbol. Each editor is built on first use from the same size and symbol
 * contexts, so all of them edit one shared size. When the kind source is invalidated, the current
 * editor is recomputed and validation propagation moves from the previous editor to the new one. A
 * limited-risk-account flag is mirrored from its value source. Dispose releases only the editors
 * that were actually created.
 */
using System;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.ValueSources;
using Common.ViewModels.Threading;
using Common.ViewModels.Validation;
using Core.Container;
using Mobile.Domain.Context;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.FakeStakeControl;
using Mobile.ViewModels.Controls.SizeControl.LotsControl;
using Mobile.ViewModels.Controls.SizeControl.StakeControl;
using Mobile.ViewModels.Controls.SizeControl.UnitsControl;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Controls.SizeControl
{
    public class SizeViewModel : ViewModelWithPropagatedValidation, ISizeViewModel
    {
        private readonly ICalculatedField<bool> _isLimitedRiskAccount;
        private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource;
        private readonly ICalculatedField<ISizeValuesViewModel> _sizeValuesViewModelField;

        /// <summary>
        /// The editor whose validation errors currently propagate to this view model, kept so it
        /// can be removed when the kind changes.
        /// </summary>
        private IViewModelWithValidation _currentValidatedChild;

        private Lazy<IStakeViewModel> _stakeViewModelLazy;
        private Lazy<IUnitsViewModel> _unitsViewModelLazy;
        private Lazy<ILotsViewModel> _lotsViewModelLazy;
        private Lazy<IFakeStakeViewModel> _fakeStakeViewModelLazy;

        public SizeViewModel(
            ISizeContext sizeContext,
            ISymbolContext symbolContext,
            IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            IStakeViewModelFactory stakeViewModelFactory,
            IUnitsViewModelFactory unitsViewModelFactory,
            ILotsViewModelFactory lotsViewModelFactory,
            IFakeStakeViewModelFactory fakeStakeViewModelFactory,
            IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource
            )
        {
            _isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;

            // Lazy creation means an editor and its subscriptions exist only once its kind has
            // been selected; later selections of the same kind reuse that instance.
            _stakeViewModelLazy = new Lazy<IStakeViewModel>(() => stakeViewModelFactory.Create(sizeContext, symbolContext));
            _unitsViewModelLazy = new Lazy<IUnitsViewModel>(() => unitsViewModelFactory.Create(sizeContext, symbolContext));
            _lotsViewModelLazy = new Lazy<ILotsViewModel>(() => lotsViewModelFactory.Create(sizeContext, symbolContext));
            _fakeStakeViewModelLazy = new Lazy<IFakeStakeViewModel>(() => fakeStakeViewModelFactory.Create(sizeContext, symbolContext));

            isLimitedRiskAccountEagerValueSource.Invalidated += OnLimitedRiskAccountValueSourceValueChanged;
            _isLimitedRiskAccount = CalculatedFields.CreateCalculatedField(this, nameof(SizeViewModel.IsLimitedRiskAccount), () => _isLimitedRiskAccountEagerValueSource.Value);

            // Kind must be assigned before the calculated field below, because computing
            // SizeValuesViewModel reads Kind.Value.
            Kind = sizeKindValueSourceFactory.Create(symbolContext).ToThreadSafeViewModel();

            _sizeValuesViewModelField = CalculatedFields.CreateCalculatedField<ISizeValuesViewModel>(this, nameof(SizeViewModel.SizeValuesViewModel), GetSizeValuesViewModel);

            // Reading SizeValuesViewModel here creates the first editor; the invalidation handler
            // is attached afterwards.
            RegisterChildForValidation();
            Kind.ValueSourceInvalidated += OnKindValueSourceInvalidated;
        }

        public IThreadSafeValueSourceViewModel<UISizeKind> Kind { get; }

        public bool IsLimitedRiskAccount => _isLimitedRiskAccount.Value;

        public ISizeValuesViewModel SizeValuesViewModel => _sizeValuesViewModelField.Value;

        private void OnLimitedRiskAccountValueSourceValueChanged()
        {
            _isLimitedRiskAccount.Refresh();
        }

        private void RegisterChildForValidation()
        {
            // Removing the previous editor first keeps at most one editor feeding validation.
            if (_currentValidatedChild != null)
            {
                RemoveChildrenFromValidation(_currentValidatedChild);
            }
            
            _currentValidatedChild = SizeValuesViewModel;
            AddChildrenForValidation(_currentValidatedChild);
        }

        private ISizeValuesViewModel GetSizeValuesViewModel()
        {
            // A kind outside the four cases throws ArgumentOutOfRangeException, which also
            // surfaces from the constructor if the initial kind is unknown.
            switch (Kind.Value)
            {
                case UISizeKind.Unit:
                    return _unitsViewModelLazy.Value;

                case UISizeKind.Lot:
                    return _lotsViewModelLazy.Value;

                case UISizeKind.Stake:
                    return _stakeViewModelLazy.Value;

                case UISizeKind.FakeStake:
                    return _fakeStakeViewModelLazy.Value;

                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        private void OnKindValueSourceInvalidated()
        {
            // Refreshing before re-registering lets the registration read the editor for the new
            // kind rather than the previous one.
            _sizeValuesViewModelField.Refresh();
            RegisterChildForValidation();
        }

        public override void Dispose()
        {
            Kind.ValueSourceInvalidated -= OnKindValueSourceInvalidated;

            // Kind was created here from the factory, so it is disposed here, after its handler is
            // detached.
            Kind.Dispose();

            // Dispose all inner controls
            if (_stakeViewModelLazy.IsValueCreated)
            {
                _stakeViewModelLazy.Value.Dispose();
            }

            if (_unitsViewModelLazy.IsValueCreated)
            {
                _unitsViewModelLazy.Value.Dispose();
            }

            if (_lotsViewModelLazy.IsValueCreated)
            {
                _lotsViewModelLazy.Value.Dispose();
            }

            if (_fakeStakeViewModelLazy.IsValueCreated)
            {
                _fakeStakeViewModelLazy.Value.Dispose();
            }

            _isLimitedRiskAccountEagerValueSource.Invalidated -= OnLimitedRiskAccountValueSourceValueChanged;

            // Clearing the lazies and the child reference drops references to the disposed
            // editors.
            _stakeViewModelLazy = null;
            _lotsViewModelLazy = null;
            _unitsViewModelLazy = null;
            _fakeStakeViewModelLazy = null;

            _currentValidatedChild = null;
            base.Dispose();
        }
    }
}
