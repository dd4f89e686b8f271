/*
 * Carries algo log lines to the host as one message, using the default strategy kind.
 */
using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.FromSmallDomain.Log
{
    /// <summary>
    /// Lines written to the algo's log.
    /// </summary>
    [Serializable]
    public class LogItemsMessage : Message
    {
        /// <summary>
        /// Log.Write sends a one-item array; the array is kept as given, not copied.
        /// </summary>
        public LogItemsMessage(LogItem[] items)
            : base(MessageStrategyKind.Default)
        {
            Items = items;
        }

        public LogItem[] Items { get; }
    }
}
