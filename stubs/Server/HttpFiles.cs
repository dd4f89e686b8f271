using System.Text.RegularExpressions;
using System.Net;
using System.Text;
using Common.Infrastructure.Connection.Connections.BestProxy.Json;
using Mobile.Infrastructure.Maintenance;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Server
{
    /// <summary>
    /// The HTTP side, at the addresses the settings file names: the proxy list (022 ProxyListDownloader, shape
    /// JsonProxyCloudConfiguration) and the maintenance period (013 MaintenancePeriodJsonDownloader, shape
    /// MaintenancePeriodInfo), both written from the project's own JSON classes; the app's error and troubleshooting
    /// reports, posted to their addresses, are kept. Anything else is 404.
    /// </summary>
    public sealed class HttpFiles : IDisposable
    {
        private readonly string _reportsFolder;
        private readonly Settings _settings;
        private readonly State _state;
        private readonly HttpListener _listener = new();

        public HttpFiles(Settings settings, State state, string reportsFolder)
        {
            _reportsFolder = reportsFolder;
            _settings = settings;
            _state = state;
            foreach (var prefix in new[] { settings.ProxyListUrl, settings.MaintenanceUrl }
                         .Select(u => $"{u.Scheme}://{u.Host}:{u.Port}/").Distinct())
            {
                _listener.Prefixes.Add(prefix);
            }
        }

        public void Start()
        {
            _listener.Start();
            Program.Log($"[http] listening on {string.Join(", ", _listener.Prefixes)}");
            _ = Task.Run(ServeAsync);
        }

        public void Dispose() => _listener.Close();

        private async Task ServeAsync()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await _listener.GetContextAsync();
                }
                catch (Exception e) when (e is HttpListenerException or ObjectDisposedException)
                {
                    return;
                }
                _ = Task.Run(() => Answer(context));
            }
        }

        /// <summary>
        /// An error or troubleshooting report of the app (a multipart form: subject, description, the app's log and state as
        /// zip files): its subject goes to the log, each part to a file of the reports folder, where a run reads what went wrong.
        /// </summary>
        private string KeepReport(HttpListenerRequest request)
        {
            using var memory = new MemoryStream();
            request.InputStream.CopyTo(memory);
            var bytes = memory.ToArray();
            var text = Encoding.Latin1.GetString(bytes);
            var boundary = "--" + request.ContentType?.Split("boundary=").Last().Trim('"');
            var folder = Directory.CreateDirectory(Path.Combine(_reportsFolder, $"{DateTime.Now:HHmmss.fff}-{Guid.NewGuid():N}"[..19]));
            foreach (var part in text.Split(boundary).Where(p => p.Contains("\r\n\r\n")))
            {
                var head = part[..part.IndexOf("\r\n\r\n", StringComparison.Ordinal)];
                var fileName = Regex.Match(head, "filename=\"([^\"]+)\"");
                var content = part[(head.Length + 4)..].TrimEnd('\r', '\n');
                var file = fileName.Success ? fileName.Groups[1].Value : Regex.Match(head, "name=\"([^\"]+)\"").Groups[1].Value + ".txt";
                File.WriteAllBytes(Path.Combine(folder.FullName, string.Concat(file.Split(Path.GetInvalidFileNameChars()))), Encoding.Latin1.GetBytes(content));
                if (head.Contains("Subject"))
                {
                    Program.Log($"[http] error report \"{content}\" in {folder.FullName}");
                }
            }
            return "{}";
        }

        private void Answer(HttpListenerContext context)
        {
            var path = context.Request.Url!.AbsolutePath;
            string body = null;
            if (context.Request.HttpMethod == "GET" && path == _settings.ProxyListUrl.AbsolutePath)
            {
                body = ProxyList();
            }
            else if (context.Request.HttpMethod == "GET" && path == _settings.MaintenanceUrl.AbsolutePath)
            {
                body = Maintenance();
            }
            else if (context.Request.HttpMethod == "POST" && (path == _settings.ReportUrl?.AbsolutePath || path == _settings.TroubleshootingUrl?.AbsolutePath))
            {
                body = KeepReport(context.Request);
            }
            Program.Log($"[http] {context.Request.HttpMethod} {path} -> {(body == null ? 404 : 200)}");
            using var response = context.Response;
            response.StatusCode = body == null ? 404 : 200;
            var bytes = Encoding.UTF8.GetBytes(body ?? "not found\n");
            response.ContentType = body == null ? "text/plain; charset=utf-8" : "application/json; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes);
        }

        /// <summary>
        /// One proxy, this machine, serving each environment the data's accounts are in; an environment's login
        /// range spans its accounts' logins.
        /// </summary>
        private string ProxyList()
        {
            var environments = _state.Data.Accounts
                .GroupBy(a => a.Environment)
                .OrderBy(g => g.Key, StringComparer.Ordinal)
                .Select(g => new JsonProxyEnvironment
                {
                    EnvironmentType = g.Key,
                    EnvironmentName = g.Key,
                    RangeStart = g.Min(a => a.Login).ToString(),
                    RangeEnd = g.Max(a => a.Login).ToString()
                })
                .ToArray();
            var configuration = new JsonProxyCloudConfiguration
            {
                Date = DateTimeOffset.UtcNow.ToUnixTimeMilliseconds(),
                ProxyList = new[]
                {
                    new JsonProxyInfo
                    {
                        FriendlyName = "Local",
                        HostName = _settings.HostName,
                        IPAddress = _settings.Address.ToString(),
                        ProxyToServerLatency = 0,
                        ProxyEnvironments = environments
                    }
                },
                FixProxyList = Array.Empty<JsonProxyInfo>()
            };
            return JsonConvert.SerializeObject(configuration, Formatting.Indented);
        }

        /// <summary>
        /// The period going on or next to come; with none, an empty period (start and end 0). Written with the two
        /// JSON names MaintenancePeriodInfo reads.
        /// </summary>
        private string Maintenance()
        {
            var now = DateTime.UtcNow;
            var period = _state.Data.Maintenance
                .Where(p => p.End.ToUniversalTime() > now)
                .OrderBy(p => p.Start)
                .FirstOrDefault();
            var info = period == null
                ? new MaintenancePeriodInfo()
                : new MaintenancePeriodInfo(period.Start.ToUniversalTime(), period.End.ToUniversalTime());
            return new JObject
            {
                ["maintenanceStart"] = info.MaintenanceStartUnixFormat,
                ["maintenanceEnd"] = info.MaintenanceEndUnixFormat
            }.ToString(Formatting.None);
        }
    }
}
