/*
 * Holds one navigation back-stack entry: its id, view-model type, parameter and view model. The
 * view model is either passed in ready-made or built later. When none is passed in, the
 * constructor queues creation on the main thread. Creation raises ViewModelCreated and then queues
 * a second main-thread step that initializes the view model with the stored parameter. Both queued
 * steps share one cancellation token, so Dispose cancels whatever has not yet run and passes any
 * existing view model to the dispose service.
 */
namespace Mobile.Droid.ViewModels.Navigation
{
	#region Using Directives

	using System;
	using System.Threading;

	using Core.Framework.Extension.Application.Instrumentation.Log;
	using Core.Framework.Extension.Exceptions;
	using Core.Framework.Extension.Extensions;
	using Core.Framework.Extension.Threading;

	using Common.Domain.TestInstrumentation;

	using JetBrains.Annotations;

	using Mobile.Droid.ViewModels.Instrumentation;
	using Mobile.Droid.ViewModels.ThreadZone;
	using Mobile.ViewModels;
	using Mobile.ViewModels.Navigation;

	#endregion

	public class BackStackItem : MemoryTrackingObject, IBackStackItem
	{
		#region Constants and Fields

		[NotNull]
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BackStackItem));

		[NotNull]
		private readonly CancellationToken _cancellationToken;

		[NotNull]
		private readonly ILongOperationLogger _longOperationLogger;

		[NotNull]
		private readonly IMainThreadDispatcher _mainThreadDispatcher;

		[NotNull]
		private readonly IThreadZoneAwareInitializationService _threadZoneAwareInitializationService;

		[NotNull]
		private readonly IThreadZoneAwareViewModelDisposeService _threadZoneAwareViewModelDisposeService;

		[NotNull]
		private readonly IViewModelFactory _viewModelFactory;

		[CanBeNull]
		private readonly object _viewModelParameter;

		private CancellationTokenSource _cancellationTokenSource;

		/// <summary>
		/// Set by the first Dispose call; a later call logs this trace next to its own, so a
		/// repeated disposal can be traced to both callers.
		/// </summary>
		private string _firstGetStackTrace;

		/// <summary>
		/// Creation that takes longer than 10 seconds is reported by the long-operation logger; 20
		/// seconds is the waiting limit passed along with it.
		/// </summary>
		private static readonly TimeSpan _thresholdForReport = TimeSpan.FromSeconds(10);

		private static readonly TimeSpan _maxWaitingTime = TimeSpan.FromSeconds(20);

		#endregion

		#region Constructors and Destructors

		public BackStackItem(
			[NotNull] string id,
			[NotNull] Type viewModelType,
			[CanBeNull] object viewModelParameter,
			[CanBeNull] INavigatableViewModel viewModel,
			[NotNull] IViewModelFactory viewModelFactory,
			[NotNull] IMainThreadDispatcher mainThreadDispatcher,
			[NotNull] IThreadZoneAwareInitializationService threadZoneAwareInitializationService,
			[NotNull] IThreadZoneAwareViewModelDisposeService threadZoneAwareViewModelDisposeService,
			[NotNull] ILongOperationLogger longOperationLogger)
		{
			Id = id;

			_viewModelParameter = viewModelParameter;
			_viewModelFactory = viewModelFactory;
			_mainThreadDispatcher = mainThreadDispatcher;
			_threadZoneAwareInitializationService = threadZoneAwareInitializationService;
			_threadZoneAwareViewModelDisposeService = threadZoneAwareViewModelDisposeService;
			_longOperationLogger = longOperationLogger;
			ViewModelType = viewModelType;

			// The token is copied into a readonly field so the queued steps keep using it after
			// Dispose nulls the source.
			_cancellationTokenSource = new CancellationTokenSource();
			_cancellationToken = _cancellationTokenSource.Token;

			// A supplied view model is used as it is: no creation, no ViewModelCreated event and
			// no initialization step are scheduled.
			if (viewModel != null)
			{
				ViewModel = viewModel;
				return;
			}

			_logger.Info("Schedule to MainThread creation of ViewModel");
			_mainThreadDispatcher.ExecuteAsync(CreateViewModel, DispatcherPriority.Low, _cancellationToken);
		}

		#endregion

		#region Public Properties

		public string Id { get; }

		public INavigatableViewModel ViewModel { get; private set; }

		public Type ViewModelType { get; }

		#endregion

		#region Public events

		public event Action ViewModelCreated;

		#endregion

		#region Methods

		/// <summary>
		/// Runs on the main thread at low priority; the factory builds the view model from
		/// ViewModelType alone, and the parameter is applied later in InitializeViewModelIfNeeded.
		/// </summary>
		private void CreateViewModel()
		{
			_longOperationLogger.Log(
				$"Creating ViewModel for {GetHashCode()}",
				() => { ViewModel = _viewModelFactory.Create(ViewModelType); },
				_thresholdForReport,
				_maxWaitingTime);

			// Raised before initialization, so handlers see a view model that is created but not
			// yet initialized.
			ViewModelCreated.Raise();

			// Queued as a separate low-priority dispatch with the same token, so a Dispose between
			// the two steps stops initialization.
			_mainThreadDispatcher.ExecuteAsync(InitializeViewModelIfNeeded, DispatcherPriority.Low, _cancellationToken);
		}

		private void InitializeViewModelIfNeeded()
		{
			_threadZoneAwareInitializationService.Initialize(ViewModel, _viewModelParameter);
			_logger.Info($"ViewModel for BackStackItem {GetHashCode()} initialized");
		}

		public void Dispose()
		{
			if (_firstGetStackTrace == null)
			{
				_firstGetStackTrace = Environment.StackTrace;
			}
			else
			{
				_logger.Info("First stacktrace:\r\n" + _firstGetStackTrace);
				string stacktrace = Environment.StackTrace;
				_logger.Info("Second stacktrace:\r\n" + stacktrace);
			}

			_logger.Info($"BackStackItem {GetHashCode()} is being disposed");
			// Cancels pending creation or initialization; nulling the source makes a second
			// Dispose skip this step.
			_cancellationTokenSource?.CancelAndDispose();
			_cancellationTokenSource = null;

			// Null while creation is still pending or after it was cancelled; disposal goes
			// through the thread-zone service rather than a direct Dispose call.
			if (ViewModel != null)
			{
				_threadZoneAwareViewModelDisposeService.DisposeIfDisposable(ViewModel);
			}
		}

		#endregion
	}
}
