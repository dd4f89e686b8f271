namespace Server
{
    public sealed partial class HubConversation
    {
        private bool ServeCopy(object message, string id)
        {
            switch (message)
            {
                default:
                    return false;
            }
        }
    }
}
