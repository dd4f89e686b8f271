/*
 * Creates size view models that pair a caller's size and symbol contexts with the factories and
 * the limited-risk account source this factory receives once. The factory is registered as a
 * single instance, so every SizeViewModel it makes shares these dependencies. Only the two
 * contexts change per call.
 */
using Common.ViewModels.Orders.Volume;
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Context;
using Common.Domain.ValueSources;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Persistence;
using Mobile.ViewModels.Controls.SizeControl.FakeStakeControl;
using Mobile.ViewModels.Controls.SizeControl.LotsControl;
using Mobile.ViewModels.Controls.SizeControl.StakeControl;
using Mobile.ViewModels.Controls.SizeControl.UnitsControl;

namespace Mobile.ViewModels.Controls.SizeControl
{
    [Export(InstanceKind.Single, typeof(ISizeViewModelFactory))]
    public class SizeViewModelFactory : ISizeViewModelFactory
    {
        private readonly IFakeStakeViewModelFactory _fakeStakeViewModelFactory;
        /// <summary>
        /// Passed through as it is; this factory never reads it.
        /// </summary>
        private readonly IIsLimitedRiskAccountEagerValueSource _isLimitedRiskAccountEagerValueSource;
        private readonly ILotsViewModelFactory _lotsViewModelFactory;
        /// <summary>
        /// Turns a symbol context into a UI size-kind value source. It is passed on unchanged, so
        /// no source is built here.
        /// </summary>
        private readonly IFactory<ISymbolContext, IUISizeKindValueSource> _sizeKindValueSourceFactory;
        private readonly IStakeViewModelFactory _stakeViewModelFactory;
        private readonly IUnitsViewModelFactory _unitsViewModelFactory;

        public SizeViewModelFactory(IFactory<ISymbolContext, IUISizeKindValueSource> sizeKindValueSourceFactory,
            IStakeViewModelFactory stakeViewModelFactory, IUnitsViewModelFactory unitsViewModelFactory,
            ILotsViewModelFactory lotsViewModelFactory, IFakeStakeViewModelFactory fakeStakeViewModelFactory,
            IIsLimitedRiskAccountEagerValueSource isLimitedRiskAccountEagerValueSource)
        {
            _sizeKindValueSourceFactory = sizeKindValueSourceFactory;
            _stakeViewModelFactory = stakeViewModelFactory;
            _unitsViewModelFactory = unitsViewModelFactory;
            _lotsViewModelFactory = lotsViewModelFactory;
            _fakeStakeViewModelFactory = fakeStakeViewModelFactory;
            _isLimitedRiskAccountEagerValueSource = isLimitedRiskAccountEagerValueSource;
        }

        /// <summary>
        /// There is no caching: every call builds a new SizeViewModel for the given contexts.
        /// Arguments are positional, so the order must match the SizeViewModel constructor.
        /// </summary>
        public ISizeViewModel Create(ISizeContext sizeContext, ISymbolContext symbolContext)
        {
            return new SizeViewModel(sizeContext, symbolContext, _sizeKindValueSourceFactory, _stakeViewModelFactory,
                _unitsViewModelFactory, _lotsViewModelFactory, _fakeStakeViewModelFactory,
                _isLimitedRiskAccountEagerValueSource);
        }
    }
}
