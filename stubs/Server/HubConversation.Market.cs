namespace Server
{
    public sealed partial class HubConversation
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
