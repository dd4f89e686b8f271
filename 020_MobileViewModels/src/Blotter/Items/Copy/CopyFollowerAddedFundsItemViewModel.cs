/*
 * Turns a blotter event in which a follower added funds to a copied strategy into display-ready
 * values for one list row. The constructor does all the work once. It reads the blotter item,
 * formats the title and both money amounts, passes the ROI data and environment types through
 * unchanged, and wraps ShowDetails in a navigation command. No property is recomputed later, so
 * each value stays fixed for the view model's lifetime, and only the command needs explicit
 * disposal.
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
    public class CopyFollowerAddedFundsItemViewModel : BlotterItemViewModelBase,
        ICopyFollowerAddedFundsItemViewModel
    {
        /// <summary>
        /// Kept after construction because ShowDetails reads the strategy provider id only when the
        /// command runs.
        /// </summary>
        private readonly ICopyFollowerAddedFundsBlotterItem _blotterItem;
        private readonly INavigationService _navigationService;

        public CopyFollowerAddedFundsItemViewModel(ICopyFollowerAddedFundsBlotterItem blotterItem,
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

            // The localized template takes the strategy provider name as its only format argument.
            Title = string.Format(MobileStrings.InvestorAddedFundsTo_0_Strategy,
                _blotterItem.StrategyProviderName);

            // EnvironmentType is derived from the item's trader credentials, while
            // FollowerEnvironmentType is read directly from the item, so the two can differ.
            EnvironmentType = traderCredentials.GetEnvironmentTypeOrDefault();
            FollowerEnvironmentType = _blotterItem.FollowerEnvironmentType;

            Rois = _blotterItem.Rois;
            AllTimeTwroiRate = _blotterItem.AllTimeTwroiRate;
            InvestorNickname = _blotterItem.FollowerNickname;
            // The added amount uses the item's own investment currency and deposit currency digit
            // count; TotalLiveInvestedFunds below is always formatted in "USD" with no digits
            // argument.
            AdditionalInvestment = moneyFormatter.FormatWithPrecisionAndPrefixAsSign(_blotterItem.AdditionalInvestedAmount,
                _blotterItem.InvestmentCurrency,
                _blotterItem.DepositCurrencyDigits);
            TotalLiveInvestedFunds = moneyFormatter.FormatWithPrefixAsSign(_blotterItem.TotalLiveInvestedFunds, "USD");

            // The factory receives ShowDetails as the action the command runs when executed.
            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);
        }

        public string Title { get; }
        public INavigationCommand ShowDetailsCommand { get; }

        public EnvironmentType EnvironmentType { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string InvestorNickname { get; }
        public string AdditionalInvestment { get; }
        public string TotalLiveInvestedFunds { get; }

        private void ShowDetails()
        {
            // The tap is tracked before the back stack is replaced with the copy app's strategy
            // page for this item's strategy provider.
            AnalyticService.Track(new GoToStrategyTapAnalyticEvent(ItemId, AnalyticItemType));
            _navigationService.SetBackStack(BackStackConfigurationFactory.CopyApp.CreateWithStrategy(_blotterItem.StrategyProviderId));
        }

        public override void Dispose()
        {
            // The command is created in the constructor and released here, before the base class
            // disposes its own state.
            ShowDetailsCommand.Dispose();
            base.Dispose();
        }
    }
}
