namespace Server
{
    public sealed partial class HubConversation
    {
        private bool ServeEvents(object message, string id)
        {
            switch (message)
            {
                default:
                    return false;
            }
        }
    }
}
