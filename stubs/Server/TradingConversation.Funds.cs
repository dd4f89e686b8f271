namespace Server
{
    public sealed partial class TradingConversation
    {
        private bool ServeFunds(object message, string id)
        {
            switch (message)
            {
                default:
                    return false;
            }
        }
    }
}
