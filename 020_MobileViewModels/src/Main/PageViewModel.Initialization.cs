/*
 * Base for page view models that take a typed init parameter and run an asynchronous
 * initialization. InitializeAsync coerces the parameter and refuses a second start unless
 * IsSecondInitializationAllowed. It dispatches the start onto the main thread at high priority
 * through a busy operation. That operation calls StartInitializeAsync, which calls the overridable
 * InitializeAsync with a fresh cancellation token. The result is published through IsInitialized
 * and through the task from GetInitializationTask, which completes on success or cancellation and
 * faults on other errors. A static instance counter, checked only with a debugger attached, breaks
 * into the debugger when more pages are alive than expected; Dispose decrements it and cancels
 * dispatch and initialization.
 */
namespace Mobile.ViewModels.Main
{
    using System;
    using System.Threading.Tasks;

    using Common.Domain.Extensions;
    using Common.ViewModels.Threading;
    using Common.ViewModels.Validation;

    using Core.Framework.Extension.Application.Instrumentation.Log;
    using Core.Framework.Extension.Cancellation;
    using Core.Framework.Extension.Threading;
    using Core.Framework.Extension.Threading.Asserts;

    using Mobile.Domain.Async;
    using Mobile.ViewModels.Analytic;
    using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
    using Mobile.ViewModels.Apps.TradeApp.SymbolOverview;
    using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
    using Mobile.ViewModels.Navigation;
    using Mobile.ViewModels.Threading;
    using Mobile.ViewModels.Validation;

    using MvvmCross.Core.ViewModels;

