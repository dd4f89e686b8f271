/*
 * Wraps a connected socket in a TLS stream with fixed read and write timeouts and strict server
 * certificate checks, and passes the configured authentication timeout in seconds to
 * SslStreamWrapper.
 */
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using Common.Domain.Application.Configuration;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Sockets;

namespace Common.Infrastructure.Connection.Factories
{
	public class StreamFactory : Common.Connection.Connection.Factories.IStreamFactory
	{
		private const int HeartbeatFromServerReceivingPeriod = 30000;

		private const int TimeoutReadDiffToAllowHeartbeatReceiving = 2000;

		/// <summary>
		/// Reads may wait 30000 + 2000 = 32000 ms, a little past the 30 s server heartbeat period,
		/// so a read does not time out just before a heartbeat is expected.
		/// </summary>
		private const int DefaultReadTimeout = HeartbeatFromServerReceivingPeriod + TimeoutReadDiffToAllowHeartbeatReceiving;

		private const int DefaultWriteTimeout = 20000;

		private static readonly ILogger _logger = LoggerFactory.GetClassLogger("StreamFactory");
		private readonly IBuildConfiguration _buildConfiguration;

		public StreamFactory(IBuildConfiguration buildConfiguration)
		{
			_buildConfiguration = buildConfiguration;
		}

		public ISslStream CreateSslStream(ISocket socket)
		{
			// Passing false makes disposing the SslStream also close the underlying network
			// stream, and no client certificate selector is given.
			var innerSslStream = new SslStream(socket.ToNetworkStream(DefaultReadTimeout, DefaultWriteTimeout).GetStream(), false, ValidateServerCertificate, null)
			                     {
									 ReadTimeout = DefaultReadTimeout,
									 WriteTimeout = DefaultWriteTimeout
			                     };
			return new SslStreamWrapper(innerSslStream, _buildConfiguration.SslStreamAuthenticateTimeoutInSeconds);
		}

		private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			// Do not allow this client to communicate with unauthenticated servers.
			// For more information see https://msdn.microsoft.com/en-us/library/ms145055(v=vs.110).aspx
			if(sslPolicyErrors == SslPolicyErrors.None)
			{
				return true;
			}

			// Any policy error, such as a name mismatch or an untrusted chain, is logged and
			// rejects the certificate, which fails the handshake.
			_logger.Info($"SSL errors: {sslPolicyErrors}. See https://msdn.microsoft.com/en-us/library/ms145055(v=vs.110).aspx for details");

			return false;
		}
	}
}
