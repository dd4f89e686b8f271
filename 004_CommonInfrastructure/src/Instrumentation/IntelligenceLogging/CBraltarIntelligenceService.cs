/*
 * Sends exception, error and troubleshooting reports as HTTP uploads on the supplied task
 * scheduler, so each public method returns to its caller at once. Inside every task one lock,
 * shared with ResetPostRequestService, makes uploads run one at a time and keeps the post service
 * from being swapped in the middle of an upload. Exception and error sends first pass filters:
 * recognized exceptions are dropped, and reports the spam prevention service rejects are dropped.
 * Surviving reports are built by the parameter creator and posted through TryUploadSafe, which
 * logs upload failures and turns them into false. Every task's finally block signals
 * SendCompletedEvent, whether the report was sent, skipped or failed.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Promises;
using Common.Infrastructure.Instrumentation.ExceptionRecognizer;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    using Infrastructure.Http;
    using Api.UploadingParameters;

    public class CBraltarIntelligenceService : IIntelligenceService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(typeof(CBraltarIntelligenceService).Name);
        private readonly ICBraltarReportParametersCreator _cBraltarReportParametersCreator;
        private readonly ICBraltarSpamPreventionService _cBraltarSpamPreventionService;
        private readonly IExceptionRecognizer _exceptionRecognizer;
        private readonly TaskScheduler _taskScheduler;
        /// <summary>
        /// Guards both the upload sequence and replacement of _httpPostRequestService; every read
        /// of that field happens inside TryUploadSafe, which is only called while this lock is
        /// held.
        /// </summary>
        private readonly object _syncObject = new object();

        /// <summary>
        /// Not readonly because ResetPostRequestService replaces it at run time.
        /// </summary>
        private IHttpPostRequestService _httpPostRequestService;

        public CBraltarIntelligenceService(IHttpPostRequestService httpPostRequestService,
            ICBraltarReportParametersCreator cBraltarReportParametersCreator,
            ICBraltarSpamPreventionService cBraltarSpamPreventionService, TaskScheduler taskScheduler,
            IExceptionRecognizer exceptionRecognizer)
        {
            _httpPostRequestService = httpPostRequestService;
            _cBraltarReportParametersCreator = cBraltarReportParametersCreator;
            _cBraltarSpamPreventionService = cBraltarSpamPreventionService;
            _taskScheduler = taskScheduler;
            _exceptionRecognizer = exceptionRecognizer;
        }

        /// <summary>
        /// The lock is taken inside the background task, so callers never block on an upload in
        /// progress.
        /// </summary>
        public void SendErrorAsync(Exception exception, string description, string log, string applicationState)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    lock (_syncObject)
                    {
                        // This check runs before the spam check, so recognized exceptions are
                        // never counted by the spam prevention service.
                        if (IsExceptionRecognized(exception))
                        {
                            return;
                        }

                        // A false result skips the report. The return exits the task body without
                        // raising the event, but the finally block still runs.
                        if (!_cBraltarSpamPreventionService.RegisterException(exception))
                        {
                            _logger.Trace("Repeated exception is not send: " + exception?.GetType().Name);
                            return;
                        }

                        var uploadParameters =
                            _cBraltarReportParametersCreator.Create(exception, description, log, applicationState);

                        _logger.Info($"{nameof(SendErrorAsync)} (exception). Sending report to {uploadParameters.Url}");

                        TryUploadSafe(uploadParameters);

                        _logger.Info($"{nameof(SendErrorAsync)} (exception). Report sent");
                    }

                    // Raised on the scheduler's thread after the lock is released. It is raised
                    // even when the upload failed, because the result of TryUploadSafe is ignored
                    // here.
                    ExceptionSentInBackgroundThread.Raise(exception, description);
                }
                finally
                {
                    // Set on every path, including skipped reports and exceptions thrown by the
                    // parameter creator, so a waiter on this event is always released.
                    CBraltarSendCompleteProvider.SendCompletedEvent.Set();
                    _logger.Info($"{nameof(SendErrorAsync)} (exception) completed");
                }
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler);
        }

        /// <summary>
        /// This variant has no exception to recognize, so the only filter is the repeat check on
        /// the description text.
        /// </summary>
        public void SendErrorAsync(string description, string log, string applicationState)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    lock (_syncObject)
                    {
                        if (!_cBraltarSpamPreventionService.RegisterError(description))
                        {
                            // Math.Min keeps Substring in range for short text: a 8-character
                            // description logs all 8 characters, while a 50-character one logs the
                            // first 20.
                            _logger.Trace("Repeated error is not send: " +
                                          description.Substring(0, Math.Min(20, description.Length)));
                            return;
                        }

                        var uploadParameters =
                            _cBraltarReportParametersCreator.Create(description, log, applicationState);

                        _logger.Info($"{nameof(SendErrorAsync)}. Sending report to {uploadParameters.Url}");

                        TryUploadSafe(uploadParameters);

                        _logger.Info($"{nameof(SendErrorAsync)}. Report sent");
                    }

                    ErrorSentInBackgroundThread.Raise(description);
                }
                finally
                {
                    CBraltarSendCompleteProvider.SendCompletedEvent.Set();
                    _logger.Info($"{nameof(SendErrorAsync)} completed");
                }
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler);
        }

        /// <summary>
        /// Both events are invoked on the scheduler's thread, not on the caller's thread.
        /// </summary>
        public event Action<string> ErrorSentInBackgroundThread;
        public event Action<Exception, string> ExceptionSentInBackgroundThread;

        /// <summary>
        /// Troubleshooting sends have no repeat filter and raise no event, so every call uploads.
        /// </summary>
        public void SendTroubleshootingStateAsync(string description, string log, string applicationState,
            IDictionary<string, byte[]> additionalStateFiles)
        {
            Task.Factory.StartNew(() =>
            {
                try
                {
                    lock (_syncObject)
                    {
                        var uploadParameters = _cBraltarReportParametersCreator.Create(description, log, applicationState,
                            additionalStateFiles);

                        _logger.Info(
                            $"{nameof(SendTroubleshootingStateAsync)}. Sending report to {uploadParameters.Url}");

                        TryUploadSafe(uploadParameters);

                        _logger.Info($"{nameof(SendTroubleshootingStateAsync)}. Report sent");
                    }
                }
                finally
                {
                    CBraltarSendCompleteProvider.SendCompletedEvent.Set();
                    _logger.Info($"{nameof(SendTroubleshootingStateAsync)} completed");
                }
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler);
        }

        /// <summary>
        /// Blocks until any upload holding the lock finishes. Tasks that take the lock afterwards
        /// use the new service.
        /// </summary>
        public void ResetPostRequestService(IHttpPostRequestService httpPostRequestService)
        {
            _logger.Info($"{nameof(ResetPostRequestService)} requested");
            lock (_syncObject)
            {
                _httpPostRequestService = httpPostRequestService;
            }
            _logger.Info($"{nameof(ResetPostRequestService)} completed");
        }

        /// <summary>
        /// The returned promise completes with Success when Upload returned without throwing and
        /// with Failure when it threw. Completion is posted through threadDispatcher, so handlers
        /// run on that dispatcher's thread rather than the background thread.
        /// </summary>
        public IPromise<PromiseResult> SendTroubleshootingStateAsync(string description, string log,
            string applicationState, IDictionary<string, byte[]> additionalStateFiles,
            IPublicCancellationToken publicCancellationToken, IThreadDispatcher threadDispatcher)
        {
            var promise = new Promise<PromiseResult>(publicCancellationToken);
            Task.Factory.StartNew(() =>
            {

                try
                {
                    lock (_syncObject)
                    {
                        var uploadParameters = _cBraltarReportParametersCreator.Create(description, log, applicationState,
                            additionalStateFiles);

                        _logger.Info(
                            $"{nameof(SendTroubleshootingStateAsync)}. Sending report to {uploadParameters.Url}");

                        var result = TryUploadSafe(uploadParameters) ? PromiseResult.Success : PromiseResult.Failure;
                        threadDispatcher.ExecuteAsync(() => {promise.RaiseCompleted(result);}, publicCancellationToken: publicCancellationToken);
                        _logger.Info($"{nameof(SendTroubleshootingStateAsync)}. Report sent");
                    }
                }
                finally
                {
                    CBraltarSendCompleteProvider.SendCompletedEvent.Set();
                    _logger.Info($"{nameof(SendTroubleshootingStateAsync)} completed");
                }
            }, CancellationToken.None, TaskCreationOptions.None, _taskScheduler);

            return promise;
        }

        /// <summary>
        /// A match is logged as a warning together with the exception and reported as true, and the
        /// caller then drops the report.
        /// </summary>
        private bool IsExceptionRecognized(Exception exception)
        {
            if (!_exceptionRecognizer.IsRecognized(exception))
            {
                return false;
            }

            _logger.Warn(exception, "External exception");
            return true;
        }

        /// <summary>
        /// Returns true only when Upload returns normally. Any exception is logged and turned into
        /// false, so upload errors never leave the background task.
        /// </summary>
        private bool TryUploadSafe(IUploadParameters uploadParameters)
        {
            try
            {
                _httpPostRequestService.Upload(uploadParameters);
                return true;
            }
            catch (Exception e)
            {
                _logger.Warn(e, "Error while uploading data");
                return false;
            }
        }
    }
}
