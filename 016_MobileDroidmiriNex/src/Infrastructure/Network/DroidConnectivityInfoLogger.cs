/*
 * Keeps a lock-guarded picture of the device's networks, keyed by network handle, plus a rolling
 * log of recent connectivity callbacks, and hands both out as a snapshot. Reset replaces the whole
 * network map. The On... methods, fed by the Android network callback, append a timestamped
 * record, and some of them also add or update a single map entry. Every change to the map and the
 * log happens under one lock object, and text logging is done after the lock is released.
 * TryGetConnectivityInfo copies both collections under that same lock and returns null while the
 * map is empty.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.Net;
using Common.Domain.Time;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Java.Net;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class DroidConnectivityInfoLogger : IDroidConnectivityInfoLogger, IDroidConnectivityInfoProvider
    {
        private readonly ILocalTimeService _localTimeService;
        private readonly object _lockObject = new object();
        /// <summary>
        /// Not readonly because Reset swaps in a new dictionary; every read and write must hold
        /// _lockObject.
        /// </summary>
        private Dictionary<long , DroidNetworkInfo> _networksDictionary = new Dictionary<long , DroidNetworkInfo>();
        /// <summary>
        /// Oldest record first; addLogRecord caps it at MaxLogRecords.
        /// </summary>
        private readonly LinkedList<DroidConnectivityCallbackLogRecord> _callbackLogRecords = new LinkedList<DroidConnectivityCallbackLogRecord>();
        private const int MaxLogRecords = 20;
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidConnectivityInfoLogger));

        public DroidConnectivityInfoLogger(ILocalTimeService localTimeService) => _localTimeService = localTimeService;

        public DroidConnectivityInfo TryGetConnectivityInfo()
        {
            lock (_lockObject)
            {
                // An empty map, whether it was never reset or was reset with no networks, yields
                // null rather than an empty snapshot.
                if (_networksDictionary.Count == 0)
                    return null;
                // The collections are copied under the lock, so a caller can read them outside
                // the lock without seeing later changes.
                return new DroidConnectivityInfo(new Dictionary<long , DroidNetworkInfo>(_networksDictionary).Values , new LinkedList<DroidConnectivityCallbackLogRecord>(_callbackLogRecords));
            }
        }

        public void Reset(IReadOnlyCollection<DroidNetworkInfo> allNetworks)
        {
            lock (_lockObject)
            {
                // ToDictionary throws on duplicate handles, in which case the old map stays and no
                // Reset record is added.
                _networksDictionary = allNetworks.ToDictionary(info => info.NetworkHandle, info => info);
                addLogRecord(DroidConnectivityCallbackKind.Reset);
            }
            // Formatting and logging read the passed collection after the lock is released, so
            // callbacks are not held up by string building.
            string result = allNetworks
                .Select(info => Format(info))
                .JoinToString(System.Environment.NewLine);
            _logger.Info("Reset networks to: " + System.Environment.NewLine + result);
        }

        public void OnAvailable(long networkHandle)
        {
            lock (_lockObject)
            {
                // A network that is already known keeps its link and capability info; a new one
                // starts with neither.
                if (!_networksDictionary.ContainsKey(networkHandle))
                    _networksDictionary.Add(networkHandle , new DroidNetworkInfo(networkHandle , null , null));
                addLogRecord(DroidConnectivityCallbackKind.OnAvailable , $"NetworkHandle: {networkHandle}");
            }
            _logger.Info($"OnAvailable: {networkHandle}");
        }

        public void OnLosing(long networkHandle, int maxMsToLive)
        {
            lock (_lockObject)
                addLogRecord(DroidConnectivityCallbackKind.OnLosing , $"NetworkHandle: {networkHandle} MaxMsToLive {maxMsToLive}");
            _logger.Info($"OnLosing: {networkHandle}, {maxMsToLive}");
        }

        public void OnLost(long networkHandle)
        {
            lock (_lockObject)
                addLogRecord(DroidConnectivityCallbackKind.OnLost , $"NetworkHandle: {networkHandle}");
            _logger.Info($"OnLost: {networkHandle}");
        }

        public void OnUnavailable()
        {
            lock (_lockObject)
                addLogRecord(DroidConnectivityCallbackKind.OnUnavailable);
            _logger.Info($"OnUnavailable");
        }

        public void OnLinkPropertiesChanged(long networkHandle, DroidNetworkLinkInfo linkInfo)
        {
            lock (_lockObject)
            {
                // For an unknown handle TryGetValue leaves networkInfo null, so the new entry has
                // no capabilities; a known entry is replaced by a new object that keeps its
                // capabilities.
                _networksDictionary.TryGetValue(networkHandle, out var networkInfo);
                networkInfo = new DroidNetworkInfo(networkHandle , linkInfo , networkInfo?.Capabilities);
                _networksDictionary[networkHandle] = networkInfo;
                addLogRecord(DroidConnectivityCallbackKind.OnLinkPropertiesChanged , $"NetworkHandle: {networkHandle}");
            }
            _logger.Info($"OnLinkPropertiesChanged {networkHandle}{System.Environment.NewLine}{Format(linkInfo)}");
        }

        public void OnCapabilitiesChanged(long networkHandle, DroidNetworkCapabilitiesInfo capabilitiesInfo)
        {
            lock (_lockObject)
            {
                _networksDictionary.TryGetValue(networkHandle, out var networkInfo);
                // Mirrors the link-properties update: the existing link info is kept and only the
                // capabilities are replaced.
                networkInfo = new DroidNetworkInfo(networkHandle , networkInfo?.LinkInfo , capabilitiesInfo);
                _networksDictionary[networkHandle] = networkInfo;
                addLogRecord(DroidConnectivityCallbackKind.OnCapabilitiesChanged , $"NetworkHandle: {networkHandle}");
            }
            _logger.Info($"OnCapabilitiesChanged: {networkHandle}{System.Environment.NewLine}{Format(capabilitiesInfo)}");
        }

        public void OnBlockedStatusChanged(long networkHandle, bool blocked)
        {
            // Unlike the other callbacks, this one writes no text log line.
            lock (_lockObject)
                addLogRecord(DroidConnectivityCallbackKind.OnBlockedStatusChanged , $"NetworkHandle: {networkHandle}, Blocked: {blocked}");
        }

        private static string Format(DroidNetworkCapabilitiesInfo capabilitiesInfo)
        {
            StringBuilder stringBuilder = new StringBuilder();
            AppendCapabilitiesInfoFormatted(stringBuilder , capabilitiesInfo);
            return stringBuilder.ToString();
        }

        private static void AppendCapabilitiesInfoFormatted(
            StringBuilder stringBuilder,
            DroidNetworkCapabilitiesInfo capabilitiesInfo)
        {
            stringBuilder.AppendLine("Network Capabilities:");
            stringBuilder.AppendLine($"Downstream bandwidth Kbps: {capabilitiesInfo.LinkDownstreamBandwidthKbps}");
            stringBuilder.AppendLine($"Upstream bandwidth kbps: {capabilitiesInfo.LinkUpstreamBandwidthKbps}");
            // Signal strength is printed only when present; NetworkCallbackWrapper fills it only
            // from Android Q on.
            if (capabilitiesInfo.SignalStrength.HasValue)
                stringBuilder.AppendLine($"Bearer-specific signal strength: {capabilitiesInfo.SignalStrength}");
            stringBuilder.Append("Capabilities: ");
            // AppendJoin writes each capability's text separated by ", ", followed by a line
            // break.
            stringBuilder.AppendJoin(", ", capabilitiesInfo.Capabilities);
            stringBuilder.AppendLine();
            stringBuilder.Append("Transports: ");
            stringBuilder.AppendJoin(", ", capabilitiesInfo.ActiveTransports);
            stringBuilder.AppendLine();
        }

        private string Format(DroidNetworkLinkInfo linkInfo) => "Interface Name: " + linkInfo.InterfaceName;

        private string Format(DroidNetworkInfo info)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendLine("Droid Network Info:");
            stringBuilder.AppendLine($"Network Handle: {info.NetworkHandle}");
            // Link and capability sections appear only when known, so an entry created by
            // OnAvailable prints just its handle.
            if (info.LinkInfo != null)
                stringBuilder.AppendLine(Format(info.LinkInfo));
            if (info.Capabilities != null)
                AppendCapabilitiesInfoFormatted(stringBuilder , info.Capabilities);
            return stringBuilder.ToString();
        }

        private void addLogRecord(DroidConnectivityCallbackKind kind, string additionalInfo = null)
        {
            // The timestamp comes from the injected local time service.
            DroidConnectivityCallbackLogRecord logRecord = new DroidConnectivityCallbackLogRecord(_localTimeService.LocalNow , kind , additionalInfo);
            _callbackLogRecords.AddLast(logRecord);
            // Trimming happens after adding: with 20 records already stored, a 21st is appended
            // and then the oldest is removed, so the count stays at 20.
            if (_callbackLogRecords.Count <= MaxLogRecords)
                return;
            _callbackLogRecords.RemoveFirst();
        }
    }
}
