using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;
using Common.Connection;
using Common.Connection.Connection.Factories;
using Common.Connection.Connection.PipelineFactories;
using Common.Connection.Connection.Services;
using Common.Connection.Handlers;
using Common.Connection.Handlers.Inbound;
using Common.Connection.Handlers.InboundAndOutbound.ReadLoop;
using Common.Connection.Handlers.Outbound;
using Common.Connection.Implementation;
using Common.Connection.Serialization;
using Common.Infrastructure.Connection;
using Common.Infrastructure.Connection.Channel;
using Common.Infrastructure.Connection.Connections.BestProxy.Measure;
using Common.Infrastructure.Connection.Factories;
using Core.Connection.Protobuf.Common;
using Core.Connection.Protobuf.Server.Common;
using Core.Container;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Connection;
using Core.Framework.Extension.Exceptions;
using Core.Framework.Extension.FileManagement;
using Core.Framework.Extension.Implementation.Time;
using Core.Framework.Extension.Sockets;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading;
using ProtoBuf;
using Xunit;
using SystemProtocolType = System.Net.Sockets.ProtocolType;
using SystemSocketType = System.Net.Sockets.SocketType;

namespace Client.Tests.Connection
{
    /// <summary>
    /// The network channel of Common.Infrastructure.Connection, over TLS through its SSL connection
    /// factory, to a peer on loopback, driven by the proxy latency connection of the same part.
    /// Only the socket and the trust in the test certificate are stand-ins.
    /// </summary>
    public class Connection022NetworkChannelTests
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        [Fact]
        public async Task Ping_goes_framed_over_tls_to_the_peer_and_its_response_ends_the_measure()
        {
            using var certificate = CreateCertificate();
            using var listener = Listen();
            var peer = Task.Run(() => Serve(listener, certificate, async (stream, request) =>
            {
                Reply(stream, new ProtoProxyPingRes(), request.ClientMsgId);
                await WaitForClose(stream);
            }));
            using (var connection = CreateConnection(listener, certificate))
            {
                connection.Connect();
                var latency = connection.MeasureLatency();
                Assert.True(latency > TimeSpan.Zero && latency < TimeSpan.FromSeconds(5));
            }

            var (handshake, request) = await peer.WaitAsync(Wait * 2);
            Assert.StartsWith("GET ", handshake);
            Assert.Contains("Upgrade: protobuf\n", handshake);
            Assert.Equal(((IHasPayloadType)new ProtoProxyPingReq()).PayloadType, request.PayloadType);
        }

        [Fact]
        public async Task Unanswered_ping_times_out_after_the_round_trip_limit()
        {
            using var certificate = CreateCertificate();
            using var listener = Listen();
            var requestReceived = new TaskCompletionSource<bool>();
            var peer = Task.Run(() => Serve(listener, certificate, async (stream, request) =>
            {
                requestReceived.TrySetResult(true);
                await WaitForClose(stream);
            }));
            using var connection = CreateConnection(listener, certificate);
            connection.Connect();

            var stopwatch = Stopwatch.StartNew();
            Assert.Throws<TimeoutException>(() => connection.MeasureLatency());

            Assert.True(stopwatch.Elapsed >= TimeSpan.FromSeconds(4.5), stopwatch.Elapsed.ToString());
            Assert.True(requestReceived.Task.IsCompleted);
        }

        [Fact]
        public async Task Peer_closing_the_stream_fails_the_measure_with_server_dropped_connection()
        {
            using var certificate = CreateCertificate();
            using var listener = Listen();
            var peer = Task.Run(() => Serve(listener, certificate, async (stream, request) =>
            {
                await stream.ShutdownAsync();
            }));
            using var connection = CreateConnection(listener, certificate);
            connection.Connect();

            var stopwatch = Stopwatch.StartNew();
            Assert.Throws<ServerDroppedConnectionException>(() => connection.MeasureLatency());
            Assert.True(stopwatch.Elapsed < TimeSpan.FromSeconds(4), stopwatch.Elapsed.ToString());
        }