    public abstract class PageViewModel<TInitParameter> : ViewModelWithInitialization,
                                                          IPageViewModel,
                                                          IFullScreenViewModel,
                                                          INavigatableViewModel,
                                                          IAnalyticIdProvider,
                                                          IMvxViewModel,
                                                          ITitleProvider,
                                                          IAsyncInitialization,
                                                          IViewModelWithValidation,
                                                          IFullScreenViewModelWithParameter<TInitParameter>,
                                                          IInitializableViewModel
        where TInitParameter : new()
    {
        /// <summary>
        /// The one case where a third live instance is tolerated: exactly two are already alive and
        /// the new one is a warm-up type.
        /// </summary>
        private const int AllowedInstanceCount = 2;
        /// <summary>
        /// Static in a generic class, so each closed TInitParameter type keeps its own counter,
        /// shared by all page types using that parameter.
        /// </summary>
        private static int _instanceCount;

        private readonly IPrivateCancellationToken _disposeCancellationToken;
        /// <summary>
        /// Returned by GetInitializationTask; it completes when StartInitializeAsync finishes or
        /// when the dispatch is cancelled, and faults if the override throws.
        /// </summary>
        private readonly Task _initialization;
        private readonly BusyAsyncOperationWithParameter<TInitParameter> _initializationBusyOperation;
        /// <summary>
        /// Completed at most once through the TrySet calls, so after the first initialization ends
        /// its task does not reflect later runs.
        /// </summary>
        private readonly TaskCompletionSource<object> _initializationTaskCompletionSource;
        private readonly IMobileThreadSafeField<bool> _isInitialized;
        private readonly IMainThreadDispatcher _mainThreadDispatcher;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;
        private IPrivateCancellationToken _initializationCancellationToken;
        /// <summary>
        /// Set on the first InitializeAsync call and never reset, so later calls return at once
        /// unless IsSecondInitializationAllowed.
        /// </summary>
        private bool _initStarted;
        private ILogger _loggerOrNull;

        protected PageViewModel(IMainThreadDispatcher mainThreadDispatcher,
                                IPrivateCancellationTokenFactory privateCancellationTokenFactory)
            : this(mainThreadDispatcher, privateCancellationTokenFactory, EmptyValidator.Instance)
        {
        }

        protected PageViewModel(IMainThreadDispatcher mainThreadDispatcher,
                                IPrivateCancellationTokenFactory privateCancellationTokenFactory,
                                IAbstractValidator validator,
                                ValidationMode validationMode = ValidationMode.Always)
            : base(validator, validationMode)
        {
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
            _mainThreadDispatcher = mainThreadDispatcher;

            // Construction must run on the main thread; Dispose asserts the same before changing
            // the static counter.
            ThreadAssert.IsMain();

            CheckInstancesCount();

            _isInitialized = MobileThreadSafeFields.CreateMutable(this, false);
            _initializationTaskCompletionSource = new TaskCompletionSource<object>();
            _initialization = _initializationTaskCompletionSource.Task;
            _initializationBusyOperation = new BusyAsyncOperationWithParameter<TInitParameter>(StartInitializeAsync);
            _disposeCancellationToken = _privateCancellationTokenFactory.Create();
        }

        public abstract string AnalyticScreenId { get; }

        /// <summary>
        /// Example: a null parameter, or one of another type, fails the pattern test, so a new
        /// default TInitParameter is used instead.
        /// </summary>
        public Task InitializeAsync(object parameter)
        {
            TInitParameter initParameter;
            if (parameter is TInitParameter typedParameter)
            {
                initParameter = typedParameter;
            }
            else
            {
                initParameter = new TInitParameter();
            }

            return InitializeAsync(initParameter);
        }

        public virtual bool IsSecondInitializationAllowed => false;

        [System.Diagnostics.DebuggerStepThrough]
        public async Task InitializeAsync(TInitParameter parameter)
        {
            Log($"Init started. _initStarted: {_initStarted}, IsSecondInitializationAllowed: {IsSecondInitializationAllowed}");

            // A page that allows re-initialization runs StartInitializeAsync again, which sets
            // IsInitialized to false and creates a new cancellation token.
            if (_initStarted && !IsSecondInitializationAllowed)
            {
                return;
            }

            _initStarted = true;

            // tcs carries the busy operation's boolean result or its exception from the dispatched
            // lambda back to this caller; the boolean itself is not returned.
            var tcs = new TaskCompletionSource<bool>();
            var initializationTask = _mainThreadDispatcher.ExecuteAsync(async () =>
            {
                try
                {
                    var succeed = await _initializationBusyOperation.TryStartAsync(parameter);
                    tcs.TrySetResult(succeed);
                }
                catch (Exception exception)
                {
                    tcs.SetException(exception);
                }
            }, DispatcherPriority.High, _disposeCancellationToken.PublicToken);

            // A cancelled dispatch is absorbed here; tcs is then completed with false, so the final
            // await returns in that case.
            await initializationTask.HandleCancellation();
            // Completing the initialization task here releases anything waiting on
            // GetInitializationTask; TrySet leaves it unchanged if StartInitializeAsync already
            // completed it.
            if (initializationTask.IsCanceled)
            {
                _initializationTaskCompletionSource.TrySetResult(null);
                tcs.TrySetResult(false);
            }

            Log($"Init finished. Task status: {initializationTask.Status}, IsInitialized: {IsInitialized}");

            // Rethrows an exception from the initialization; on success or a cancelled dispatch it
            // simply returns.
            await tcs.Task;
        }

        public bool IsInitialized
        {
            get => _isInitialized.Get();
            private set => _isInitialized.Set(value);
        }

        public virtual string Title => string.Empty;

        /// <summary>
        /// Sealed, so derived pages cannot replace the task that this base class completes.
        /// </summary>
        protected sealed override Task GetInitializationTask()
        {
            return _initialization;
        }

        private void CheckInstancesCount()
        {
            // Runs only with a debugger attached, and TradeAppViewModel is exempt. Example: with
            // two pages alive, a new SymbolOverviewViewModel does not break, but a third page of
            // any other type does; with three alive, every new non-exempt page breaks.
            if (System.Diagnostics.Debugger.IsAttached
                && GetType() != typeof(TradeAppViewModel)
                && _instanceCount > 1)
            {
                if (_instanceCount != AllowedInstanceCount || !IsWarmingUpViewModel())
                    System.Diagnostics.Debugger.Break();
            }

            // Incremented whether or not a break happened.
            _instanceCount++;
        }

        /// <summary>
        /// Synchronous entry point that starts InitializeAsync and does not wait for it; the
        /// returned task is discarded.
        /// </summary>
        public void Init(TInitParameter parameter)
        {
            InitializeAsync(parameter);
        }

        private bool IsWarmingUpViewModel()
        {
            var type = GetType();
            return type == typeof(SymbolOverviewViewModel) ||
                   type == typeof(CreateOrderViewModel);
        }

        private async Task StartInitializeAsync(TInitParameter parameters)
        {
            Log("StartInitializeAsync");
            // A new token for each run; Dispose cancels the latest one.
            _initializationCancellationToken = _privateCancellationTokenFactory.Create();

            // IsInitialized stays false for the whole run, including a re-run after a successful
            // first one.
            IsInitialized = false;

            try
            {
                await InitializeAsync(parameters, _initializationCancellationToken.PublicToken);
                IsInitialized = true;
                _initializationTaskCompletionSource.TrySetResult(null);
            }
            catch (OperationCanceledException)
            {
                // Cancellation completes the initialization task normally and leaves IsInitialized
                // false.
                _initializationTaskCompletionSource.TrySetResult(null);
            }
            catch (Exception exception)
            {
                // Faults the initialization task and rethrows to the busy operation's caller,
                // which passes the exception into tcs.
                _initializationTaskCompletionSource.TrySetException(exception);
                throw;
            }
        }

        /// <summary>
        /// The default does no work beyond honouring a cancellation that was already requested.
        /// </summary>
        protected virtual Task InitializeAsync(TInitParameter parameters, IPublicCancellationToken cancellationToken)
        {
            // may be not overridden
            cancellationToken.SystemThreadingToken.ThrowIfCancellationRequested();
            return Task.FromResult<object>(null);
        }

        private void Log(string message)
        {
            // The logger is created on the first log call and named after the runtime type, so
            // derived pages log under their own class name.
            if (_loggerOrNull == null)
            {
                _loggerOrNull = LoggerFactory.GetClassLogger(GetType().Name);
            }

            // The hash code tells apart instances of the same page type in the log.
            _loggerOrNull.Info($"Instance: {GetHashCode()}, {message}");
        }

        public override void Dispose()
        {
            Log(nameof(Dispose));

            _isInitialized.Dispose();
            // Cancelling the dispose token stops a main-thread dispatch of the start that has not
            // run yet.
            _disposeCancellationToken.Cancel();

            ThreadAssert.IsMain();
            // A value below zero means more disposals than constructions for this closed generic
            // type; it breaks only with a debugger attached.
            _instanceCount--;
            if (System.Diagnostics.Debugger.IsAttached && _instanceCount < 0)
            {
                System.Diagnostics.Debugger.Break();
            }

            // Null when initialization never started; otherwise cancels the token handed to the
            // overridable InitializeAsync.
            _initializationCancellationToken?.Cancel();

            base.Dispose();
        }
    }
}
