/*
 * Loads the trading target for the chart's symbol and current period term, and exposes its levels
 * as a display collection. It does this only while the chart is full screen and the Targets option
 * is on. A change to the period, chart options, target settings or symbol triggers a full rebuild:
 * the pending request is cancelled, the target handle is released, the levels are disposed and the
 * target is loaded again. When the loaded target reports an update, only the levels are rebuilt. A
 * private cancellation token lets a rebuild abandon an earlier load that is still awaiting
 * readiness.
 */
using System;
using System.Collections.Generic;
using Common.Domain;
using Common.Domain.ChartFrames;
using Common.Domain.Extensions;
using Common.Domain.ReferenceCounter;
using Common.Domain.Targets;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Targets.Settings;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Chart.Targets
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IMainThreadTargetViewModel))]
    public class MainThreadTargetViewModel : ViewModel, IMainThreadTargetViewModel
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(MainThreadTargetViewModel));

        private readonly IChartContext _chartContext;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IMobileLevelViewModelCollectionFactory _mobileLevelViewModelCollectionFactory;
        private readonly IPanelContext _panelContext;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private readonly ITargetRepository _targetRepository;
        private readonly ITargetSettingsService _targetSettingsService;
        /// <summary>
        /// The display collection wrapping _mobileLevelViewModels; both are replaced together and
        /// disposed together in DisposeLevels.
        /// </summary>
        private IUIThreadCollection<IMobileLevelViewModel> _levels;
        private IEnumerable<IMobileLevelViewModel> _mobileLevelViewModels;
        private ITarget _target;
        /// <summary>
        /// Handle returned by the repository; the target is read from it, and the handle is
        /// disposed when the target is dropped.
        /// </summary>
        private IRW<ITarget> _targetArc;
        /// <summary>
        /// Set only while InitializeTarget awaits readiness; cancelling it makes that stale call
        /// return without building levels.
        /// </summary>
        private IPrivateCancellationToken _targetRequestCancellationToken;

        public MainThreadTargetViewModel(
            IPanelContext panelContext,
            IChartFramePeriodContext chartFramePeriodContext,
            ITargetRepository targetRepository,
            IMobileLevelViewModelCollectionFactory mobileLevelViewModelCollectionFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            ITargetSettingsService targetSettingsService)
        {
            _panelContext = panelContext;
            _chartFramePeriodContext = chartFramePeriodContext;
            _targetRepository = targetRepository;
            _mobileLevelViewModelCollectionFactory = mobileLevelViewModelCollectionFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _targetSettingsService = targetSettingsService;

            _chartContext = _panelContext.ChartContext;

            _chartFramePeriodContext.UpdatedInMainThread += OnChartSettingsServiceChartFramePeriodChanged;
            _panelContext.ChartContext.ThreadSafeChartContext.ChartOptionContext.ChangedInMainThread +=
                OnChartOptionsChanged;
            _targetSettingsService.Updated += RecreateTarget;
            _chartContext.SymbolWrapper.MainThreadReplaced += RecreateTarget;

            // Runs the first load; as an async void call, its part after the await finishes only
            // after the constructor has returned.
            InitializeTarget();
        }

        private bool IsTargetEnabled => _chartContext.ChartSize == ChartSize.FullScreen &&
                                        _panelContext.ChartContext.ThreadSafeChartContext.ChartOptionContext
                                            .MainThreadValue.HasFlag(ChartOption.Targets);

        private TargetTerm CurrentTargetTerm => _chartFramePeriodContext.ChartFramePeriod.ToTargetTerm();

        public IUIThreadCollection<IMobileLevelViewModel> Levels
        {
            get => _levels;
            private set
            {
                _levels = value;
                RaisePropertyChanged();
            }
        }

        private void OnChartOptionsChanged()
        {
            RecreateTarget();
        }

        private void OnChartSettingsServiceChartFramePeriodChanged()
        {
            // A period change that maps to the same term as the loaded target keeps it. With no
            // target loaded, every change rebuilds, which also re-checks whether targets are
            // enabled.
            if (_target != null && CurrentTargetTerm == _target.Term)
                return;

            RecreateTarget();
        }

        private void RecreateTarget()
        {
            // Cancellation comes first, so an InitializeTarget still awaiting readiness sees its
            // token cancelled and stops before touching the new state.
            DisposeRequestCancellationToken();
            UnsubscribeAndDisposeTarget();
            DisposeLevels();
            InitializeTarget();
        }

        private void RecreateLevels()
        {
            DisposeLevels();
            InitializeLevels();
        }

        private async void InitializeTarget()
        {
            var symbolModel = _chartContext.SymbolWrapper.MainThreadSymbolModel;
            _logger.Info($"{nameof(InitializeTarget)} IsTargetEnabled: {IsTargetEnabled}, symbolAlias: {symbolModel?.TradingCentralAlias}");

            // When disabled nothing is loaded and _target stays null, so the next event simply
            // makes another attempt.
            if (!IsTargetEnabled || symbolModel == null)
                return;

            var symbolAlias = symbolModel.TradingCentralAlias;

            // The token is kept both in a local and in the field. The check after the await
            // inspects the local, because by then the field may be cleared or hold a newer token.
            var targetRequestCancellationToken = _targetRequestCancellationToken = _privateCancellationTokenFactory.Create();

            var targetArc = _targetArc = _targetRepository.GetSingleTarget(symbolAlias, CurrentTargetTerm);
            var target = _target = targetArc.Value;
                
            // Subscribed before awaiting, so later target updates rebuild the levels;
            // UnsubscribeAndDisposeTarget removes this handler.
            target.Updated += RecreateLevels;
            await target.ReadyAsync(targetRequestCancellationToken.PublicToken).HandleCancellation();

            // True when RecreateTarget or Dispose ran during the await; the levels then belong to
            // whichever load replaced this one, or to none.
            if (targetRequestCancellationToken.IsCanceled)
                return;

            // Cancels and clears the finished request's token before the levels are built.
            DisposeRequestCancellationToken();
            InitializeLevels();
        }

        private void InitializeLevels()
        {
            // The settings flag chooses between all support and resistance levels and only those
            // at the target price or pivot.
            _mobileLevelViewModels = _mobileLevelViewModelCollectionFactory.Create(_panelContext, _target.NotNull(),
                _targetSettingsService.DisplayAllSupportResistances);

            Levels = _mobileLevelViewModels.AsUIThreadCollection();
        }

        private void DisposeLevels()
        {
            // Each level view model is disposed first, which lets target levels drop their quote
            // subscriptions, and then the collection around them.
            _mobileLevelViewModels?.DisposeAll();
            _mobileLevelViewModels = null;
            Levels?.Dispose();
            Levels = null;
        }

        private void UnsubscribeAndDisposeTarget()
        {
            if (_target != null)
                _target.Updated -= RecreateLevels;
            _targetArc?.Dispose();
            _targetArc = null;
            _target = null;
        }

        private void DisposeRequestCancellationToken()
        {
            // Moving the token to a local and clearing the field before Cancel means a second call
            // finds nothing to cancel.
            var targetRequestCancellationToken = _targetRequestCancellationToken;
            _targetRequestCancellationToken = null;
            targetRequestCancellationToken?.Cancel();
        }

        public void Dispose()
        {
            // Unsubscribes the same four handlers the constructor attached, then tears down like
            // RecreateTarget but without loading again.
            _chartFramePeriodContext.UpdatedInMainThread -= OnChartSettingsServiceChartFramePeriodChanged;
            _panelContext.ChartContext.ThreadSafeChartContext.ChartOptionContext.ChangedInMainThread -=
                OnChartOptionsChanged;
            _targetSettingsService.Updated -= RecreateTarget;
            _chartContext.SymbolWrapper.MainThreadReplaced -= RecreateTarget;
            
            DisposeRequestCancellationToken();
            UnsubscribeAndDisposeTarget();
            DisposeLevels();
        }
    }
}
