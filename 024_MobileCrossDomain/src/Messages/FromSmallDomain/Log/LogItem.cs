using System;
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.Messages.FromSmallDomain.Log
{
    /// <summary>
    /// One line of an algo's log; Time is the server time in UTC.
    /// </summary>
    [Serializable]
    public class LogItem
    {
        public LogItem(LogMessageType messageType, DateTime time, string message)
        {
            MessageType = messageType;
            Time = time;
            Message = message;
        }

        public LogMessageType MessageType { get; }

        public DateTime Time { get; }

        public string Message { get; }
    }
}
