/*
 * Sends error reports and troubleshooting state, each with a description, a log and a serialized
 * application state, and optionally an exception. The two events are named for errors and
 * exceptions sent in a background thread, and the HTTP post service in use can be replaced.
 */
namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    using System;
    using System.Collections.Generic;

    using Core.Framework.Extension.Cancellation;
    using Core.Framework.Extension.Threading;

    using Common.Domain.Promises;
    using Common.Infrastructure.Http;

    public interface IIntelligenceService
    {
        void SendErrorAsync(Exception exception, string description, string log, string applicationState);

        void SendErrorAsync(string description, string log, string applicationState);

        event Action<string> ErrorSentInBackgroundThread;

        event Action<Exception, string> ExceptionSentInBackgroundThread;

        void SendTroubleshootingStateAsync(string description, string log, string applicationState, IDictionary<string, byte[]> additionalStateFiles);

        /// <summary>
        /// Unlike the void overload, this returns a promise of the result and takes a cancellation
        /// token and a thread dispatcher.
        /// </summary>
        IPromise<PromiseResult> SendTroubleshootingStateAsync(string description, string log, string applicationState, IDictionary<string, byte[]> additionalStateFiles, IPublicCancellationToken publicCancellationToken, IThreadDispatcher threadDispatcher);

        void ResetPostRequestService(IHttpPostRequestService httpPostRequestService);
    }
}
