namespace Server
{
    public sealed partial class TradingConversation
    {
        private bool ServeHistory(object message, string id)
        {
            switch (message)
            {
                default:
                    return false;
            }
        }
    }
}
