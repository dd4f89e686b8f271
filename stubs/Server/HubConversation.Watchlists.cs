namespace Server
{
    public sealed partial class HubConversation
    {
        private bool ServeWatchlists(object message, string id)
        {
            switch (message)
            {
                default:
                    return false;
            }
        }
    }
}
