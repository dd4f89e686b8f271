/*
 * Builds the row for a blotter event in which a follower stopped copying a strategy. Unlike the
 * other follower rows, it shows no per-event amount. The money formatter is used only for the
 * "USD" total of live invested funds. All other values are copied or formatted once in the
 * constructor. ShowDetails, wrapped in a navigation command, tracks a tap and then opens the
 * strategy in the copy app.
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
    public class CopyFollowerStoppedCopyingItemViewModel : BlotterItemViewModelBase,
        ICopyFollowerStoppedCopyingItemViewModel
    {
        private readonly INavigationService _navigationService;
        /// <summary>
        /// Stored for ShowDetails, which reads StrategyProviderId when the command is executed.
        /// </summary>
        private readonly ICopyFollowerStoppedCopyingBlotterItem _blotterItem;

        public CopyFollowerStoppedCopyingItemViewModel(ICopyFollowerStoppedCopyingBlotterItem blotterItem,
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

            // Uses the InvestorStoppedCopying template, with the strategy provider name as its
            // only argument.
            Title = string.Format(MobileStrings.InvestorStoppedCopying_0_Strategy,
                _blotterItem.StrategyProviderName);

            // Derived from the item's trader credentials, with the default fallback that
            // GetEnvironmentTypeOrDefault provides; FollowerEnvironmentType is read separately
            // from the item.
            EnvironmentType = traderCredentials.GetEnvironmentTypeOrDefault();
            FollowerEnvironmentType = _blotterItem.FollowerEnvironmentType;

            Rois = _blotterItem.Rois;
            AllTimeTwroiRate = _blotterItem.AllTimeTwroiRate;
            InvestorNickname = _blotterItem.FollowerNickname;
            // The only formatted money value in this row, always in "USD" with no digit count
            // passed.
            TotalLiveInvestedFunds = moneyFormatter.FormatWithPrefixAsSign(_blotterItem.TotalLiveInvestedFunds, "USD");

            ShowDetailsCommand = navigationCommandFactory.Create(ShowDetails);
        }

        private void ShowDetails()
        {
            // Tracking runs before the back stack is replaced with the strategy view for this
            // provider.
            AnalyticService.Track(new GoToStrategyTapAnalyticEvent(ItemId, AnalyticItemType));
            _navigationService.SetBackStack(BackStackConfigurationFactory.CopyApp.CreateWithStrategy(_blotterItem.StrategyProviderId));
        }

        public string Title { get; }
        public INavigationCommand ShowDetailsCommand { get; }

        public EnvironmentType EnvironmentType { get; }
        public EnvironmentType FollowerEnvironmentType { get; }
        public IReadOnlyList<Roi> Rois { get; }
        public decimal AllTimeTwroiRate { get; }
        public string InvestorNickname { get; }
        public string TotalLiveInvestedFunds { get; }

        public override void Dispose()
        {
            // Disposes the command owned by this instance before the base disposal.
            ShowDetailsCommand.Dispose();
            base.Dispose();
        }
    }
}
