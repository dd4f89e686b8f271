using dorlaTor.API.Internals;
using Mobile.CrossDomain.Dispatchers;
using Mobile.CrossDomain.Messages.FromSmallDomain.Log;

namespace Mobile.CrossDomain
{
    /// <summary>
    /// The algo log: every line is stamped with the server time and sent to the host.
    /// </summary>
    public class Log : ILog
    {
        private readonly IMessageHandlingStrategy _messageHandlingStrategy;
        private readonly IServerTimeProvider _serverTimeProvider;

        public Log(IMessageHandlingStrategy messageHandlingStrategy, IServerTimeProvider serverTimeProvider)
        {
            _messageHandlingStrategy = messageHandlingStrategy;
            _serverTimeProvider = serverTimeProvider;
        }

        public void Write(LogMessageType messageType, string message)
        {
            var logItem = new LogItem(messageType, _serverTimeProvider.Time, message);
            _messageHandlingStrategy.SendMessage(new LogItemsMessage(new[] { logItem }));
        }
    }
}