        private static TcpListener Listen()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            return listener;
        }

        /// <summary>
        /// Accepts one client, takes the TLS handshake as the server, reads the upgrade request and
        /// the first framed message, then lets the test act on the stream.
        /// </summary>
        private static async Task<(string, ProtoMessage)> Serve(TcpListener listener, X509Certificate2 certificate,
            Func<SslStream, ProtoMessage, Task> then)
        {
            using var client = await listener.AcceptTcpClientAsync();
            using var stream = new SslStream(client.GetStream());
            await stream.AuthenticateAsServerAsync(certificate);
            var handshake = ReadHandshake(stream);
            var request = Serializer.DeserializeWithLengthPrefix<ProtoMessage>(stream, PrefixStyle.Base128);
            await then(stream, request);
            return (handshake, request);
        }

        private static async Task WaitForClose(Stream stream)
        {
            try
            {
                await stream.ReadAsync(new byte[1]).AsTask().WaitAsync(Wait);
            }
            catch (IOException)
            {
            }
        }

        private static string ReadHandshake(Stream stream)
        {
            var text = new StringBuilder();
            while (!text.ToString().EndsWith("\n\n"))
            {
                var b = stream.ReadByte();
                if (b < 0)
                {
                    break;
                }
                text.Append((char)b);
            }
            return text.ToString();
        }

        private static void Reply(Stream stream, IHasPayloadType response, string cmdId)
        {
            var payload = new MemoryStream();
            Serializer.NonGeneric.Serialize(payload, response);
            var envelope = new ProtoMessage { PayloadType = response.PayloadType, Payload = payload.ToArray(), ClientMsgId = cmdId };
            Serializer.SerializeWithLengthPrefix(stream, envelope, PrefixStyle.Base128);
            stream.Flush();
        }

        private static X509Certificate2 CreateCertificate()
        {
            using var key = RSA.Create(2048);
            var request = new CertificateRequest("CN=localhost", key, HashAlgorithmName.SHA256, RSASignaturePadding.Pkcs1);
            var names = new SubjectAlternativeNameBuilder();
            names.AddDnsName("localhost");
            request.CertificateExtensions.Add(names.Build());
            using var certificate = request.CreateSelfSigned(DateTimeOffset.Now.AddDays(-1), DateTimeOffset.Now.AddDays(1));
            return X509CertificateLoader.LoadPkcs12(certificate.Export(X509ContentType.Pfx), null);
        }

        private static ProxyLatencyMeasureConnection CreateConnection(TcpListener listener, X509Certificate2 trusted)
        {
            var mapper = new ProtobufMessageMapper(new TypesProvider());
            var buffers = new BufferPoolService();
            var serializer = new ProtoMessageSerializer(mapper, buffers);
            var handlerFactory = new ConnectionPipelineHandlerFactory(new ConnectionBufferFactory(new MemoryStreamService()),
                serializer, new UpgradeToProtobufHandshakeSerializer());
            var channelFactory = new NetworkChannelFactory(new SocketExceptionHandler(),
                new SslEncryptedConnectionFactory(new TrustingStreamFactory(trusted), new PlainConnectionFactory(new TcpSocketFactory())),
                buffers);
            var pipelineFactory = new ServerProxyLatencyMeasurePipelineFactory(
                mapper,
                new TaskSchedulers(),
                new Factory<IProtoMessageMapper, ILogger, IProtoToProtoMessageHandler>((m, l) => new ProtoToProtoMessageHandler(m, serializer, l)),
                new Factory<IProtoMessageMapper, ILogger, IProtoMessageToProtoHandler>((m, l) => new ProtoMessageToProtoHandler(m, serializer, l)),
                channelFactory,
                handlerFactory,
                new ServerUpgradeToProtobufHandshakeGenerator(),
                new Factory<IReadLoopInboundHandler>(() => new ReadLoopInboundHandler()));
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            return new ProxyLatencyMeasureConnection(pipelineFactory,
                new Factory<IFinalInboundHandler>(() => new FinalInboundHandler()),
                new SynchronizationEventFactory(), new StopwatchFactory(),
                new ConnectionEndPoint("localhost", "127.0.0.1", port));
        }

        private sealed class TypesProvider : ProtoMessageTypesProviderBase
        {
            protected override IProtobufTypesMapModule[] GetModules()
            {
                return new IProtobufTypesMapModule[] { new ProtoMessageMapModule(), new ProxyPingModule() };
            }
        }

        private sealed class ProxyPingModule : IProtobufTypesMapModule
        {
            public Type TryGetProtoTypeFor(uint payloadType)
            {
                return payloadType == ((IHasPayloadType)new ProtoProxyPingRes()).PayloadType ? typeof(ProtoProxyPingRes) : null;
            }
        }

        private sealed class MemoryStreamService : IMemoryStreamService
        {
            public byte[] GetBuffer(MemoryStream memoryStream) => memoryStream.GetBuffer();
        }

        private sealed class TaskSchedulers : ITaskSchedulersProvider
        {
            public TaskScheduler MainThread => TaskScheduler.Default;
            public TaskScheduler ThreadPool => TaskScheduler.Default;
            public TaskScheduler UIThread => TaskScheduler.Default;
        }

        private sealed class Factory<T> : IFactory<T>
        {
            private readonly Func<T> _create;
            public Factory(Func<T> create) => _create = create;
            public T Create() => _create();
        }

        private sealed class Factory<T1, T2, T> : IFactory<T1, T2, T>
        {
            private readonly Func<T1, T2, T> _create;
            public Factory(Func<T1, T2, T> create) => _create = create;
            public T Create(T1 parameter1, T2 parameter2) => _create(parameter1, parameter2);
        }

        /// <summary>
        /// Trusts the test certificate only, where the app trusts the platform's authorities.
        /// </summary>
        private sealed class TrustingStreamFactory : IStreamFactory
        {
            private readonly X509Certificate2 _trusted;

            public TrustingStreamFactory(X509Certificate2 trusted) => _trusted = trusted;

            public ISslStream CreateSslStream(ISocket socket)
            {
                var stream = new SslStream(socket.ToNetworkStream(5000, 5000).GetStream(), false,
                    (sender, certificate, chain, errors) => certificate?.GetCertHashString() == _trusted.GetCertHashString());
                return new SslStreamWrapper(stream, 5);
            }
        }

        private sealed class TcpSocketFactory : ISocketFactory
        {
            public ISocket CreateSocket(Core.Framework.Extension.Sockets.SocketType socketType,
                Core.Framework.Extension.Sockets.ProtocolType protocolType) => new TcpSocket();
        }

        private sealed class TcpSocket : ISocket
        {
            private readonly Socket _socket = new Socket(System.Net.Sockets.AddressFamily.InterNetwork, SystemSocketType.Stream, SystemProtocolType.Tcp);

            public bool Connected => _socket.Connected;

            public INetworkStream ToNetworkStream(int readTimeout, int writeTimeout) =>
                new NetworkStreamWrapper(new NetworkStream(_socket) { ReadTimeout = readTimeout, WriteTimeout = writeTimeout });

            public void Connect(string hostNameOrIpAddress, int port) => _socket.Connect(hostNameOrIpAddress, port);

            public void Dispose() => _socket.Dispose();
        }
    }
}
