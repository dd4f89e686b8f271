using System.Net.Security;
using System.Security.Authentication;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using Core.Connection.Protobuf.Common;
using ProtoBuf;

namespace Server
{
    /// <summary>
    /// One client socket: TLS with the listener's certificate, the client's upgrade lines (002
    /// UpgradeToProtobufHandshakeGenerator: request line, Upgrade, Proxy-Protocol, blank line; not answered), then
    /// frames both ways: a base-128 varint length and a ProtoMessage (payload type, payload, client message id). The
    /// Proxy-Protocol header picks the conversation; a heartbeat goes out every <see cref="HeartbeatPeriod"/>, well
    /// inside the client's 32 s read timeout.
    /// </summary>
    public sealed class Connection : IDisposable
    {
        public static readonly TimeSpan HeartbeatPeriod = TimeSpan.FromSeconds(10);
        private const int MaxFrameLength = 16 * 1024 * 1024;
        private const int MaxHeaderLength = 8 * 1024;

        private static int _lastId;

        private readonly TcpClient _client;
        private readonly X509Certificate2 _certificate;
        private readonly Func<string, Conversation> _conversationFor;
        private readonly object _writeLock = new();
        private SslStream _stream;
        private Timer _heartbeat;
        private volatile bool _closed;

        public Connection(TcpClient client, X509Certificate2 certificate, Func<string, Conversation> conversationFor)
        {
            _client = client;
            _certificate = certificate;
            _conversationFor = conversationFor;
            Name = $"#{Interlocked.Increment(ref _lastId)}";
        }

        public string Name { get; private set; }

        public async Task RunAsync()
        {
            Conversation conversation = null;
            var stage = "the TLS handshake";
            try
            {
                _client.NoDelay = true;
                _stream = new SslStream(_client.GetStream(), false);
                await _stream.AuthenticateAsServerAsync(new SslServerAuthenticationOptions
                {
                    ServerCertificate = _certificate,
                    ClientCertificateRequired = false
                });

                stage = "the upgrade lines";
                var header = ReadHeader();
                if (header == null)
                {
                    return;
                }
                var protocol = header.TryGetValue("Proxy-Protocol", out var value) ? value : null;
                conversation = protocol == null ? null : _conversationFor(protocol);
                if (conversation == null)
                {
                    Log($"unknown Proxy-Protocol '{protocol}', closing");
                    return;
                }
                Name = $"{conversation.Kind}{Name}";
                Log($"connected ({header["Request"]})");
                conversation.Attach(this);
                stage = "the conversation";
                _heartbeat = new Timer(_ => Send(new ProtoHeartbeatEvent()), null, HeartbeatPeriod, HeartbeatPeriod);

                while (!_closed)
                {
                    var frame = ReadFrame();
                    if (frame == null)
                    {
                        break;
                    }
                    Receive(conversation, frame);
                }
            }
            catch (Exception e) when (e is IOException or SocketException or ObjectDisposedException or AuthenticationException)
            {
                if (!_closed)
                {
                    // The app's warm-up (016 WarmUpConnectionService) completes a TLS handshake and hangs up.
                    Log(stage == "the upgrade lines"
                        ? "hung up after the TLS handshake (a warm-up)"
                        : $"dropped during {stage}: {e.GetType().Name}: {e.Message}");
                }
            }
            finally
            {
                conversation?.Detach();
                Dispose();
                Log("closed");
            }
        }

        /// <summary>Sends an event (no client message id) or a reply (with the request's id).</summary>
        public void Send(object message, string clientMsgId = null)
        {
            if (_closed)
            {
                return;
            }
            byte[] payload;
            using (var stream = new MemoryStream())
            {
                Serializer.NonGeneric.Serialize(stream, message);
                payload = stream.ToArray();
            }
            var envelope = new ProtoMessage { PayloadType = ((IHasPayloadType)message).PayloadType, Payload = payload };
            if (!string.IsNullOrEmpty(clientMsgId))
            {
                envelope.ClientMsgId = clientMsgId;
            }
            using var frame = new MemoryStream();
            Serializer.SerializeWithLengthPrefix(frame, envelope, PrefixStyle.Base128);
            try
            {
                lock (_writeLock)
                {
                    _stream.Write(frame.GetBuffer(), 0, (int)frame.Length);
                    _stream.Flush();
                }
                if (message is not ProtoHeartbeatEvent and not Core.Connection.Protobuf.Server.Common.ProtoSpotEvent)
                {
                    Log($"-> {message.GetType().Name}{Id(clientMsgId)}{Describe(message)}");
                }
            }
            catch (Exception e) when (e is IOException or ObjectDisposedException or InvalidOperationException)
            {
                Close();
            }
        }

