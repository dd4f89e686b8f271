/*
 * Loads follower statistics for the provider held by the injected context and exposes them as
 * bindable values for a followers card. The constructor wraps GetAndApplyFollowersStatisticAsync
 * in a singular async operation and starts it at once, so the fetch begins as soon as the view
 * model exists. The callback first clears IsLoading. It then fills the follower counts and, only
 * when the provider has details, the formatted funds text and a chart view model built by the
 * injected factory. Dispose disposes the operation.
 */
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.Connection.Protobuf;
using Common.Domain.Extensions;
using Common.ViewModels.Formatting;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Context;
using Mobile.ViewModels.Base;

namespace Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs.Overview
{
    [Export(InstanceKind.PerDependency, "Copy", typeof(IStrategyProviderFollowersCardViewModel))]
    public class StrategyProviderFollowersCardViewModel : ViewModel, IStrategyProviderFollowersCardViewModel
    {
        /// <summary>
        /// Builds the chart view model from the fetched chart data plus the provider details; it is
        /// used once, at the end of each callback run that gets that far.
        /// </summary>
        private readonly Core.Container.IFactory<IStrategyProviderFollowersChart, IStrategyProviderDetails,
            IStrategyProviderFollowersChartViewModel> _followersChartViewModelFactory;

        private readonly IMoneyFormatter _moneyFormatter;
        private readonly ISingularAsyncOperation _singularAsyncOperation;
        private readonly IStrategyProvider _strategyProvider;
        private readonly IStrategyProviderFollowersStatisticService _strategyProviderFollowersStatisticService;
        /// <summary>
        /// The nullable counts stay null until a non-null statistics result arrives.
        /// </summary>
        private long? _activeFollowersCount;
        private long? _allTimeFollowersCount;
        private IStrategyProviderFollowersChartViewModel _followersChartViewModel;
        private bool _isLoading;
        private string _liveFollowingFundsInUsdFormatted;

        public StrategyProviderFollowersCardViewModel(IStrategyProviderContext strategyProviderContext,
            IStrategyProviderFollowersStatisticService strategyProviderFollowersStatisticService,
            Core.Container.IFactory<IStrategyProviderFollowersChart, IStrategyProviderDetails,
                IStrategyProviderFollowersChartViewModel> followersChartViewModelFactory,
            IMoneyFormatter moneyFormatter,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
        {
            _strategyProvider = strategyProviderContext.StrategyProvider;
            _strategyProviderFollowersStatisticService = strategyProviderFollowersStatisticService;
            _followersChartViewModelFactory = followersChartViewModelFactory;
            _moneyFormatter = moneyFormatter;
            // Assigned to the backing field rather than through the property, so the card starts
            // in the loading state without going through SetProperty from the constructor.
            _isLoading = true;
            _singularAsyncOperation =
                singularAsyncOperationFactory.Create(GetAndApplyFollowersStatisticAsync);
            // Started last, after every field the callback reads has been assigned.
            _singularAsyncOperation.Start();
        }

        public bool IsLoading
        {
            get { return _isLoading; }
            private set { SetProperty(ref _isLoading, value); }
        }

        public long? AllTimeFollowersCount
        {
            get { return _allTimeFollowersCount; }
            private set { SetProperty(ref _allTimeFollowersCount, value); }
        }

        public string LiveFollowingFundsInUsdFormatted
        {
            get { return _liveFollowingFundsInUsdFormatted; }
            private set { SetProperty(ref _liveFollowingFundsInUsdFormatted, value); }
        }

        public IStrategyProviderFollowersChartViewModel FollowersChartViewModel
        {
            get { return _followersChartViewModel; }
            private set { SetProperty(ref _followersChartViewModel, value); }
        }

        public long? ActiveFollowersCount
        {
            get { return _activeFollowersCount; }
            private set { SetProperty(ref _activeFollowersCount, value); }
        }

        private async Task GetAndApplyFollowersStatisticAsync(IPublicCancellationToken cancellationToken)
        {
            // Requests statistics by the provider's Id and passes the task through
            // HandleCancellationForNullable; any null result is treated as nothing to show.
            IStrategyProviderFollowersStatistic stats = await _strategyProviderFollowersStatisticService.GetFollowersStatisticAsync(
                _strategyProvider.Id, cancellationToken).HandleCancellationForNullable();

            // Cleared before the null check, so loading ends whether or not statistics arrived.
            IsLoading = false;
            if (stats == null)
            {
                return;
            }

            // Counts are applied before the Details check, so they appear even when the provider
            // has no details.
            AllTimeFollowersCount = stats.AllTimeFollowersCount;
            ActiveFollowersCount = stats.ActiveFollowersCount;

            // Both the funds text and the chart depend on Details; without it they keep their
            // previous values, which are null on the first load.
            if (_strategyProvider.Details == null)
            {
                return;
            }

            decimal mirroringFundsInUsd = _strategyProvider.Details.MirroringFundsInUsd;
            // Formats the provider's mirroring funds, already held in USD, with a "USD" prefix
            // through the money formatter.
            LiveFollowingFundsInUsdFormatted = _moneyFormatter.FormatWithPrefixAsText(mirroringFundsInUsd, "USD");

            FollowersChartViewModel = _followersChartViewModelFactory.Create(stats.FollowersChart, _strategyProvider.Details);
        }

        public void Dispose()
        {
            // Disposing the operation is the only step here.
            _singularAsyncOperation.Dispose();
        }
    }
}
