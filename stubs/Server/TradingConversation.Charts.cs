namespace Server
{
    public sealed partial class TradingConversation
    {
        private bool ServeCharts(object message, string id)
        {
            switch (message)
            {
                default:
                    return false;
            }
        }
    }
}
