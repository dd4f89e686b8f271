/*
 * Requests autochartist patterns for one symbol over the main connection and turns the response
 * into a domain result, which it delivers through a promise. LoadAsync throws when the wrapper is
 * not ready. Otherwise it sends a request carrying the single symbol and returns a promise bound
 * to the caller's cancellation token. On success the patterns are filtered and translated. On
 * failure the error is logged and the promise completes with an unsuccessful, empty result, so
 * callers always get a completion rather than a failure.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Extensions;
using Common.Domain.Promises;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Autochartist;
using Mobile.Infrastructure.Translators;
using System.Linq;

namespace Mobile.Infrastructure.Autochartist
{
    [Export(InstanceKind.Single, typeof(IAutochartistLoader))]
    public class AutochartistLoader : ReadyStatusWrapper, IAutochartistLoader
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(AutochartistLoader));
        private readonly IAutochartistTranslator _autochartistTranslator;
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;

        public AutochartistLoader(ICIdMainConnectionManager cIdMainConnectionManager,
            IAutochartistTranslator autochartistTranslator
        )
            : base(cIdMainConnectionManager)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _autochartistTranslator = autochartistTranslator;
        }

        public Promise<LoadingAutochartistResult> LoadAsync(string symbolAlias, IPublicCancellationToken cancellationToken)
        {
            this.ThrowInvalidOperationExceptionIfNotReady(nameof(AutochartistLoader));

            var request = new ProtoCIDGetAutochartistReq();
            request.Symbol.Add(symbolAlias);

            var publicPromise = new Promise<LoadingAutochartistResult>(cancellationToken);

            _cIdMainConnectionManager.SendRequestAsPromise(request, cancellationToken.SystemThreadingToken)
                .OnSuccess(response => OnServerDataLoadCompleted(publicPromise, response))
                .OnFailure(response =>
                    {
                        _logger.Info($"Could not load autochartists. Error: {response.Error}");
                        publicPromise.RaiseCompleted(new LoadingAutochartistResult(false, new IAutochartist[0]));
                    }
                );

            return publicPromise;
        }

        private void OnServerDataLoadCompleted(Promise<LoadingAutochartistResult> promise, IResultWithResponse result)
        {
            // The explicit cast requires the connection to return the response type that matches
            // this request; any other type would throw InvalidCastException.
            var protoResponse = (ProtoCIDGetAutochartistRes)result.Response;

            // Only patterns for which both ShouldSerializeInterval and ShouldSerializeType return
            // true are translated, and translated items without a URL are then dropped. An empty
            // Pattern list still gives a successful result with an empty array.
            promise.RaiseCompleted(new LoadingAutochartistResult(true,
                    protoResponse.Pattern
                        .Where(autochartist => autochartist.ShouldSerializeInterval() && autochartist.ShouldSerializeType())
                        .Select(autochartist => _autochartistTranslator.ToDomain(autochartist))
                        .Where(autochartist => autochartist.Url != null)
                        .ToArray()
                )
            );
        }
    }
}