        public void Close()
        {
            _closed = true;
            _heartbeat?.Dispose();
            try
            {
                _client.Client?.Shutdown(SocketShutdown.Both);
            }
            catch (Exception e) when (e is SocketException or ObjectDisposedException)
            {
            }
            _client.Close();
        }

        public void Dispose()
        {
            Close();
            _stream?.Dispose();
        }

        public void Log(string text) => Program.Log($"[{Name}] {text}");

        private void Receive(Conversation conversation, ProtoMessage frame)
        {
            var id = frame.ShouldSerializeClientMsgId() ? frame.ClientMsgId : null;
            var type = conversation.PayloadTypes.Find(frame.PayloadType);
            if (type == null)
            {
                Log($"<- payload type {frame.PayloadType}{Id(id)}: not a message of this connection");
                if (id != null)
                {
                    Send(Conversation.Error("UNKNOWN_PAYLOAD_TYPE", $"Payload type {frame.PayloadType} is not served here"), id);
                }
                return;
            }
            try
            {
                object message;
                using (var stream = new MemoryStream(frame.Payload ?? Array.Empty<byte>()))
                {
                    message = Serializer.NonGeneric.Deserialize(type, stream);
                }
                if (message is not ProtoHeartbeatEvent)
                {
                    Log($"<- {type.Name}{Id(id)}");
                }
                conversation.Handle(message, id);
            }
            catch (Exception e) when (e is not IOException)
            {
                Log($"failed on {type.Name}: {e}");
                if (id != null)
                {
                    Send(Conversation.Error("INTERNAL_ERROR", $"The stand-in failed on {type.Name}: {e.Message}"), id);
                }
            }
        }

        /// <summary>The upgrade lines up to the blank line, as name/value pairs ("Request" holds the first line).</summary>
        private Dictionary<string, string> ReadHeader()
        {
            var bytes = new List<byte>();
            var one = new byte[1];
            while (bytes.Count < MaxHeaderLength)
            {
                if (_stream.Read(one, 0, 1) == 0)
                {
                    return null;
                }
                bytes.Add(one[0]);
                var text = Encoding.ASCII.GetString(bytes.ToArray());
                if (text.EndsWith("\n\n", StringComparison.Ordinal) || text.EndsWith("\r\n\r\n", StringComparison.Ordinal))
                {
                    var lines = text.Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.Length > 0).ToArray();
                    var header = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase) { ["Request"] = lines.FirstOrDefault() ?? "" };
                    foreach (var line in lines.Skip(1))
                    {
                        var colon = line.IndexOf(':');
                        if (colon > 0)
                        {
                            header[line[..colon].Trim()] = line[(colon + 1)..].Trim();
                        }
                    }
                    return header;
                }
            }
            throw new IOException("upgrade header too long");
        }

        private ProtoMessage ReadFrame()
        {
            var length = 0;
            var one = new byte[1];
            for (var shift = 0; ; shift += 7)
            {
                if (_stream.Read(one, 0, 1) == 0)
                {
                    return null;
                }
                if (shift > 28)
                {
                    throw new IOException("frame length is not a varint");
                }
                length |= (one[0] & 0x7f) << shift;
                if ((one[0] & 0x80) == 0)
                {
                    break;
                }
            }
            if (length < 0 || length > MaxFrameLength)
            {
                throw new IOException($"frame length {length} out of range");
            }
            var body = new byte[length];
            _stream.ReadExactly(body);
            using var stream = new MemoryStream(body);
            return Serializer.Deserialize<ProtoMessage>(stream);
        }

        private static string Id(string clientMsgId) => string.IsNullOrEmpty(clientMsgId) ? "" : $" (id {clientMsgId})";

        private static string Describe(object message) =>
            message is ProtoErrorRes error ? $" {error.ErrorCode}: {error.Description}" : "";
    }
}
