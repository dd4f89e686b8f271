/*
 * Builds the row for a blotter event in which a follower resumed copying a strategy. It differs
 * from CopyFollowerCreatedCopyingItemViewModel only in its blotter item type and title template,
 * and it implements the same interface. The constructor formats the title and money values and
 * copies the ROI data, return rate and nickname from the item. It also wires ShowDetails into a
 * navigation command. Tapping records an analytics event and then points the copy app's back stack
 * at the strategy.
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
    public class CopyFollowerStartedCopyingItemViewModel : BlotterItemViewModelBase,
        ICopyFollowerStartedCreatedCopyingItemViewModel
    {
        /// <summary>
        /// Held for ShowDetails, which needs StrategyProviderId only when the command executes.
        /// </summary>
        private readonly ICopyFollowerStartedCopyingBlotterItem _blotterItem;
        private readonly INavigationService _navigationService;

        public CopyFollowerStartedCopyingItemViewModel(ICopyFollowerStartedCopyingBlotterItem blotterItem,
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

            // Uses the InvestorResumedCopying template even though the class name says "Started".
            Title = string.Format(MobileStrings.InvestorResumedCopying_0_Strategy,
                _blotterItem.StrategyProviderName);

            // Two separate environment types are exposed: one derived from the trader credentials,
            // the other taken as-is from the item for the follower.
            EnvironmentType = traderCredentials.GetEnvironmentTypeOrDefault();
            FollowerEnvironmentType = _blotterItem.FollowerEnvironmentType;

            Rois = _blotterItem.Rois;
            AllTimeTwroiRate = _blotterItem.AllTimeTwroiRate;
            InvestorNickname = _blotterItem.FollowerNickname;
            // Formatted with the item's investment currency and deposit currency digits; the total
            // live invested funds below always use "USD" without a digits argument.
            InvestmentAmount = moneyFormatter.FormatWithPrecisionAndPrefixAsSign(_blotterItem.InvestmentAmount,
                _blotterItem.InvestmentCurrency,
                _blotterItem.DepositCurrencyDigits);
            TotalLiveInvestedFunds = moneyFormatter.FormatWithPrefixAsSign(_blotterItem.TotalLiveInvestedFunds, "USD");

            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);
        }

        public string Title { get; }
        public INavigationCommand ShowDetailsCommand { get; }

        public EnvironmentType EnvironmentType { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string InvestorNickname { get; }
        public string InvestmentAmount { get; }
        public string TotalLiveInvestedFunds { get; }

        private void ShowDetails()
        {
            // The analytics event is sent first, then navigation resets the back stack to the
            // strategy page for this provider.
            AnalyticService.Track(new GoToStrategyTapAnalyticEvent(ItemId, AnalyticItemType));
            _navigationService.SetBackStack(BackStackConfigurationFactory.CopyApp.CreateWithStrategy(_blotterItem.StrategyProviderId));
        }

        public override void Dispose()
        {
            // Releases the command created in the constructor, then lets the base class dispose.
            ShowDetailsCommand.Dispose();
            base.Dispose();
        }
    }
}
