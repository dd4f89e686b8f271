namespace Server
{
    public sealed partial class HubConversation
    {
        private bool ServeSignIn(object message, string id)
        {
            switch (message)
            {
                default:
                    return false;
            }
        }
    }
}
