/*
 * Answers each LoadSymbolInfosMessage by looking up symbol models for the requested names, asking
 * the big symbol provider for the settings of each model, and sending back a
 * LoadedSymbolInfosDataMessage. The constructor subscribes the handler and Dispose cancels pending
 * work and unsubscribes it. If the model lookup fails, the error handler returns a failed
 * multi-result with no entries, so the completion step still has a result to work with. Only
 * successful entries reach the reply, and any failure codes are written to the log.
 */
using System.Linq;
using Common.Domain.Promises;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Promises;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.SymbolsApi;
using Core.Container;
using Core.Container.Attributes;

namespace Mobile.AlgoModel.SymbolsApi
{
    [Export(InstanceKind.PerDependency, typeof(IBigSymbolSettingsController))]
    public class BigSymbolSettingsController : IBigSymbolSettingsController
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("BigSymbolSettingsController");

        private readonly IBigSymbolProvider _bigSymbolProvider;
        /// <summary>
        /// One private token serves both stages: its public token goes to the repository lookup and
        /// its system threading token goes to settings loading, so the single Cancel call in
        /// Dispose covers both.
        /// </summary>
        private readonly IPrivateCancellationToken _cancellationToken;
        private readonly IMessageDispatcher _messageDispatcher;
        private readonly ISymbolRepository _symbolRepository;

        public BigSymbolSettingsController(IMessageDispatcher messageDispatcher, IBigSymbolProvider bigSymbolProvider,
                                           ISymbolRepository symbolRepository,
                                           IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _messageDispatcher = messageDispatcher;
            _bigSymbolProvider = bigSymbolProvider;
            _symbolRepository = symbolRepository;
            _cancellationToken = privateCancellationTokenFactory.Create();
            _messageDispatcher.Subscribe<LoadSymbolInfosMessage>(OnLoadSymbolSettings);
        }

        private void OnLoadSymbolSettings(LoadSymbolInfosMessage message)
        {
            // The lookup result feeds GetSymbolsSettings on success or
            // HandleSymbolModelsObtainingError on failure, and either result then reaches
            // OnLoadSettingsComplete.
            _symbolRepository.GetSeveralSymbolModelsByNames(message.SymbolNames, _cancellationToken.PublicToken)
                                 .ContinueWith(GetSymbolsSettings, HandleSymbolModelsObtainingError)
                                 .OnCompleted(OnLoadSettingsComplete);
        }

        private static MultiPromiseResult<BigSymbolSettingsDataPromiseResult> HandleSymbolModelsObtainingError(GetSeveralSymbolModelsPromiseResult result)
        {
            _logger.Warn($"Can not obtain symbol models by name. {result}");
            // An empty array rather than null lets the Results queries in OnLoadSettingsComplete
            // and GetErrorDescription enumerate nothing instead of throwing.
            return new MultiPromiseResult<BigSymbolSettingsDataPromiseResult>(false, new BigSymbolSettingsDataPromiseResult[0]);
        }

        private IPromise<MultiPromiseResult<BigSymbolSettingsDataPromiseResult>> GetSymbolsSettings(GetSeveralSymbolModelsPromiseResult result)
        {
            return _bigSymbolProvider.GetSeveralSettings(result.SymbolModels, _cancellationToken.SystemThreadingToken);
        }

        private void OnLoadSettingsComplete(MultiPromiseResult<BigSymbolSettingsDataPromiseResult> result)
        {
            // A partial failure still sends the reply, which carries only the succeeded entries,
            // so it can hold fewer infos than the names requested.
            if (!result.Succeed)
            {
                _logger.Warn($"There are error during symbols settings obtaining. Error codes: {GetErrorDescription(result)}");
            }

            _messageDispatcher.SendMessage(new LoadedSymbolInfosDataMessage
            {
                SymbolInfos = result.Results.Where(r => r.Succeed).Select(promiseResult => promiseResult.Data).ToArray()
            });
        }

        private static string GetErrorDescription(MultiPromiseResult<BigSymbolSettingsDataPromiseResult> result)
        {
            // Entries without an error code are skipped and duplicate codes are merged; for
            // example, Timeout, Timeout and DynamicLeverageObtainingError give "Timeout,
            // DynamicLeverageObtainingError", and no codes give an empty string.
            return result.Results.Where(r => !r.Succeed && r.Error != null).Select(r => r.Error.Value).Distinct()
                .Aggregate(string.Empty,
                    (seed, error) => seed + (string.IsNullOrEmpty(seed) ? string.Empty : ", ") + error);
        }

        public void Dispose()
        {
            // Cancel comes first so that lookups still in flight are stopped before the handler is
            // removed.
            _cancellationToken.Cancel();
            _messageDispatcher.Unsubscribe<LoadSymbolInfosMessage>(OnLoadSymbolSettings);
        }
    }
}
