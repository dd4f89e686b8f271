namespace Server
{
    public sealed partial class TradingConversation
    {
        private bool ServeMarket(object message, string id)
        {
            switch (message)
            {
                default:
                    return false;
            }
        }
    }
}
