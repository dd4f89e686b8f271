namespace Server
{
    public sealed partial class HubConversation
    {
        private bool ServeServices(object message, string id)
        {
            switch (message)
            {
                default:
                    return false;
            }
        }
    }
}
