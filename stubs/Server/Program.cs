using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography.X509Certificates;

namespace Server
{
    /// <summary>
    /// Starts the stand-in (README.md): reads the app's settings file and its own data, makes its certificates, listens
    /// on the trading and hub ports (TLS) and on the HTTP port, all on the loopback address, until Ctrl+C (or
    /// --until-input-ends: until its standard input closes, as when the process that started it ends).
    /// Options: --settings FILE (the app's BuildConfiguration.json), --data FILE (data.json), --trust-file FILE (where
    /// the PEM of its certificate authority goes; default &lt;temp&gt;/stub-server/ca.pem), --until-input-ends.
    /// </summary>
    public static class Program
    {
        private static readonly object LogLock = new();

        public static int Main(string[] args)
        {
            var settingsFile = Path.Combine(AppContext.BaseDirectory, "BuildConfiguration.json");
            var dataFile = Path.Combine(AppContext.BaseDirectory, "data.json");
            var trustFile = Path.Combine(Path.GetTempPath(), "stub-server", "ca.pem");
            var untilInputEnds = false;
            for (var i = 0; i < args.Length; i++)
            {
                var value = i + 1 < args.Length ? args[i + 1] : null;
                switch (args[i])
                {
                    case "--settings" when value != null:
                        settingsFile = value;
                        i++;
                        break;
                    case "--data" when value != null:
                        dataFile = value;
                        i++;
                        break;
                    case "--trust-file" when value != null:
                        trustFile = value;
                        i++;
                        break;
                    case "--until-input-ends":
                        untilInputEnds = true;
                        break;
                    default:
                        Console.Error.WriteLine("usage: Server [--settings FILE] [--data FILE] [--trust-file FILE] [--until-input-ends]");
                        return 2;
                }
            }

            var settings = Settings.Read(settingsFile);
            var state = new State(Data.Read(dataFile));
            using var certificates = new Certificates(trustFile);
            Log($"certificate authority written to {certificates.TrustFile}");
            Log($"trust it in the app's process: SSL_CERT_FILE={certificates.TrustFile}");

            Conversation ConversationFor(string protocol) => protocol switch
            {
                "cserver-proxy-v1" => new TradingConversation(state, settings),
                "uproxy-v1" => new HubConversation(state, settings, copy: false),
                "uproxy-hub-v1" => new HubConversation(state, settings, copy: true),
                _ => null
            };

            using var stop = new CancellationTokenSource();
            Console.CancelKeyPress += (_, e) =>
            {
                e.Cancel = true;
                stop.Cancel();
            };
            if (untilInputEnds)
            {
                Task.Run(() => Console.In.ReadToEnd()).ContinueWith(_ => stop.Cancel());
            }

            using var http = new HttpFiles(settings, state, Path.Combine(Path.GetDirectoryName(Path.GetFullPath(trustFile))!, "reports"));
            http.Start();
            var listeners = new[]
            {
                Listen(settings, settings.TradingPort, certificates.Issue(settings.HostName, settings.Address, "trading"), ConversationFor, stop.Token),
                Listen(settings, settings.HubPort, certificates.Issue(settings.HostName, settings.Address, "hub"), ConversationFor, stop.Token)
            };
            Log("ready");
            try
            {
                Task.WaitAll(listeners);
            }
            catch (AggregateException e) when (e.InnerExceptions.All(x => x is OperationCanceledException))
            {
            }
            Log("stopped");
            return 0;
        }

        public static void Log(string text)
        {
            lock (LogLock)
            {
                Console.WriteLine($"{DateTime.Now:HH:mm:ss.fff} {text}");
            }
        }

        private static async Task Listen(Settings settings, int port, X509Certificate2 certificate,
            Func<string, Conversation> conversationFor, CancellationToken stop)
        {
            var listener = new TcpListener(settings.Address, port);
            listener.Start();
            Log($"[tls] listening on {settings.Address}:{port} as {settings.HostName}");
            using var registration = stop.Register(listener.Stop);
            try
            {
                while (!stop.IsCancellationRequested)
                {
                    var client = await listener.AcceptTcpClientAsync(stop);
                    var connection = new Connection(client, certificate, conversationFor);
                    _ = Task.Run(connection.RunAsync);
                }
            }
            catch (Exception e) when (e is OperationCanceledException or ObjectDisposedException or SocketException && stop.IsCancellationRequested)
            {
            }
            finally
            {
                listener.Stop();
                certificate.Dispose();
            }
        }
    }
}
