/*
 * Builds the row for a blotter event in which a follower began copying a strategy, exposing the
 * same interface as CopyFollowerStartedCopyingItemViewModel. All values are computed once in the
 * constructor from the blotter item: the title, the environment types, the ROI list, the return
 * rate, the follower nickname and two formatted money strings. ShowDetails is wrapped in a
 * navigation command that logs an analytics event and then opens the strategy in the copy app;
 * Dispose releases that command before the base class.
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
    public class CopyFollowerCreatedCopyingItemViewModel : BlotterItemViewModelBase,
        ICopyFollowerStartedCreatedCopyingItemViewModel
    {
        /// <summary>
        /// Retained so ShowDetails can read StrategyProviderId at tap time rather than at
        /// construction.
        /// </summary>
        private readonly ICopyFollowerCreatedCopyingBlotterItem _blotterItem;
        private readonly INavigationService _navigationService;

        public CopyFollowerCreatedCopyingItemViewModel(ICopyFollowerCreatedCopyingBlotterItem blotterItem,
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

            // Uses the InvestorStartedCopying template with the strategy provider name as its
            // single argument.
            Title = string.Format(MobileStrings.InvestorStartedCopying_0_Strategy,
                _blotterItem.StrategyProviderName);

            // Environment type comes from the item's credentials through
            // GetEnvironmentTypeOrDefault; the follower's environment type is a separate value on
            // the item.
            EnvironmentType = traderCredentials.GetEnvironmentTypeOrDefault();
            FollowerEnvironmentType = _blotterItem.FollowerEnvironmentType;

            Rois = _blotterItem.Rois;
            AllTimeTwroiRate = _blotterItem.AllTimeTwroiRate;
            InvestorNickname = _blotterItem.FollowerNickname;
            // The investment amount is formatted in the item's investment currency with its
            // deposit digit count, whereas the total below is fixed to "USD" and passes no digits.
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
            // Analytics uses ItemId and AnalyticItemType from the base class, read when the tap
            // happens.
            AnalyticService.Track(new GoToStrategyTapAnalyticEvent(ItemId, AnalyticItemType));
            _navigationService.SetBackStack(BackStackConfigurationFactory.CopyApp.CreateWithStrategy(_blotterItem.StrategyProviderId));
        }

        public override void Dispose()
        {
            // Disposes the command this class created before the base class cleans up.
            ShowDetailsCommand.Dispose();
            base.Dispose();
        }
    }
}
