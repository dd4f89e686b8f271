/*
 * Runs one indicator instance inside the small domain, driven by messages from a dispatcher. The
 * constructor subscribes to CreateInstanceMessage, BeginStopIndicatorMessage and the dispatcher's
 * StopRequested event. Creation builds every service the indicator needs around one shared message
 * strategy and safe execute service, creates the root indicator, and then replies. After that,
 * InitializeIndicatorMessage initializes the indicator and enables CalculateIndicatorMessage,
 * which runs each calculation. Stopping is either immediate (BeginStopIndicatorMessage) or
 * delayed: StopRequested arms a two-second timer that forces the dispatcher to stop. _syncObject
 * guards the disposed flag and the timer between the dispatcher and timer threads.
 */
using System;
using System.Collections.Generic;
using dorlaTor.API;
using Core.Container;
using Core.Framework.Extension.Implementation.Time.Tics;
using Core.Framework.Extension.Time;
using Mobile.CrossDomain.Application;
using Mobile.CrossDomain.ChartFrame;
using Mobile.CrossDomain.ClrType;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Extensions;
using Mobile.CrossDomain.Indicator;
using Mobile.CrossDomain.Messages.FromSmallDomain;
using Mobile.CrossDomain.Messages.ToSmallDomain;
using Mobile.CrossDomain.Metadata;
using Mobile.CrossDomain.NewChartApi;
using Mobile.CrossDomain.MarketApi;
using Mobile.CrossDomain.FrameSource;
using Mobile.CrossDomain.SymbolsApi;
using Mobile.CrossDomain.WatchlistsApi;
using Common.Domain.ChartFrames;
using System.Threading;
using Mobile.CrossDomain.Repositories;
using dorlaTor.API.Internals;
using Timer = System.Threading.Timer;

namespace Mobile.CrossDomain.Wrapper.Indicator
{
    public class SmallIndicatorController : IDisposable
    {
        private readonly IAlgoActivator _algoActivator;
        private readonly ChartFramePeriod _chartFramePeriod;
        private readonly IClrTypeProvider _clrTypeProvider;
        private readonly IDictionary<string, object> _parameterValues;
        /// <summary>
        /// Guards _isDisposed and _forceStopTimer, which are touched both by message handlers and
        /// by the timer callback.
        /// </summary>
        private readonly object _syncObject = new object();
        private readonly string _symbolName;
        private readonly ISmallChartProviderFactory _smallChartProviderFactory;
        private readonly DateTime _startServerDateTime;
        private AlgoContext _algoContext;
        /// <summary>
        /// Set to null once disposed by DisposeForceTimer or dropped by Dispose. Every later access
        /// checks for null under the lock.
        /// </summary>
        private Timer _forceStopTimer;
        private bool _isDisposed;
        private IMessageDispatcher _messageDispatcher;
        private IndicatorMetadata _metadata;
        private ISmallIndicatorWrapper _rootIndicator;
        private SmallApplicationController _smallApplicationController;
        private ISmallChartProvider _smallChartProvider;
        private SmallFrameSource _smallFrameSource;
        private ISmallIndicatorWrapperProvider _smallIndicatorWrapperProvider;
        private ISmallMarketDataProvider _smallMarketDataProvider;
        private SmallServerController _smallServerController;
        private ISmallSymbolsProvider _smallSymbolsProvider;
        private SmallWatchlistProvider _smallWatchlistProvider;
        private SmallTimerController _timer;

        public SmallIndicatorController(IndicatorMetadata metadata, string symbolName,
            IChartFramePeriodValue chartFramePeriodValue, IDictionary<string, object> parameterValues,
            DateTime startServerDateTime,
            IMessageDispatcher messageDispatcher, IAlgoActivator algoActivator, IClrTypeProvider clrTypeProvider, ISmallChartProviderFactory smallChartProviderFactory)
        {
            _metadata = metadata;
            _symbolName = symbolName;
            _chartFramePeriod = chartFramePeriodValue.ToChartFramePeriod();
            _parameterValues = parameterValues;
            _startServerDateTime = startServerDateTime;
            _messageDispatcher = messageDispatcher;

            _algoActivator = algoActivator;
            _clrTypeProvider = clrTypeProvider;
            _smallChartProviderFactory = smallChartProviderFactory;
            // Both due time and period are Infinite, so the timer does not fire until
            // StopRequested calls Change. Its state argument is the dispatcher, which the callback
            // casts back.
            _forceStopTimer = new Timer(OnForceStopByTimer, _messageDispatcher, Timeout.Infinite, Timeout.Infinite);

            _messageDispatcher.Subscribe<CreateInstanceMessage>(OnCreateInstanceMessage);
            _messageDispatcher.Subscribe<BeginStopIndicatorMessage>(OnBeginStopIndicatorMessage);
            _messageDispatcher.StopRequested += OnStopRequestedByMessageDispatcher;
        }
        
