namespace Server
{
    public sealed partial class TradingConversation
    {
        private bool ServeSymbols(object message, string id)
        {
            switch (message)
            {
                default:
                    return false;
            }
        }
    }
}
