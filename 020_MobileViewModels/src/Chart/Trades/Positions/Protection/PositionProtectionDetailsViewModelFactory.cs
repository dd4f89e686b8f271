/*
 * A single container-exported factory that keeps the dialog, pips and formatted-profit services.
 * For each protection and price source, it builds a PositionProtectionDetailsViewModel with them.
 * Every view model shares these services but gets its own protection and price source.
 */
using Core.Container.Attributes;
using Common.Domain.Trade.Calculations;
using Mobile.Domain.Protection;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Chart.Trades.Positions.Protection.Details;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Chart.Trades.Positions.Protection
{
    [Export(InstanceKind.Single, "Chart", typeof(IPositionProtectionDetailsViewModelFactory))]
    public class PositionProtectionDetailsViewModelFactory : IPositionProtectionDetailsViewModelFactory
    {
        private readonly IDialogService _dialogService;
        private readonly IProtectionProfitFormattedWithPrefixValueSourceFactory _formattedProtectionProfitValueSourceFactory;
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IPipsFormatService _pipsFormatService;

        public PositionProtectionDetailsViewModelFactory(IProtectionProfitFormattedWithPrefixValueSourceFactory formattedProtectionProfitValueSourceFactory,
                                                         IDialogService dialogService, IBrokerSpecificStringsProvider brokerSpecificStringsProvider,
                                                         IPipsCalculationService pipsCalculationService, IPipsFormatService pipsFormatService)
        {
            _formattedProtectionProfitValueSourceFactory = formattedProtectionProfitValueSourceFactory;
            _dialogService = dialogService;
            _pipsCalculationService = pipsCalculationService;
            _pipsFormatService = pipsFormatService;
        }

        /// <summary>
        /// Each call returns a new view model. The price source is passed through as is, so the
        /// caller decides which price the details reflect.
        /// </summary>
        public IProtectionDetailsViewModel Create(IProtection protection, IProtectionPriceValueSource protectionPriceValueSource) =>
            new PositionProtectionDetailsViewModel(protection, _formattedProtectionProfitValueSourceFactory, _dialogService, protectionPriceValueSource,
                                                   _pipsCalculationService, _pipsFormatService);
    }
}
