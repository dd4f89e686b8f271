namespace Server
{
    public sealed partial class HubConversation
    {
        private bool ServeAccounts(object message, string id)
        {
            switch (message)
            {
                default:
                    return false;
            }
        }
    }
}
