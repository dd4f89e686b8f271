using Mobile.CrossDomain.Messages;
using System;

namespace Mobile.CrossDomain.Messages.WatchlistApi
{
    /// <summary>
    /// Asks the host for the user's watchlists.
    /// </summary>
    [Serializable]
    public class InitializeWatchlistsMessage : Message
    {
        public InitializeWatchlistsMessage()
            : base(MessageStrategyKind.Default)
        {
        }
    }
}
