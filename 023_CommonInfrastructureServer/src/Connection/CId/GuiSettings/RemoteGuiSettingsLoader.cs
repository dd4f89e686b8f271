/*
 * Loads remote GUI settings over a given CId connection: first the current version, then the full
 * settings. Each request carries the broker's simplified name and the desktop settings type. Each
 * call wraps the connection's request promise in a new result promise bound to the caller's token.
 * It completes that promise with a success or failure result and raises GuiSettingsLoadingFailed
 * on failure. A new instance is created per dependency, and each instance has its own stopwatch
 * for timing settings downloads.
 */
using System;
using System.Diagnostics;
using System.Threading;
using Common.Domain.CId;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Parameters;
using Common.Domain.Promises;
using Common.Infrastructure.Server.GuiSettings;
using Core.Container.Attributes;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;

namespace Common.Infrastructure.Server.Connection.CId.GuiSettings
{
    [Export(InstanceKind.PerDependency, typeof(IRemoteGuiSettingsLoader))]
    public class RemoteGuiSettingsLoader : IRemoteGuiSettingsLoader
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("RemoteGuiSettingsLoader");

        private readonly ICIdConnection _connection;
        private readonly IGuiSettingsTranslator _guiSettingsTranslator;
        private readonly IServerParametersService _serverParametersService;
        private readonly Stopwatch _stopwatch;

        public RemoteGuiSettingsLoader(
            ICIdConnection connection, 
            IGuiSettingsTranslator guiSettingsTranslator, 
            IServerParametersService serverParametersService)
        {
            // Construction and both request methods assert that they run on the main thread.
            ThreadAssert.IsMain();

            _connection = connection;
            _guiSettingsTranslator = guiSettingsTranslator;
            _serverParametersService = serverParametersService;
            _stopwatch = new();
        }

        public IPromise<GetSettingsVersionResult> GetVersionAsync(CancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            var resultPromise = new Promise<GetSettingsVersionResult>(cancellationToken);

            var request = new ProtoCIDGuiSettingsVersionReq
            {
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
                SettingsType = ProtoCIDGuiSettingsType.CTraderDesktop
            };

            _connection.SendRequestAsPromise(request, cancellationToken)
                .OnSuccess(r =>
                {
                    var result = GetSettingsVersionResult.Success(r.Response.CastTo<ProtoCIDGuiSettingsVersionRes>().CurrentVersion);

                    resultPromise.RaiseCompleted(result);
                })
                .OnFailure(_ =>
                {
                    // A failure carries no version. The caller's promise is completed before the
                    // failure event is raised.
                    var result = GetSettingsVersionResult.Failure;

                    resultPromise.RaiseCompleted(result);

                    GuiSettingsLoadingFailed.Raise();
                });

            return resultPromise;
        }

        public IPromise<GetSettingsResult> GetSettingsAsync(CancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();

            var resultPromise = new Promise<GetSettingsResult>(cancellationToken);

            // IsZipped asks the server for compressed settings, and the response is handed whole
            // to the translator.
            var request = new ProtoCIDGetGuiSettingsReq
            {
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
                SettingsType = ProtoCIDGuiSettingsType.CTraderDesktop,
                IsZipped = true
            };

            _logger.Info("Send GuiSettings ProtoCIDGetGuiSettingsReq");
            // Restarted just before sending, so the time read when the reply arrives covers the
            // full round trip.
            _stopwatch.Restart();

            _connection.SendRequestAsPromise(request, cancellationToken)
                .OnSuccess(response => OnSuccessReceivedSettings(response, resultPromise))
                .OnFailure(_ =>
                {
                    // A failed request completes with no settings.
                    var result = new GetSettingsResult(false, null);

                    resultPromise.RaiseCompleted(result);

                    GuiSettingsLoadingFailed.Raise();
                });

            return resultPromise;
        }

        /// <summary>
        /// Raised after the result promise completes, when either request fails.
        /// </summary>
        public event Action? GuiSettingsLoadingFailed;

        private void OnSuccessReceivedSettings(IResultWithResponse promise,
            Promise<GetSettingsResult> resultPromise)
        {
            // Elapsed time is sampled on arrival, before translation, and the logged split follows
            // from it. A reply at 800 ms and a stop at 950 ms log 800 ms to receive, 150 ms to
            // translate and 950 ms in total.
            var tempTime = _stopwatch.Elapsed;

            var response = promise.Response.CastTo<ProtoCIDGetGuiSettingsRes>();
            var settings = _guiSettingsTranslator.ToDomain(response);

            _stopwatch.Stop();

            _logger.Info($"Get GuiSettings ProtoCIDGetGuiSettingsRes: {tempTime}\r\n"
                         + $"TranslateTime: {_stopwatch.Elapsed - tempTime}\r\n"
                         + $"TotalTime: {_stopwatch.Elapsed}");

            var result = new GetSettingsResult(true, settings);

            resultPromise.RaiseCompleted(result);
        }
    }
}