        /// <summary>
        /// A second StopRequested before the timer fires restarts the two-second countdown, because
        /// Change resets the due time.
        /// </summary>
        private void OnStopRequestedByMessageDispatcher()
        {
            lock (_syncObject)
            {
                if (_forceStopTimer == null)
                    return;
                // A due time of 2 s with an Infinite period makes the callback run once, two
                // seconds from now.
                _forceStopTimer.Change(TimeSpan.FromSeconds(2), TimeSpan.FromMilliseconds(Timeout.Infinite));
            }
        }

        /// <summary>
        /// Ignored after disposal. Every service below shares one MessageHandlingStrategy and one
        /// SafeExecuteService built from the same dispatcher.
        /// </summary>
        private void OnCreateInstanceMessage(CreateInstanceMessage message)
        {
            if (_isDisposed)
                return;
            // The dispatcher is read once into a local, and every object built below uses that
            // local.
            var dispatcher = _messageDispatcher;
            try
            {
                SmallPositionStorage positionStorage = new SmallPositionStorage();
                SmallPendingOrdersStorage smallPendingOrdersStorage = new SmallPendingOrdersStorage();
                
                var algoTimeService = new SmallAlgoTimeService(_metadata?.TimeZone);
                var serverTimeProvider = new ServerTimeProvider(new LongTickProvider());
                var httpError = new MessageHandlingStrategy(dispatcher);
                var logger = new Log(httpError, serverTimeProvider);
                var safeExecuteService = new SafeExecuteService(logger, new StopIndicatorService());
                var server = new Server(serverTimeProvider, safeExecuteService, algoTimeService);
                _smallServerController = new SmallServerController(dispatcher, _startServerDateTime, server, serverTimeProvider);

                MainThreadDispatcher mainThreadDispatcher = new MainThreadDispatcher(httpError, safeExecuteService);
                // The same account provider is passed to AlgoContext in three separate positions.
                LazyAccountProvider accountProvider = new LazyAccountProvider(positionStorage, smallPendingOrdersStorage, dispatcher, safeExecuteService, algoTimeService);
                
                _smallSymbolsProvider = new SmallSymbolsProvider(_symbolName,
                    httpError,
                    new SmallSymbolControllerFactory(algoTimeService, server, httpError),
                    new SmallSymbolFactory(safeExecuteService, accountProvider),
                    logger);

                _smallWatchlistProvider = new SmallWatchlistProvider(httpError, safeExecuteService);
                    
                _smallFrameSource = new SmallFrameSource(httpError);
                // The market data provider must exist before the parameter conversion and the
                // chart provider, both of which take its BaseChartSource.
                _smallMarketDataProvider = new SmallMarketDataProvider(_symbolName, _chartFramePeriod.ToApiTimeFrame(), mainThreadDispatcher, algoTimeService,
                    safeExecuteService,
                    new SmallChartSourceControllerFactory(httpError, _smallFrameSource),
                    _smallSymbolsProvider);

                var parametersConverter = ParametersConverter.ConvertParameters(_metadata, _parameterValues,
                    _smallMarketDataProvider.BaseChartSource);

                SmallHistoryController smallHistoryController = new SmallHistoryController(dispatcher, algoTimeService);
                SmallScriptsController scriptsController = new SmallScriptsController(dispatcher);
                _smallApplicationController = new SmallApplicationController(httpError, safeExecuteService);
                var runningMode = RunningMode.RealTime;

                _smallChartProvider = _smallChartProviderFactory.Create(
                    _smallMarketDataProvider.BaseChartSource, httpError,
                    _smallFrameSource,
                    algoTimeService,
                    safeExecuteService,
                    _smallSymbolsProvider,
                    runningMode,
                    logger);
                
                _timer = new SmallTimerController(dispatcher, safeExecuteService);
                
                _smallIndicatorWrapperProvider = new SmallIndicatorWrapperProvider(_algoActivator);
                
                // If _metadata is null, a null time zone id is passed to the lookup, as it is for
                // SmallAlgoTimeService above.
                _algoContext = new AlgoContext(
                    logger,
                    _smallMarketDataProvider,
                    server,
                    TimeZoneInfoProvider.FindSystemTimeZoneById(_metadata?.TimeZone),
                    false,
                    _smallIndicatorWrapperProvider,
                    accountProvider,
                    new SymbolsObserver(dispatcher),
                    accountProvider,
                    accountProvider,
                    smallHistoryController,
                    scriptsController, 
                    _timer,
                    _smallChartProvider,
                    _smallSymbolsProvider,
                    _smallWatchlistProvider,
                    _smallApplicationController,
                    mainThreadDispatcher,
                    runningMode);
                
                
                var indicatorType = _clrTypeProvider.GetClrType(_metadata);
                // The root indicator is created last because it needs the finished AlgoContext and
                // the converted parameters.
                _rootIndicator = _smallIndicatorWrapperProvider.CreateRoot(_smallMarketDataProvider.BaseChartSource, indicatorType, parametersConverter, _algoContext);
                
                // The initialize subscription is made before InstanceCreatedMessage is sent, so an
                // initialize request prompted by that reply finds a handler.
                dispatcher.Subscribe<InitializeIndicatorMessage>(OnInitializeIndicatorMessage);
                dispatcher.SendMessage(new InstanceCreatedMessage());
            }
            catch (Exception ex)
            {
                // Any failure during construction is reported back instead of thrown. Fields
                // assigned before the failure stay set and are released by Dispose through its
                // null-conditional calls.
                dispatcher.SendMessage(new InstanceCreationFailedMessage(ex));
            }
        }

