/*
 * Builds chart protection view models for pending orders, one new instance for each Create call.
 * Each instance makes its own price source, contexts and validity source from the factories passed
 * to it.
 */
using Core.Container;
using Core.Container.Attributes;
using Mobile.Domain.Protection;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.Positions.EntryPrice;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
	/// <summary>
	/// Chart factory, one per dependency, that passes its injected dependencies through, so
	/// callers supply only the protection, the shared entry-price source and the panel.
	/// </summary>
	[Export(InstanceKind.PerDependency, "Chart", typeof(IChartPendingOrderProtectionViewModelFactory))]
	public class ChartPendingOrderProtectionViewModelFactory : IChartPendingOrderProtectionViewModelFactory
	{
		/// <summary>
		/// These five dependencies go unchanged into every view model built here. Only the per-call
		/// arguments differ.
		/// </summary>
		private readonly IPendingOrderProtectionDetailsViewModelFactory _pendingOrderProtectionDetailsViewModelFactory;
		private readonly IPendingOrderProtectionIsValidValueSourceFactory _pendingOrderProtectionIsValidValueSourceFactory;
		private readonly IProtectionContextFactory _protectionContextFactory;
		private readonly IFactory<IProtection, IProtectionPriceValueSource> _protectionPriceValueSourceFactory;
		private readonly IProtectionViewModelStateCalculator _protectionViewModelStateCalculator;

		public ChartPendingOrderProtectionViewModelFactory(
			IFactory<IProtection, IProtectionPriceValueSource> protectionPriceValueSourceFactory,
			IPendingOrderProtectionDetailsViewModelFactory pendingOrderProtectionDetailsViewModelFactory,
			IProtectionViewModelStateCalculator protectionViewModelStateCalculator,
			IPendingOrderProtectionIsValidValueSourceFactory pendingOrderProtectionIsValidValueSourceFactory,
			IProtectionContextFactory protectionContextFactory)
		{
			_protectionPriceValueSourceFactory = protectionPriceValueSourceFactory;
			_pendingOrderProtectionDetailsViewModelFactory = pendingOrderProtectionDetailsViewModelFactory;
			_protectionViewModelStateCalculator = protectionViewModelStateCalculator;
			_pendingOrderProtectionIsValidValueSourceFactory = pendingOrderProtectionIsValidValueSourceFactory;
			_protectionContextFactory = protectionContextFactory;
		}

		/// <summary>
		/// The entry-price source given here should be the one used by the order's entry-price
		/// line. Each result is a separate disposable view model, so the caller disposes it.
		/// </summary>
		public IChartProtectionViewModel Create(IPendingOrderProtection pendingOrderProtection,
			IEntryPriceValidatableValueSource entryPriceValidatableValueSource, IPanelContext panelContext)
		{
			return new ChartPendingOrderProtectionViewModel(pendingOrderProtection,
				entryPriceValidatableValueSource,
				panelContext,
				_protectionPriceValueSourceFactory,
				_pendingOrderProtectionDetailsViewModelFactory,
				_protectionViewModelStateCalculator,
				_pendingOrderProtectionIsValidValueSourceFactory,
				_protectionContextFactory);
		}
	}
}
