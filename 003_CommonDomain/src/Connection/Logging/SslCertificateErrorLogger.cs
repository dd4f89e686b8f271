/*
 * Hooks the process-wide ServicePointManager certificate validation callback to log any server
 * certificate that fails TLS validation and then reject it. The log entry contains the policy
 * errors, the certificate, every certificate in its chain and the current server configuration
 * taken from ICloudParametersMementoWrapper. The hook is added in the constructor and removed in
 * Dispose.
 */
using System;
using System.Linq;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Common.Domain.Connection;
namespace Common.Domain.Connection.Logging
{
    using Common.Domain.Extensions;
    using Core.Container.Attributes;
    using Core.Framework.Extension.Application.Instrumentation.Log;
    using System.Net;

    [Export(InstanceKind.Single, typeof(SslCertificateErrorLogger))]
    public class SslCertificateErrorLogger : IDisposable
    {
        private static readonly string _newLine = Environment.NewLine;
        private const string Indent = "  ";
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(SslCertificateErrorLogger));

        private readonly ICloudParametersMementoWrapper _cloudParametersMementoWrapper;

        public SslCertificateErrorLogger(ICloudParametersMementoWrapper cloudParametersMementoWrapper)
        {
            _cloudParametersMementoWrapper = cloudParametersMementoWrapper;
            // The callback is static and process-wide, so this subscription keeps the instance
            // reachable and active until Dispose removes it.
            ServicePointManager.ServerCertificateValidationCallback += ServerCertificateValidationCallback;
        }

        private bool ServerCertificateValidationCallback(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Certificates without policy errors are accepted without any logging.
            if (sslPolicyErrors == SslPolicyErrors.None)
                return true;

            // Builds one message: the policy error flags, then the server certificate, then the
            // chain, then the stored server settings.
            var message = $"SslPolicyErrors: {sslPolicyErrors}{_newLine}"
                + FormatForLog(certificate)
                + FormatForLog(chain)
                + $"Server information:{_newLine}"
                + _cloudParametersMementoWrapper.FormatForLog();

            _logger.Info(message);

            // Rejecting the certificate fails the TLS handshake. If other handlers are combined
            // into the same callback, the combined delegate returns the result of the last handler
            // invoked.
            return false;
        }

        /// <summary>
        /// Each certificate block ends with an empty line, so chain elements are separated from one
        /// another in the log.
        /// </summary>
        private static string FormatForLog(X509Certificate certificate)
        {
            return $"{nameof(X509Certificate)}:{_newLine}"
                + $"{Indent}Subject: {certificate.Subject}{_newLine}"
                + $"{Indent}Issuer: {certificate.Issuer}{_newLine}"
                + $"{Indent}Not before: {certificate.GetEffectiveDateString()}{_newLine}"
                + $"{Indent}Not after: {certificate.GetExpirationDateString()}{_newLine}"
                + _newLine;
        }

        private static string FormatForLog(X509Chain chain)
        {
            // A header with the element count, followed by each chain element's certificate in
            // chain order, formatted by the certificate overload.
            return $"{nameof(X509Chain)} ({chain.ChainElements.Count} elements):{_newLine}" +
                string.Join("", chain.ChainElements.OfType<X509ChainElement>().Select(element => FormatForLog(element.Certificate)));
        }

        public void Dispose()
        {
            // Removes the same method group added in the constructor, which detaches this
            // instance's handler from the global callback.
            ServicePointManager.ServerCertificateValidationCallback -= ServerCertificateValidationCallback;
        }
    }
}
