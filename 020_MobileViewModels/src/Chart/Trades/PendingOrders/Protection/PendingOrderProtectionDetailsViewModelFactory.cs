/*
 * Singleton factory for pending-order protection details view models. It holds the dialog, pips
 * and profit-formatting services, and each Create call wraps them together with the given
 * protection and its price source.
 */
using Core.Container.Attributes;
using Common.Domain.Trade.Calculations;
using Mobile.Domain.Protection;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Trades.Positions.Protection;
using Mobile.ViewModels.Chart.Trades.Positions.Protection.Details;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders.Protection
{
	/// <summary>
	/// Registered as a single instance, so every chart view model shares these services while
	/// getting its own details view model.
	/// </summary>
	[Export(InstanceKind.Single, "Chart", typeof(IPendingOrderProtectionDetailsViewModelFactory))]
	public class PendingOrderProtectionDetailsViewModelFactory : IPendingOrderProtectionDetailsViewModelFactory
	{
		private readonly IDialogService _dialogService;
		private readonly IProtectionProfitFormattedWithPrefixValueSourceFactory _formattedProtectionProfitValueSourceFactory;
		private readonly IPipsCalculationService _pipsCalculationService;
		private readonly IPipsFormatService _pipsFormatService;

		public PendingOrderProtectionDetailsViewModelFactory(
			IProtectionProfitFormattedWithPrefixValueSourceFactory formattedProtectionProfitValueSourceFactory,
			IDialogService dialogService,
			IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
			IPipsCalculationService pipsCalculationService,
			IPipsFormatService pipsFormatService)
		{
			_formattedProtectionProfitValueSourceFactory = formattedProtectionProfitValueSourceFactory;
			_dialogService = dialogService;
			_pipsCalculationService = pipsCalculationService;
			_pipsFormatService = pipsFormatService;
		}

		/// <summary>
		/// Returns a new instance on each call. The price source passed in should be the protection
		/// view model's own, so the details follow the line while it is dragged.
		/// </summary>
		public IProtectionDetailsViewModel Create(IProtection protection, IProtectionPriceValueSource protectionPriceValueSource)
		{
			return new PendingOrderProtectionDetailsViewModel(protection,
				_formattedProtectionProfitValueSourceFactory,
				_dialogService,
				protectionPriceValueSource,
				_pipsCalculationService,
				_pipsFormatService);
		}
	}
}
