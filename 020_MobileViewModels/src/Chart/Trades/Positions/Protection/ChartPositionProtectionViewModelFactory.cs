/*
 * Creates chart protection view models for positions. It keeps the services and factories received
 * from the container and passes them, together with the protection, entry-price source and panel
 * context given to each call, into a new ChartPositionProtectionViewModel. Each call returns a new
 * instance; the per-instance objects, such as the price value source and the trade and symbol
 * contexts, are built by that view model from these factories rather than here.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.Domain.Protection;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    /// <summary>
    /// Registered as a single instance, so every view model created through it receives the same
    /// service and factory instances.
    /// </summary>
    [Export(InstanceKind.Single, "Chart", typeof(IChartPositionProtectionViewModelFactory))]
    public class ChartPositionProtectionViewModelFactory : IChartPositionProtectionViewModelFactory
	{
		private readonly IPositionProtectionDetailsViewModelFactory _positionProtectionDetailsViewModelFactory;
		private readonly IPositionProtectionIsValidValueSourceFactory _positionProtectionIsValidValueSourceFactory;
		private readonly IProtectionAdditionDetector _protectionAdditionDetector;
		private readonly IProtectionContextFactory _protectionContextFactory;
        private readonly IFactory<IProtection, IProtectionPriceValueSource> _protectionPriceValueSourceFactory;
        private readonly IProtectionViewModelStateCalculator _protectionViewModelStateCalculator;

        public ChartPositionProtectionViewModelFactory(IFactory<IProtection, IProtectionPriceValueSource> protectionPriceValueSourceFactory,
			IPositionProtectionDetailsViewModelFactory positionProtectionDetailsViewModelFactory,
			IProtectionViewModelStateCalculator protectionViewModelStateCalculator,
			IPositionProtectionIsValidValueSourceFactory positionProtectionIsValidValueSourceFactory,
			IProtectionContextFactory protectionContextFactory,
			IProtectionAdditionDetector protectionAdditionDetector)
		{
			_protectionPriceValueSourceFactory = protectionPriceValueSourceFactory;
			_positionProtectionDetailsViewModelFactory = positionProtectionDetailsViewModelFactory;
			_protectionViewModelStateCalculator = protectionViewModelStateCalculator;
			_positionProtectionIsValidValueSourceFactory = positionProtectionIsValidValueSourceFactory;
			_protectionContextFactory = protectionContextFactory;
			_protectionAdditionDetector = protectionAdditionDetector;
		}

        /// <summary>
        /// The per-call arguments come first, followed by the stored dependencies in the order the
        /// view model constructor expects.
        /// </summary>
        public IChartProtectionViewModel Create(IPositionProtection positionProtection,
            IEntryPriceValidatableValueSource entryPriceValidatableValueSource, IPanelContext panelContext)
        {
            return new ChartPositionProtectionViewModel(positionProtection, entryPriceValidatableValueSource,
                panelContext, _protectionPriceValueSourceFactory,
                _positionProtectionDetailsViewModelFactory, _protectionViewModelStateCalculator,
                _positionProtectionIsValidValueSourceFactory, _protectionContextFactory, _protectionAdditionDetector);
        }
    }
}
