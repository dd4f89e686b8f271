namespace Server
{
    public sealed partial class TradingConversation
    {
        private bool ServeOrders(object message, string id)
        {
            switch (message)
            {
                default:
                    return false;
            }
        }
    }
}
