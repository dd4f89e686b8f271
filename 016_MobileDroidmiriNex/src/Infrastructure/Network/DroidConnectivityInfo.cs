/*
 * Immutable snapshot that pairs the known networks with the recent callback log, as handed out by
 * the connectivity logger.
 */
using System.Collections.Generic;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
    public class DroidConnectivityInfo
    {
        public DroidConnectivityInfo(
            IReadOnlyCollection<DroidNetworkInfo> networks,
            IReadOnlyCollection<DroidConnectivityCallbackLogRecord> callbackLogRecords)
        {
            Networks = networks;
            CallbackLogRecords = callbackLogRecords;
        }

        /// <summary>
        /// A copy of the logger's networks, taken under its lock.
        /// </summary>
        public IReadOnlyCollection<DroidNetworkInfo> Networks { get; }

        /// <summary>
        /// When built by the logger, this is a copy of its recent callback records, oldest first
        /// and at most twenty.
        /// </summary>
        public IReadOnlyCollection<DroidConnectivityCallbackLogRecord> CallbackLogRecords { get; }
    }
}
