/*
 * Runs an HTTP GET on a scheduler the caller chooses and returns the response body as a string
 * through a Task. Execute logs the URL, queues the work with a TaskFactory bound to that
 * scheduler, and returns the TaskCompletionSource's task at once. ExecuteRequest reads the body
 * and completes the source with it. A failure in ExecuteRequest is rethrown, then logged as a
 * warning and set as the task's exception. If any exception in the chain mentions certificate
 * verification, the server certificate is first logged in PEM form.
 */
using System;
using System.IO;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Common.Connection.Http;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Infrastructure.Http
{
    [Export(InstanceKind.PerDependency, typeof(IHttpGetRequestService))]
    public class HttpGetRequestService : IHttpGetRequestService
    {
        public HttpGetRequestService(IHttpWebRequestFactory httpWebRequestFactory)
        {
            _httpWebRequestFactory = httpWebRequestFactory;
        }

        /// <summary>
        /// Returns before the request runs. The task completes only when the queued work calls
        /// SetResult or SetException, so the caller sees errors by awaiting the task, not from this
        /// call.
        /// </summary>
        public Task<string> Execute(string url, TaskScheduler taskScheduler)
        {
            _logger.Info("Executing HTTP GET request: {0}.", url);

            var taskCompletionSource = new TaskCompletionSource<string>();

            var taskFactory = new TaskFactory(taskScheduler);
            taskFactory.StartNew(() =>
            {
                try
                {
                    ExecuteRequest(url, taskCompletionSource);
                }
                catch (Exception ex)
                {
                    string message = "Cannot perform HTTP GET request: " + url;
                    _logger.Warn(ex, message);
                    taskCompletionSource.SetException(ex);
                }
            });

            return taskCompletionSource.Task;
        }

        /// <summary>
        /// The StreamReader is disposed before SetResult, so the response stream is already closed
        /// when the caller receives the text.
        /// </summary>
        private void ExecuteRequest(string url, TaskCompletionSource<string> taskCompletionSource)
        {
            IHttpWebRequest httpWebRequest = _httpWebRequestFactory.GetRequest(url);
            try
            {
                string result;
                using (var reader = new StreamReader(httpWebRequest.GetResponse().GetResponseStream()))
                {
                    result = reader.ReadToEnd();
                }
                taskCompletionSource.SetResult(result);
            }
            catch (Exception ex)
            {
                // Certificate can be null, and then nothing extra is logged; the original
                // exception is rethrown either way.
                if (IsCertificateVerifyFailedException(ex) && httpWebRequest.Certificate != null)
                {
                    _logger.Info("Certificate:\n" + ExportToPem(httpWebRequest.Certificate));
                }
                // A bare throw keeps the original stack trace. Execute's catch then logs the
                // exception and faults the task with it.
                throw;
            }
        }
        
        /// <summary>
        /// Checks Message on the exception and then, recursively, on each InnerException. A marker
        /// buried two levels deep therefore still returns true.
        /// </summary>
        private static bool IsCertificateVerifyFailedException(Exception exception)
        {
            if (exception.Message.Contains("CERTIFICATE_VERIFY_FAILED"))
            {
                return true;
            }
            return exception.InnerException != null && IsCertificateVerifyFailedException(exception.InnerException);
        }

        /// <summary>
        /// Builds PEM text from the DER bytes returned by Export(Cert), Base64-encoded with
        /// InsertLineBreaks (a break every 76 characters) and placed between the BEGIN and END
        /// lines. If the export throws, a warning is logged and the partial text is returned,
        /// possibly only the BEGIN line.
        /// </summary>
        private static string ExportToPem(X509Certificate certificate)
        {
            var stringBuilder = new StringBuilder();
            try
            {
                stringBuilder.AppendLine("-----BEGIN CERTIFICATE-----");
                stringBuilder.AppendLine(Convert.ToBase64String(certificate.Export(X509ContentType.Cert), Base64FormattingOptions.InsertLineBreaks));
                stringBuilder.AppendLine("-----END CERTIFICATE-----");
            }
            catch (Exception e)
            {
                _logger.Warn(e, "Failed to export certificate to PEM");
            }

            return stringBuilder.ToString();
        }
        
        private readonly IHttpWebRequestFactory _httpWebRequestFactory;

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("HttpGetRequestService");
    }
}
