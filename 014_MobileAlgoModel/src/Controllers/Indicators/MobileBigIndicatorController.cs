/*
 * Runs one chart indicator across two message dispatchers: a big-side dispatcher in this domain
 * and a small-side dispatcher created through the algorithm's assembly manager, which also creates
 * the remote indicator wrapper. The constructor joins the two dispatchers, wires the log, symbol
 * and chart-series controllers to the big dispatcher, and initializes the wrapper. CreateInstance
 * then asks for an instance; when InstanceCreatedMessage arrives the indicator is initialized and
 * calculated, and each symbol tick triggers another calculation. Dispose stops messaging, releases
 * the wrapper and helper controllers, schedules a garbage collection, and disposes both
 * dispatchers last.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Time;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.AlgoModel.Controllers.Account;
using Mobile.AlgoModel.Dispatchers;
using Mobile.AlgoModel.SymbolsApi;
using Mobile.CrossDomain.ChartFrame;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.FromSmallDomain;
using Mobile.CrossDomain.Messages.FromSmallDomain.Log;
using Mobile.CrossDomain.Messages.ToSmallDomain;
using Mobile.CrossDomain.Metadata;
using Mobile.CrossDomain.Wrapper.Indicator;

namespace Mobile.AlgoModel.Controllers.Indicators
{
	/// <summary>
	/// PerDependency: each indicator on a chart gets its own controller, dispatchers and
	/// sandbox wrapper.
	/// </summary>
	[Export(InstanceKind.PerDependency, typeof (IBigIndicatorController))]
	public class MobileBigIndicatorController : IBigIndicatorController
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("MobileBigIndicatorController");

		readonly Func<IMessageDispatcher, IBigAccountController> _accountControllerFactory;
		readonly AlgoType _algoType;
		readonly IBigLogController _bigLogController;
		readonly IMessageDispatcher _bigMessageDispatcher;
		readonly IMobileChartSeriesController _chartSeriesController;
		readonly IIndicatorGarbageCollection _indicatorGarbageCollection;
		readonly IMessageDispatcher _smallMessageDispatcher;
		readonly IBigSymbolsController _symbolsController;
		/// <summary>
		/// Created only when the indicator asks for account data, so it can still be null at
		/// disposal; Dispose therefore uses a null-conditional call.
		/// </summary>
		IBigAccountController _bigAccountController;
		MobileRootIndicatorWrapper _indicatorWrapper;

		public MobileBigIndicatorController (
			MobileBigIndicatorControllerParameters parameters,
			IBigSymbolProvider bigSymbolProvider,
			Func<IMessageDispatcher, IBigLogController> logControllerFactory,
			IBigDomainMessageDispatcherFactory messageDispatcherFactory,
			Func<IMessageDispatcher, IBigSymbolProvider, IBigSymbolsController> symbolsProviderControllerFactory,
			Func<IMessageDispatcher, IBigAccountController> accountControllerFactory,
			IMobileChartSeriesControllerFactory chartSeriesControllerFactory, 
			ITimeService timeService,
			ILocalTimeService localTimeService,
			IIndicatorGarbageCollection indicatorGarbageCollection)
		{
			_algoType = parameters.AlgoType;
			_accountControllerFactory = accountControllerFactory;

            _bigMessageDispatcher = messageDispatcherFactory.CreateBigMessageDispatcher();
            // The small dispatcher is built from the same assembly manager that creates the
            // wrapper below, and runs in real-time mode.
            _smallMessageDispatcher = messageDispatcherFactory.CreateSmallMessageDispatcher(_algoType.AssemblyManager, dorlaTor.API.RunningMode.RealTime);

			// The wrapper receives only the small dispatcher, so the big dispatcher is joined to
			// it before any message is sent.
			_bigMessageDispatcher.Join(_smallMessageDispatcher);

			_bigLogController = logControllerFactory(_bigMessageDispatcher);
			_symbolsController = symbolsProviderControllerFactory(_bigMessageDispatcher, bigSymbolProvider);

			// These subscriptions are made before the wrapper is created, and each is removed
			// again in Dispose.
			_bigMessageDispatcher.Subscribe<InstanceCreatedMessage>(OnInstanceCreated);
			_bigMessageDispatcher.Subscribe<InstanceCreationFailedMessage>(OnInstanceCreationFailed);
			_bigMessageDispatcher.Subscribe<GetAccountMessage>(OnGetAccountMessage);

			// Every tick from the symbols controller requests a new calculation.
			_symbolsController.Tick += OnTick;

			_indicatorGarbageCollection = indicatorGarbageCollection;

			// The chart series controller shares the big dispatcher to serve history and live bars
			// and to write output values into the series passed in the parameters.
			_chartSeriesController = chartSeriesControllerFactory.Create(parameters.SymbolName, parameters.FramePeriod,
				parameters.DataManager, _bigMessageDispatcher, parameters.OutputDataSeries);

			// Small
			var wrapperType = typeof (MobileRootIndicatorWrapper);
			_indicatorWrapper = (MobileRootIndicatorWrapper)_algoType.AssemblyManager.CreateRemoteInstance(wrapperType);
			// The start time is the server's UTC time, falling back to the local UTC clock when
			// ServerUtcNow is null.
			_indicatorWrapper.Initialize((IndicatorMetadata)_algoType.Metadata, parameters.SymbolName, ChartFramePeriodValue.Create(parameters.FramePeriod),
                parameters.ParameterValues, timeService.ServerUtcNow ?? localTimeService.LocalUtcNow, _smallMessageDispatcher);
		}

		void OnTick()
		{
			_bigMessageDispatcher.SendMessage(new CalculateIndicatorMessage());
		}

		void OnInstanceCreationFailed(InstanceCreationFailedMessage message)
		{
			InstanceCreationFailed.Raise(message.Exception);
		}

		public event Action<Exception> InstanceCreationFailed;

		/// <summary>
		/// Initialization is sent before the first calculation, so the indicator is set up before
		/// it computes anything.
		/// </summary>
		void OnInstanceCreated (InstanceCreatedMessage l)
		{
			_bigMessageDispatcher.SendMessage(new InitializeIndicatorMessage());
			_bigMessageDispatcher.SendMessage(new CalculateIndicatorMessage());
		}

		/// <summary>
		/// Only requests the instance; the outcome comes back later as a message handled by
		/// OnInstanceCreated or OnInstanceCreationFailed.
		/// </summary>
		public virtual void CreateInstance ()
		{
			_bigMessageDispatcher.SendMessage(new CreateInstanceMessage());
		}

		void OnGetAccountMessage(GetAccountMessage l)
		{
			// A new account controller is created on every GetAccountMessage, and the field keeps
			// the most recent one.
			_bigAccountController = _accountControllerFactory(_bigMessageDispatcher);
			_bigAccountController.SendInitializeAccountMessage();
		}

		/// <summary>
		/// Handlers attach directly to the log controller's event; this controller adds no handling
		/// of its own.
		/// </summary>
		public event Action<IEnumerable<LogItem>> LogAdded
		{
			add { _bigLogController.LogAdded += value; }
			remove { _bigLogController.LogAdded -= value; }
		}

		public void Dispose ()
		{
			// Stopping begins and BeginStopIndicatorMessage is sent before the wrapper and helper
			// controllers are released, so the stop request goes out while those objects still
			// exist.
			_bigMessageDispatcher.BeginStop();
			_bigMessageDispatcher.SendMessage(new BeginStopIndicatorMessage());

			_indicatorWrapper.Dispose();
			// Cleared so this controller keeps no reference to the remote wrapper after disposal.
			_indicatorWrapper = null;

			_chartSeriesController.Dispose();

			_symbolsController.Tick -= OnTick;

			_bigMessageDispatcher.Unsubscribe<InstanceCreatedMessage>(OnInstanceCreated);
			_bigMessageDispatcher.Unsubscribe<InstanceCreationFailedMessage>(OnInstanceCreationFailed);
			_bigMessageDispatcher.Unsubscribe<GetAccountMessage>(OnGetAccountMessage);

			_bigAccountController?.Dispose();
			_symbolsController.Dispose();
			_bigLogController.Dispose();

			// Only schedules the collection; it does not run here.
			_indicatorGarbageCollection.ScheduleCollect();

			try
			{
				// The dispatchers are disposed last, after every controller that uses them. An
				// IOException raised here is logged as a warning instead of propagating.
				_smallMessageDispatcher.Dispose();
			    _bigMessageDispatcher.Dispose();
			}
			catch (System.IO.IOException ex)
			{
				_logger.Warn(ex, "Exception in MessageDispatcher.Dispose()");
			}
            catch (Exception ex)
            {
				// The exception is matched by type name. An AppDomainUnloadedException is logged
				// as a warning, and any other exception is rethrown.
				if (ex.GetType().Name == "AppDomainUnloadedException")
					_logger.Warn(ex, "Exception in MessageDispatcher.Dispose()");
				else
					throw;
            }
        }
	}
}