        /// <summary>
        /// CalculateIndicatorMessage is subscribed only here, so calculation requests arriving
        /// before initialization have no handler.
        /// </summary>
        private void OnInitializeIndicatorMessage(InitializeIndicatorMessage message)
        {
            if (_isDisposed)
                return;
            _rootIndicator?.Initialize();
            _messageDispatcher.Subscribe<CalculateIndicatorMessage>(OnCalculateIndicatorMessage);
        }
        
        private void OnCalculateIndicatorMessage(CalculateIndicatorMessage message)
        {
            if (_isDisposed)
                return;
            _rootIndicator?.Calculate();
        }

        /// <summary>
        /// Cancels any pending forced stop before disposing, so the timer callback cannot also run
        /// ForceStop afterwards.
        /// </summary>
        private void OnBeginStopIndicatorMessage(BeginStopIndicatorMessage message)
        {
            _smallFrameSource?.RaiseFrame();
            DisposeForceTimer();
            Dispose();
        }

        /// <summary>
        /// Runs on a timer thread. The timer is disposed first so it cannot fire again. If
        /// BeginStopIndicatorMessage already disposed this controller, ForceStop is skipped.
        /// Exceptions are sent as messages rather than left to escape the timer thread.
        /// </summary>
        private void OnForceStopByTimer(object state)
        {
            var dispatcher = (IMessageDispatcher) state;
            try
            {
                DisposeForceTimer();

                if (_isDisposed)
                    return;

                dispatcher.ForceStop();
                Dispose();
            }
            catch (Exception ex)
            {
                dispatcher?.SendMessage(new UnhandledExceptionMessage(ex));
            }
        }
        
        /// <summary>
        /// The check and set of _isDisposed under the lock make Dispose run its body only once,
        /// even when called from both a message handler and the timer. Clearing _forceStopTimer
        /// makes OnStopRequestedByMessageDispatcher and DisposeForceTimer return early from then
        /// on.
        /// </summary>
        public void Dispose()
        {
            lock (_syncObject)
            {
                if (_isDisposed)
                    return;

                _isDisposed = true;
                _forceStopTimer = null;
            }

            // Handlers are removed before the services are torn down, so no new message reaches a
            // half-disposed graph.
            _messageDispatcher.Unsubscribe<InitializeIndicatorMessage>(OnInitializeIndicatorMessage);
            _messageDispatcher.Unsubscribe<CreateInstanceMessage>(OnCreateInstanceMessage);
            _messageDispatcher.Unsubscribe<BeginStopIndicatorMessage>(OnBeginStopIndicatorMessage);
            _messageDispatcher.Unsubscribe<CalculateIndicatorMessage>(OnCalculateIndicatorMessage);
            _messageDispatcher.StopRequested -= OnStopRequestedByMessageDispatcher;

            // Every service is null-checked because creation may have failed partway, or never run
            // at all.
            _rootIndicator?.Dispose();
            _smallServerController?.Dispose();
            _smallChartProvider?.Dispose();
            _smallSymbolsProvider?.Dispose();
            _smallFrameSource?.Dispose();
            _smallWatchlistProvider?.Dispose();
            _smallApplicationController?.Dispose();
            _smallMarketDataProvider?.Dispose();
            _smallIndicatorWrapperProvider?.Dispose();

            _metadata = null;

            _timer?.Dispose();
            _timer = null;

            _algoContext = null;
            _rootIndicator = null;
        }
        
        /// <summary>
        /// Safe to call more than once. After the first call, or after Dispose, the null check
        /// makes it return.
        /// </summary>
        private void DisposeForceTimer()
        {
            lock (_syncObject)
            {
                if (_forceStopTimer == null)
                    return;
                _forceStopTimer?.Dispose();
                _forceStopTimer = null;
            }
        }
    }
}
