/*
 * Singleton factory for ROI chart view models in the Copy scope. Each method builds a fresh data
 * source, either follower-based or strategy-provider-based. It wraps that source in a plain chart
 * view model or one with X and Y axes, passing the same period to both so they start in step.
 * Because each view model disposes its data source, every call creates a new source instead of
 * reusing one.
 */
using Common.Domain.Time;
using Common.Domain.User;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy.Followers;
using Mobile.Domain.Copy.Followers.Roi;
using Mobile.Domain.Copy.Roi;
using Mobile.Domain.Copy.StrategyProviders;
using Mobile.Domain.Copy.StrategyProviders.Roi;
using Mobile.ViewModels.Apps.CopyApp.RoiChartWithAxes;

namespace Mobile.ViewModels.Apps.CopyApp.RoiChart
{
    [Export(InstanceKind.Single, "Copy", typeof(IRoiChartViewModelFactory))]
    public class RoiChartViewModelFactory : IRoiChartViewModelFactory
    {
        /// <summary>
        /// Services handed on to the data sources and view models built here; only the follower
        /// source takes the cancellation token factory.
        /// </summary>
        private readonly IFactory<IAxisXViewModel> _axisXViewModelFactory;
        private readonly IFactory<IAxisYViewModel> _axisYViewModelFactory;
        private readonly IFollowerRoiService _followerRoiService;
        private readonly ILocalTimeService _localTimeService;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly IFactory<IRoiExtremumViewModel> _roiExtremumViewModelFactory;
        private readonly IStrategyProviderRoiService _strategyProviderRoiService;
        private readonly ITimeService _timeService;
        private readonly IUserTimeService _userTimeService;

        public RoiChartViewModelFactory(IStrategyProviderRoiService strategyProviderRoiService,
            IFollowerRoiService followerRoiService,
            IFactory<IRoiExtremumViewModel> roiExtremumViewModelFactory,
            ITimeService timeService,
            IUserTimeService userTimeService,
            ILocalTimeService localTimeService,
            IFactory<IAxisXViewModel> axisXViewModelFactory,
            IFactory<IAxisYViewModel> axisYViewModelFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _strategyProviderRoiService = strategyProviderRoiService;
            _followerRoiService = followerRoiService;
            _roiExtremumViewModelFactory = roiExtremumViewModelFactory;
            _timeService = timeService;
            _userTimeService = userTimeService;
            _localTimeService = localTimeService;
            _axisXViewModelFactory = axisXViewModelFactory;
            _axisYViewModelFactory = axisYViewModelFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        /// <summary>
        /// Follower charts start at the default one-month period; the caller cannot choose it here.
        /// </summary>
        public IRoiChartViewModel CreateFollowerRoiChartViewModel(IFollower follower)
        {
            StrategyRoiPeriod period = RoiChartConstants.DefaultRoiChartStatisticPeriod;
            // The live flag comes from the followed strategy provider, not from the follower
            // itself.
            bool isLive = CalculateIsLive(follower.StrategyProvider);
            return new RoiChartViewModel(
                new FollowerRoiDataSource(_followerRoiService, follower, period,
                    _timeService, _userTimeService, _localTimeService, _privateCancellationTokenFactory),
                isLive, period,
                _roiExtremumViewModelFactory);
        }

        /// <summary>
        /// Same as the plain follower chart, but with the extended one-year default and axis view
        /// models from the injected factories.
        /// </summary>
        public IRoiChartWithAxesViewModel CreateFollowerRoiChartWithAxisViewModel(IFollower follower)
        {
            StrategyRoiPeriod period = RoiChartConstants.DefaultExtendedRoiChartStatisticPeriod;
            bool isLive = CalculateIsLive(follower.StrategyProvider);
            return new RoiChartWithAxesViewModel(
                new FollowerRoiDataSource(_followerRoiService, follower, period,
                    _timeService, _userTimeService, _localTimeService, _privateCancellationTokenFactory),
                isLive, period, _roiExtremumViewModelFactory,
                _axisXViewModelFactory, _axisYViewModelFactory);
        }


        /// <summary>
        /// Strategy-provider charts take the period from the caller, and their data source is built
        /// without a cancellation token factory.
        /// </summary>
        public IRoiChartViewModel CreateStrategyProviderRoiChartViewModel(IStrategyProvider strategyProvider,
            StrategyRoiPeriod strategyRoiPeriod)
        {
            bool isLive = CalculateIsLive(strategyProvider);
            var aggragatedViewModel = new RoiChartViewModel(
                new StrategyProviderRoiDataSource(_strategyProviderRoiService, strategyProvider, strategyRoiPeriod,
                    _timeService, _userTimeService, _localTimeService),
                isLive, strategyRoiPeriod,
                _roiExtremumViewModelFactory);
            return aggragatedViewModel;
        }

        /// <summary>
        /// Axis variant of the strategy-provider chart; the caller's period is passed to both the
        /// data source and the view model.
        /// </summary>
        public IRoiChartWithAxesViewModel CreateStrategyProviderRoiChartWithAxisViewModel(
            IStrategyProvider strategyProvider,
            StrategyRoiPeriod strategyRoiPeriod)
        {
            bool isLive = CalculateIsLive(strategyProvider);
            var viewModel = new RoiChartWithAxesViewModel(
                new StrategyProviderRoiDataSource(_strategyProviderRoiService, strategyProvider, strategyRoiPeriod,
                    _timeService, _userTimeService, _localTimeService),
                isLive, strategyRoiPeriod, _roiExtremumViewModelFactory,
                _axisXViewModelFactory, _axisYViewModelFactory);
            return viewModel;
        }

        /// <summary>
        /// A provider whose Details is null counts as not live.
        /// </summary>
        private static bool CalculateIsLive(IStrategyProvider strategyProvider)
        {
            return strategyProvider.Details?.IsLive ?? false;
        }
    }
}
