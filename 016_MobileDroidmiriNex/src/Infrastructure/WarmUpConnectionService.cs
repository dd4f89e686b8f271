/*
 * Opens a throwaway TLS connection to the first configured gateway that can be reached. WarmUp
 * walks the proxy list in order. For each host, WrapUpProxy connects an IPv4 TCP socket to the hub
 * WebSocket port, wraps it as a network stream and completes a TLS client handshake, then disposes
 * everything. A failure on one host is logged and the next host is tried; the loop stops after the
 * first success. No data is exchanged beyond the handshake.
 */
using Common.Domain.Connection;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Sockets;
using Mobile.Infrastructure.Connection;
using System;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using ProtocolType = System.Net.Sockets.ProtocolType;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public class WarmUpConnectionService
    {
        /// <summary>
        /// Both values are in milliseconds (20 seconds) and are applied to the network stream and
        /// the SslStream.
        /// </summary>
        private const int DefaultReadTimeout = 20000;
        private const int DefaultWriteTimeout = 20000;

        /// <summary>
        /// Process-wide single instance; the private constructor prevents others.
        /// </summary>
        public static readonly WarmUpConnectionService Instance = new WarmUpConnectionService();
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("WarmUpConnectionService");

        private WarmUpConnectionService()
        {
        }

        public void WarmUp()
        {
            var webSocketPort = MobileBuildConfiguration.Instance.HubWebSocketPort;
            foreach (ProxyInfo proxyInfo in MobileBuildConfiguration.Instance.ProxyList.ProxyInfos)
            {
                var gatewayIp = proxyInfo.HostName;
                try
                {
                    _logger.Info($"Starting to warm up [{gatewayIp}:{webSocketPort}]");
                    WrapUpProxy(gatewayIp, webSocketPort);
                    _logger.Info("Warm up finished");
                }
                catch (Exception ex)
                {
                    var exception = ex.GetRealException();
                    _logger.Info($"Warm up failed for [{gatewayIp}:{webSocketPort}], due to error: {exception.Message}");
                    // On failure the next proxy is tried. If every proxy fails, WarmUp returns
                    // normally after logging each error.
                    continue;
                }

                // Reached only on success. For example, with proxies A, B and C, if A fails and B
                // succeeds, C is never contacted.
                break;
            }
        }

        private void WrapUpProxy(string hostName, int webSocketPort)
        {
            // Times the whole connect-and-handshake sequence for this host.
            using (Core.Framework.Extension.Application.Instrumentation.Log.TimeLog.Start(this, $"Warm up connection: {hostName}:{webSocketPort}]"))
            {
                var socketWrapper = CreateSocketWrapper(MobileBuildConfiguration.Instance.SocketConnectTimeoutInSeconds);
                using (socketWrapper)
                {
                    socketWrapper.Connect(hostName, webSocketPort);
                    var networkStream = socketWrapper.ToNetworkStream(DefaultReadTimeout, DefaultWriteTimeout);

                    // Disposal runs inner to outer: the SSL wrapper first, then the network
                    // stream, then the socket wrapper.
                    using (networkStream)
                    using (var stream = new SslStreamWrapper(CreateSslStream(networkStream), MobileBuildConfiguration.Instance.SslStreamAuthenticateTimeoutInSeconds))
                    {
                        // The host name is the target name the server certificate must match,
                        // which feeds the policy check in ValidateServerCertificate.
                        stream.AuthenticateAsClient(hostName);
                    }
                }
            }
        }

        private static MobileSocketWrapper CreateSocketWrapper(int connectTimeoutInSeconds)
        {
            return new MobileSocketWrapper(
                                            Core.Framework.Extension.Sockets.AddressFamily.InterNetwork,
                                            Core.Framework.Extension.Sockets.SocketType.Stream,
                                            Core.Framework.Extension.Sockets.ProtocolType.Tcp,
                                            connectTimeoutInSeconds);
        }

        /// <summary>
        /// Passing false for leaveInnerStreamOpen means disposing the SslStream also disposes the
        /// underlying stream.
        /// </summary>
        private static SslStream CreateSslStream(INetworkStream networkStream)
        {
            var readTimeout = DefaultReadTimeout;
            var writeTimeout = DefaultWriteTimeout;

            var stream = new SslStream(networkStream.GetStream(), false, ValidateServerCertificate, null);
            {
                stream.ReadTimeout = readTimeout;
                stream.WriteTimeout = writeTimeout;
            }

            return stream;
        }

        /// <summary>
        /// Accepts the server certificate only when no policy errors were reported, such as a name
        /// mismatch, a chain problem or a missing certificate.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }
}
