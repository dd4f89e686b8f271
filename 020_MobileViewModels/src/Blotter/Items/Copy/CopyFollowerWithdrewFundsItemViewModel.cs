/*
 * Builds the row for a blotter event in which a follower withdrew funds from a copied strategy.
 * The constructor reads everything from the blotter item once. It formats the withdrawn amount in
 * the item's currency, formats the live total in "USD", and passes ROI data, the return rate, the
 * nickname and environment types through. A navigation command wrapping ShowDetails logs the tap
 * and opens the strategy page. The command is the only resource this class disposes itself.
 */
using System.Collections.Generic;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.ViewModels.Formatting;
using Mobile.Domain.Blotter.Events;
using Mobile.Domain.Copy.Roi;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Blotter.Analytic.Events;
using Mobile.ViewModels.Blotter.ValueSources;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Blotter.Items.Copy
{
    public class CopyFollowerWithdrewFundsItemViewModel : BlotterItemViewModelBase,
        ICopyFollowerWithdrewFundsItemViewModel
    {
        /// <summary>
        /// Kept for ShowDetails, which looks up StrategyProviderId when the user taps.
        /// </summary>
        private readonly ICopyFollowerWithdrewFundsBlotterItem _blotterItem;
        private readonly INavigationService _navigationService;

        public CopyFollowerWithdrewFundsItemViewModel(ICopyFollowerWithdrewFundsBlotterItem blotterItem,
            IBlotterTimeValueSourceFactory blotterTimeValueSourceFactory,
            IMoneyFormatter moneyFormatter,
            INavigationService navigationService,
            INavigationCommandFactory navigationCommandFactory,
            IAnalyticService analyticService)
            : base(blotterItem, blotterTimeValueSourceFactory, analyticService)
        {
            _blotterItem = blotterItem;
            _navigationService = navigationService;

            var traderCredentials = _blotterItem.TraderCredentials;

            // Uses the InvestorWithdrewFundsFrom template with the strategy provider name filled
            // in.
            Title = string.Format(MobileStrings.InvestorWithdrewFundsFrom_0_Strategy,
                _blotterItem.StrategyProviderName);

            // The environment type is derived from the trader credentials, while the follower's
            // environment type comes straight from the item.
            EnvironmentType = traderCredentials.GetEnvironmentTypeOrDefault();
            FollowerEnvironmentType = _blotterItem.FollowerEnvironmentType;

            Rois = _blotterItem.Rois;
            AllTimeTwroiRate = _blotterItem.AllTimeTwroiRate;
            InvestorNickname = _blotterItem.FollowerNickname;
            // The withdrawn amount is passed to the formatter as stored, with the item's
            // investment currency and deposit digits; any sign shown comes from that value and the
            // formatter, not from this code.
            WithdrawalAmount = moneyFormatter.FormatWithPrecisionAndPrefixAsSign(_blotterItem.WithdrawnAmount,
                _blotterItem.InvestmentCurrency,
                _blotterItem.DepositCurrencyDigits);
            // The total is always formatted as "USD" with no digits argument, unlike the
            // withdrawal amount.
            TotalLiveInvestedFunds = moneyFormatter.FormatWithPrefixAsSign(_blotterItem.TotalLiveInvestedFunds, "USD");

            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);
        }

        public string InvestorNickname { get; }
        public string Title { get; }
        public INavigationCommand ShowDetailsCommand { get; }

        public EnvironmentType EnvironmentType { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string WithdrawalAmount { get; }
        public string TotalLiveInvestedFunds { get; }

        private void ShowDetails()
        {
            // The tap is recorded before the back stack is reset to the strategy page.
            AnalyticService.Track(new GoToStrategyTapAnalyticEvent(ItemId, AnalyticItemType));
            _navigationService.SetBackStack(BackStackConfigurationFactory.CopyApp.CreateWithStrategy(_blotterItem.StrategyProviderId));
        }

        public override void Dispose()
        {
            // Disposes the constructor-created command, then the base class.
            ShowDetailsCommand.Dispose();
            base.Dispose();
        }
    }
}
