/*
 * Keeps the blotter filter in step with the server over the main connection. A singular async
 * operation runs Start at construction, on Refresh and on every readiness change of the connection
 * or account repository. Start resets the filter and readiness and, if both dependencies are
 * ready, fetches the filter and marks the repository ready. After that, server update events
 * replace the filter, and UpdateFilterAsync keeps the sent filter locally only when the server
 * accepts it.
 */
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Tasks;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Account;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Blotter.Filter;
using Mobile.Infrastructure.Blotter.Translators;
using Mobile.Protobuf.Blotter;
using System;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Blotter.Filter
{
    [Export(InstanceKind.Single, typeof(IBlotterFilterRepository))]
    public class BlotterFilterRepository : ReadyStatusProviderBase, IIsReadyChangedListener, IDisposable, IBlotterFilterRepository
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BlotterFilterRepository));

        private readonly ILoginableLinkedAccountRepository _accountRepository;
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly PrivateCancellationToken _disposeToken;
        private readonly IDisposable _protoFilterUpdateEventSubscription;
        private readonly ISingularAsyncOperation _requestOperation;
        private readonly IBlotterFilterTranslator _translator;
        private bool _isLoading;
        private bool _isFilterInitialized;

        public BlotterFilterRepository(
            ICIdMainConnectionManager cIdMainConnectionManager,
            ILoginableLinkedAccountRepository accountRepository,
            IBlotterFilterTranslator translator,
            ISingularAsyncOperationFactory singularAsyncOperationFactory)
            : base(ThreadKind.Main)
        {
            ThreadAssert.IsMain();

            _cIdMainConnectionManager = cIdMainConnectionManager;
            _accountRepository = accountRepository;
            _translator = translator;

            // A readiness change in either dependency restarts the load, so a reconnect or account
            // change discards the old filter and fetches it again.
            _cIdMainConnectionManager.IsReadyChangedEvent.AddListener(this, true);
            _accountRepository.IsReadyChangedEvent.AddListener(this, true);
            _protoFilterUpdateEventSubscription = _cIdMainConnectionManager.RegisterCallback<ProtoBlotterFilterUpdateEvent>(OnProtoBlotterFilterUpdateEvent);
            _disposeToken = new PrivateCancellationToken();
            // Start is wrapped in the singular operation, which supplies the token that Start
            // passes to its request; the first load begins at once.
            _requestOperation = singularAsyncOperationFactory.Create(Start);
            _requestOperation.Start();
        }

        public event Action IsLoadingChanged;

        public IBlotterFilter Filter { get; private set; }

        public async Task<bool> UpdateFilterAsync(IBlotterFilter filter, IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            var proto = _translator.ToProto(filter);

            var requestResult = await SendUpdateFilterRequestAsync(proto, cancellationToken);

            // On failure the current filter is left as it was and false is returned. On success
            // the sent filter becomes the local copy without waiting for an update event.
            if (requestResult.Succeed)
            {
                _logger.Info("Use local copy of filter");

                Filter = filter;
            }

            return requestResult.Succeed;
        }

        public void Refresh()
        {
            _requestOperation.Start();
        }

        public bool IsLoading
        {
            get => _isLoading;
            // IsLoadingChanged fires only when the value actually flips, so assigning the same
            // value again raises nothing.
            private set
            {
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;

                IsLoadingChanged.Raise();
            }
        }

        public void OnIsReadyChanged(IReadyStatusProvider sender)
        {
            _requestOperation.Start();
        }

        private Task<RequestResult<ProtoBlotterFilterUpdateRes>> SendUpdateFilterRequestAsync(
            ProtoBlotterFilter protoFilter, IPublicCancellationToken cancellationToken)
        {
            var req = new ProtoBlotterFilterUpdateReq
            {
                Filter = protoFilter
            };

            return _cIdMainConnectionManager.SendRequestAsTask<ProtoBlotterFilterUpdateRes>(req, cancellationToken);
        }

        private void OnProtoBlotterFilterUpdateEvent(ProtoBlotterFilterUpdateEvent proto, string cmdId)
        {
            ThreadAssert.IsMain();

            // Update events that arrive before a load completes, or after a reset, are ignored, so
            // they cannot set a filter that the running load will replace.
            if (!IsReady)
            {
                return;
            }

            _logger.Info("Use filter from update event");

            Filter = _translator.ToDomain(proto.Filter);
        }

        private async Task Start(IPublicCancellationToken token)
        {
            ThreadAssert.IsMain();

            ResetState();

            // When either dependency is not ready the state stays reset and IsLoading is never
            // set. The repository stays not ready until a later readiness change runs the
            // operation again.
            if (_cIdMainConnectionManager.IsNotReady() || _accountRepository.IsNotReady())
            {
                return;
            }

            IsLoading = true;

            var filterGetRequestResult =
                await _cIdMainConnectionManager.SendRequestAsTask<ProtoBlotterFilterGetRes>(new ProtoBlotterFilterGetReq(), token);

            // A failed fetch leaves IsReady false and Filter null from the reset, and only
            // IsLoading is cleared.
            if (!filterGetRequestResult.Succeed)
            {
                IsLoading = false;

                return;
            }

            Filter = _translator.ToDomain(filterGetRequestResult.Response.Filter);
            // IsFilterInitialized records whether the server sent a filter at all, while IsReady
            // becomes true either way, so a missing filter still counts as a ready state.
            IsFilterInitialized = filterGetRequestResult.Response.Filter != null;
            IsReady = true;

            IsLoading = false;
        }

        public bool IsFilterInitialized
        {
            get => _isFilterInitialized;
            // Unlike IsLoading, this setter raises IsFilterInitializedChanged on every assignment,
            // even when the value has not changed.
            private set
            {
                _isFilterInitialized = value;

                IsFilterInitializedChanged.Raise();
            }
        }
        
        public event Action IsFilterInitializedChanged;

        private void ResetState()
        {
            IsReady = false;
            Filter = null;
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();

            _cIdMainConnectionManager.IsReadyChangedEvent.RemoveListener(this);

            _accountRepository.IsReadyChangedEvent.RemoveListener(this);

            _protoFilterUpdateEventSubscription.Dispose();

            // The operation is cancelled only after all subscriptions are removed, so no readiness
            // change can start it again afterwards.
            _requestOperation.Cancel();
            _disposeToken.Cancel();
        }
    }
}
