/*
 * Requests analytical target data for a set of symbols over the CId main connection and returns it
 * as a promise of TargetDownloadResult. LoadAsync requires the loader to be ready. It builds one
 * request holding the term, the current culture name and the broker name, and sends it with the
 * caller's cancellation token. On success every returned item is translated into a domain target.
 * On failure the error is logged and the promise is still completed, with a false flag and no
 * response, so callers receive a result instead of a failure.
 */
using System.Linq;
using System.Threading;
using Common.Domain.Application.Ready;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.ChartFrames;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Extensions;
using Common.Domain.Parameters;
using Common.Domain.Promises;
using Common.Domain.Targets;
using Common.Infrastructure.Server.Translators;
using Common.ViewModels.Localization;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Server.Targets
{
    [Export(InstanceKind.Single, typeof(ITargetLoader))]
    public class TargetLoader : ReadyStatusWrapper, ITargetLoader
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TargetLoader));
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly ICurrentCultureService _currentCultureService;
        private readonly IServerParametersService _serverParametersService;
        private readonly ITargetTranslator _targetTranslator;

        public TargetLoader(ICIdMainConnectionManager cIdMainConnectionManager, ITargetTranslator targetTranslator, ICurrentCultureService currentCultureService, IServerParametersService serverParametersService) 
            : base(cIdMainConnectionManager)
        {
            ThreadAssert.IsMain();

            _cIdMainConnectionManager = cIdMainConnectionManager;
            _targetTranslator = targetTranslator;
            _currentCultureService = currentCultureService;
            _serverParametersService = serverParametersService;
        }

        public Promise<TargetDownloadResult> LoadAsync(string[] symbolAliases, TargetTerm targetTerm, CancellationToken cancellationToken)
        {
            (this as IReadyStatusProvider).ThrowInvalidOperationExceptionIfNotReady(nameof(TargetLoader));

            // Intraday maps to the short term, and every other TargetTerm value maps to long.
            var request = new ProtoCIDGetTradingCentralReq
            {
                Term = targetTerm == TargetTerm.Intraday ? ProtoCIDAnalyticalDataTargetTerm.Short : ProtoCIDAnalyticalDataTargetTerm.Long,
                Culture = _currentCultureService.GetCurrentCultureName(),
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName
            };

            // Duplicate aliases are removed, so ["EURUSD", "EURUSD", "GBPUSD"] sends two symbols.
            request.Symbol.AddRange(symbolAliases.Distinct());

            // The returned promise is separate from the send promise but shares its cancellation
            // token. This lets a send failure be turned into a completed result with a false flag.
            var promise = new Promise<TargetDownloadResult>(cancellationToken);
            
            _cIdMainConnectionManager.SendRequestAsPromise(request, cancellationToken).OnSuccess(response =>
                {
                    OnServerDataLoadCompleted(promise, response);
                })
                .OnFailure(response =>
                {
                    _logger.Info($"Could not load target. Error: {response.Error}");
                    promise.RaiseCompleted(new TargetDownloadResult(false, null));
                });

            return promise;
        }

        private void OnServerDataLoadCompleted(Promise<TargetDownloadResult> promise, IResultWithResponse result)
        {
            // The success response is cast to ProtoCIDGetTradingCentralRes and its items are
            // translated into a new array, which may be empty.
            var targets = ((ProtoCIDGetTradingCentralRes) result.Response).Data.Select(t => _targetTranslator.ToDomain(t)).ToArray();

            promise.RaiseCompleted(new TargetDownloadResult(true, new TradingCentralResponse(targets)));
        }
    }
}
